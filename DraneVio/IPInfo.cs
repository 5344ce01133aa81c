/*
 * Holds a MAC address and an IP address, both as strings, set once by the constructor and readable
 * but not changeable from outside. HostName returns the private _HostName field.
 */
using System.Net;
using System.Net.NetworkInformation;

/// <summary>
/// This class contains the IP and port information
/// </summary>
public class IPInfo
{
    private string _HostName;

    /// <summary>
    ///  Constructor
    /// </summary>
    /// <param name="macAddress"></param>
    /// <param name="ipAddress"></param>
    public IPInfo(string macAddress, string ipAddress)
    {
        // Both values are stored exactly as given. There is no format, null or empty check, so
        // either one may be null or empty.
        MacAddress = macAddress;

        IPAddress = ipAddress;
    }

    /// <summary>
    /// Return the Mac Address
    /// </summary>
    public string MacAddress { get; private set; }

    /// <summary>
    /// Returns the IP Address
    /// </summary>
    public string IPAddress { get; private set; }

    /// <summary>
    /// Returns de domain  name
    /// </summary>
    public string HostName
    {
        get
        {
            return _HostName;
        }
    }
}

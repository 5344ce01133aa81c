/*
 * Stand-in for the phone's WiFi name, which the app asks for through SsidNameVal. The name comes
 * from the DRANEVIO_SSID environment variable and is returned in quotes, as a phone gives it.
 */
using System;

namespace Xamarin.Essentials
{
    public static class SsidNameVal
    {
        static string ssidName;

        public static void IndividuaNome() => ssidName = "\"" + Environment.GetEnvironmentVariable("DRANEVIO_SSID") + "\"";

        public static string getSsidName() => ssidName;
    }
}

/*
 * Describes one stream connection by key, display name, connection URL and an on/off status flag.
 */
namespace DraneVio.Models
{
    public class StreamObject
    {
        string key;
        string name;
        string connURL;
        bool stream;

        public string Key { set; get; }
        public string Name { set; get; }
        public string ConnectionUrl { set; get; }
        public bool Status { set; get; }
    }
}

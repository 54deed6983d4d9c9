// Stand-in for the host program (the trading client that loads this adapter): its proxy
// settings section and the state of its proxy connection, which the About window reads.
using System.Configuration;

namespace Torvano.Client.Framework.Configuration
{
    public class ConnectionManagerConfig : ConfigurationSection
    {
        [ConfigurationProperty("ProxyIpAddress")]
        public string ProxyIpAddress
        {
            get { return (string)this["ProxyIpAddress"]; }
        }

        [ConfigurationProperty("WebProxy")]
        public string WebProxy
        {
            get { return (string)this["WebProxy"]; }
        }
    }
}

namespace Torvano.Client
{
    public static class ConnectionManager
    {
        /// <summary>
        /// State only: no connection until the host (or a test) sets it.
        /// </summary>
        public static class ProxyConnection
        {
            public static bool Available { get; set; }
            public static int Port { get; set; }
            public static bool UseSSL { get; set; }
            public static long BytesReceived { get; set; }
            public static long BytesSent { get; set; }
            public static long NumMsgs { get; set; }
        }
    }
}

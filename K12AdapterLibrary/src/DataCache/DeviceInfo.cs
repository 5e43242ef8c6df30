/*
 * Static properties hold the connected base station's MAC address, name, serial number, channel
 * and connection flag for the whole process.
 */
namespace K12AdapterLibrary.DataCache
{
    public class DeviceInfo
    {
        public static byte[] MacAddress { get; set; }

        public static string BaseName { get; set; }

        public static string BaseSN { get; set; }

        public static int Channel { get; set; }

        public static bool IsConnect { get; set; }
    }
}

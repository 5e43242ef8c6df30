// Stand-in school cloud, command-line entry: serves until the process is stopped. The port comes
// from the first argument, else SCHOOLCLOUD_PORT, else 8750.
using System;
using System.Threading;

namespace SchoolCloud
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var setting = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SCHOOLCLOUD_PORT");
            var port = new SchoolCloudServer().Start(string.IsNullOrEmpty(setting) ? 8750 : int.Parse(setting));
            Console.WriteLine("School cloud stand-in on 127.0.0.1:" + port + "; start the program with http_proxy=http://127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

// Stand-in start: runs the web stand-in (stations' web sites, streams, image hosts)
// and the station network's server stand-in until the process is killed.
using System;
using System.IO;
using System.Threading;

namespace StandIns
{
    public class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: StandIns.exe <dataFolder> [webPort=8079] [vnetPort=35786]");
                return;
            }
            int webPort = args.Length > 1 ? int.Parse(args[1]) : 8079;
            int vnetPort = args.Length > 2 ? int.Parse(args[2]) : 35786;

            WebStandIn web = new WebStandIn(Path.Combine(args[0], "web"), webPort);
            web.Start();
            Console.WriteLine("Web stand-in on http://127.0.0.1:" + webPort + "/");

            VNetServer vnet = new VNetServer(Path.Combine(args[0], "vnet"), vnetPort);
            vnet.Start();
            Console.WriteLine("Station network stand-in on 127.0.0.1:" + vnetPort);

            Thread.Sleep(Timeout.Infinite);
        }
    }
}

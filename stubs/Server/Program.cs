// Stand-in for the cloud article service and the target website, for running and testing the
// program on this machine; not the real service. Starts the server and runs until killed.
using System;
using System.Threading;

namespace Stubs
{
    public class Program
    {
        /// <summary>
        /// Options: --port 8765 --user demo --pw demo123 --points 1000 --ver 1.7.1 --siteuser admin --sitepw admin123
        /// </summary>
        public static void Main(string[] args)
        {
            int port = 8765;
            string user = "demo";
            string pw = "demo123";
            int points = 1000;
            string ver = "1.7.1";
            string siteUser = "admin";
            string sitePw = "admin123";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--port": port = int.Parse(value); break;
                    case "--user": user = value; break;
                    case "--pw": pw = value; break;
                    case "--points": points = int.Parse(value); break;
                    case "--ver": ver = value; break;
                    case "--siteuser": siteUser = value; break;
                    case "--sitepw": sitePw = value; break;
                    default: throw new ArgumentException("未知参数: " + args[i]);
                }
            }

            Server server = new Server(port, user, pw, points, ver, siteUser, sitePw);
            server.Start();
            Console.WriteLine(server.BaseUrl);
            Console.WriteLine("site: http://127.0.0.1:" + port + "/site/ (" + siteUser + " / " + sitePw + ")");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

// Stand-in for the Kactus WCF application server, which is not rebuilt here: it hosts BridgeService on net.tcp.
using System;
using System.ServiceModel;
using System.Threading;
using KBpSopreBD.ServiceReference;

namespace KBpSopreWCF
{
    public static class Program
    {
        public static ServiceHost Abrir(int puerto)
        {
            ServiceHost host = new ServiceHost(typeof(BridgeService));
            host.AddServiceEndpoint(typeof(IBridgeService), new NetTcpBinding(SecurityMode.Transport), "net.tcp://localhost:" + puerto + "/");
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            Abrir(int.Parse(args[0]));
            Console.WriteLine("KBpSopreWCF (stand-in) escuchando en net.tcp://localhost:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

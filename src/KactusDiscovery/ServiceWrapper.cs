using System.ServiceModel;

namespace KactusDiscovery
{
    // Une KBpSopre con el servidor de aplicaciones Kactus: un canal net.tcp con sesion y seguridad de transporte hacia net.tcp://valueA:valueB/.
    public class ServiceWrapper<T>
    {
        public T Channel { get; private set; }

        public ServiceWrapper(string valueA, string valueB)
        {
            ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.Transport), new EndpointAddress("net.tcp://" + valueA + ":" + valueB + "/"));
            Channel = factory.CreateChannel();
        }
    }
}

using System.ServiceModel;

namespace KactusDiscovery
{
    // Une KBpSopre con el servidor de aplicaciones Kactus: un canal net.tcp con sesion y seguridad de transporte hacia net.tcp://servidor:puerto/.
    public class ServiceWrapper<T>
    {
        public T Channel { get; private set; }

        public ServiceWrapper(string servidor, string puerto)
        {
            // Both ends must use Transport security and the same address, trailing slash included,
            // or calls fail.
            ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.Transport), new EndpointAddress("net.tcp://" + servidor + ":" + puerto + "/"));
            Channel = factory.CreateChannel();
        }
    }
}

/*
 * An immutable host-and-port pair, shown as "address:port" by ToString.
 */
namespace ChatService.Shared
{
    public struct AddressPort
    {
        public string Address { get; }
        public ushort Port { get; }

        public override string ToString() => Address + ":" + Port;

        public AddressPort(string address, ushort port)
        {
            this.Address = address;
            this.Port = port;
        }
    }
}

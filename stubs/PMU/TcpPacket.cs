// Stand-in for the PMU.Sockets library (not served by any registry): a packet named by its header.
namespace PMU.Sockets
{
    public class TcpPacket
    {
        private TcpPacket(string header)
        {
            Header = header;
        }

        public string Header { get; }

        public static TcpPacket CreatePacket(string header)
        {
            return new TcpPacket(header);
        }
    }
}

/*
 * Contract for connecting, exchanging string messages and disconnecting over TCP.
 */
namespace Xbp2NetService
{
    public interface ITcpClient
    {
        void Connect();

        void Disconnect();

        void Send(string message);

        string Receive(int timeout);
    }
}

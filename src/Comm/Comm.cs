/// <summary>
/// Log levels, plus callbacks for connect, disconnect and each received packet's command number and
/// bytes.
/// </summary>
public enum LogLevel
{
    NORMAL,
    WARNING,
    TRACE,
    ERROR,
    CRITICAL
}
namespace Comm
{
    public delegate void ConnectCallback(bool success);
    public delegate void DisconnectCallback(bool success);
    public delegate void PacketReadCallback(int cmdNo, byte[] bytes);
}

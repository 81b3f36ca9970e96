// Stand-in for System.IO.Ports.SerialPort on Linux builds: the USB cable. It carries bytes
// over a Unix socket at PortName (where stubs/SaberEmulator listens) and keeps no buffer of
// its own. Only the members SerialCore uses are here.
#nullable disable
using System.Net.Sockets;

namespace System.IO.Ports;

public class SerialPort : IDisposable
{
    Socket socket;

    public SerialPort(string portName, int baudRate)
    {
        PortName = portName;
        BaudRate = baudRate;
    }

    public string PortName { get; set; }
    public int BaudRate { get; set; }
    public int ReadTimeout { get; set; } = -1;
    public bool DtrEnable { get; set; }
    public bool IsOpen => socket != null;

    // No serial devices are listed here; SerialCore opens its fixed port path off Windows.
    public static string[] GetPortNames() => Array.Empty<string>();

    public void Open()
    {
        if (IsOpen) throw new InvalidOperationException("The port is already open.");
        var s = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
        try
        {
            s.Connect(new UnixDomainSocketEndPoint(PortName));
        }
        catch (SocketException e)
        {
            s.Dispose();
            throw new IOException($"Nothing listens at {PortName}.", e);
        }
        socket = s;
    }

    public void Close()
    {
        socket?.Dispose();
        socket = null;
    }

    public void Dispose() => Close();

    public void Write(byte[] buffer, int offset, int count)
    {
        if (!IsOpen) throw new InvalidOperationException("The port is closed.");
        try
        {
            while (count > 0)
            {
                int n = socket.Send(buffer, offset, count, SocketFlags.None);
                offset += n;
                count -= n;
            }
        }
        catch (SocketException e) { throw new IOException("The link is gone.", e); }
    }

    public int ReadByte()
    {
        if (!IsOpen) throw new InvalidOperationException("The port is closed.");
        var b = new byte[1];
        try
        {
            if (!socket.Poll(ReadTimeout < 0 ? -1 : (int)Math.Min(ReadTimeout * 1000L, int.MaxValue), SelectMode.SelectRead))
                throw new TimeoutException("The operation has timed out.");
            if (socket.Receive(b) == 0)
                throw new IOException("The link is gone.");
        }
        catch (SocketException e) { throw new IOException("The link is gone.", e); }
        return b[0];
    }

    // The socket carries bytes straight through, so there is nothing to drop.
    public void DiscardInBuffer() { }
    public void DiscardOutBuffer() { }
}

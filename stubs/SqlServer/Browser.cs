// Stand-in for SQL Server: the SQL Server Browser (SSRP on UDP 127.0.0.1:1434), which tells a client
// asking for "127.0.0.1\INSTANCE" the TCP port of the instance.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    static class Browser
    {
        /// <summary>Answers CLNT_UCAST_EX (0x03), CLNT_UCAST_INST (0x04) and CLNT_BCAST_EX (0x02) on a background thread.</summary>
        public static void Start(string instance, int port)
        {
            UdpClient udp;
            try { udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434)); }
            catch (SocketException e)
            {
                Console.WriteLine("SQL Browser not started (UDP 1434: " + e.Message + "); connect by port.");
                return;
            }
            string answer = $"ServerName;{Environment.MachineName};InstanceName;{instance};IsClustered;No;Version;11.0.2100.60;tcp;{port};;";
            byte[] text = Encoding.ASCII.GetBytes(answer);
            byte[] reply = new byte[3 + text.Length];
            reply[0] = 0x05;
            reply[1] = (byte)text.Length;
            reply[2] = (byte)(text.Length >> 8);
            Buffer.BlockCopy(text, 0, reply, 3, text.Length);
            new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] req = udp.Receive(ref from);
                        if (req.Length == 0) continue;
                        if (req[0] == 0x04)
                        {
                            string asked = Encoding.ASCII.GetString(req, 1, req.Length - 1).TrimEnd('\0');
                            if (!string.Equals(asked, instance, StringComparison.OrdinalIgnoreCase)) continue;
                        }
                        else if (req[0] != 0x02 && req[0] != 0x03) continue;
                        udp.Send(reply, reply.Length, from);
                    }
                    catch (SocketException) { }
                }
            }) { IsBackground = true, Name = "SQL Browser" }.Start();
        }
    }
}

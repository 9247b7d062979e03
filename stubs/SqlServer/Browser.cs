// Stand-in for SQL Server: the SQL Server Browser (SSRP on UDP 127.0.0.1:1434), which tells a client
// asking for "127.0.0.1\INSTANCE" the TCP port of the instance. Like the real browser it serves every
// instance on the machine: each stand-in records its port in a shared folder, and whichever holds
// UDP 1434 answers from there.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    static class Browser
    {
        static readonly string Folder = Path.Combine(Path.GetTempPath(), "sqlserver-standin-instances");

        /// <summary>Records the instance's port and answers CLNT_UCAST_INST (0x04), CLNT_UCAST_EX (0x03) and CLNT_BCAST_EX (0x02).</summary>
        public static void Start(string instance, int port)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, instance.ToUpperInvariant()), port.ToString());
            new Thread(() =>
            {
                UdpClient udp = null;
                for (bool told = false; udp == null; told = true)
                {
                    try { udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434)); }
                    catch (SocketException e)
                    {
                        if (!told) Console.WriteLine("SQL Browser: UDP 1434 is taken (" + e.Message + "); the instance is still reachable by port.");
                        Thread.Sleep(5000);
                    }
                }
                while (true)
                {
                    try
                    {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] req = udp.Receive(ref from);
                        if (req.Length == 0 || req[0] < 0x02 || req[0] > 0x04) continue;
                        string asked = req[0] == 0x04 ? Encoding.ASCII.GetString(req, 1, req.Length - 1).TrimEnd('\0') : instance;
                        string file = Path.Combine(Folder, asked.ToUpperInvariant());
                        if (asked.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(file)) continue;
                        string text = $"ServerName;{Environment.MachineName};InstanceName;{asked};IsClustered;No;Version;11.0.2100.60;tcp;{File.ReadAllText(file).Trim()};;";
                        byte[] reply = new byte[3 + text.Length];
                        reply[0] = 0x05;
                        reply[1] = (byte)text.Length;
                        reply[2] = (byte)(text.Length >> 8);
                        Encoding.ASCII.GetBytes(text, 0, text.Length, reply, 3);
                        udp.Send(reply, reply.Length, from);
                    }
                    catch (Exception e) when (e is SocketException || e is IOException) { }
                }
            }) { IsBackground = true, Name = "SQL Browser" }.Start();
        }
    }
}

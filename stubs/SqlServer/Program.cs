// Stand-in for SQL Server: the program. "serve" (the default verb) listens for TDS clients on
// 127.0.0.1 and answers the SQL Browser; "setup" creates the databases (Setup.Run in Engine/).
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "setup")
                return Setup.Run(args);
            int port = 14330;
            string data = "data", instance = "DRAMEREX";
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--data") data = args[++i];
                else if (args[i] == "--instance") instance = args[++i];
            }
            System.IO.Directory.CreateDirectory(data);
            var engine = new SqlEngine(data);
            // Only loopback clients can connect in this stub, whereas SQL Server can listen on any
            // configured address.
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Browser.Start(instance, port);
            Console.WriteLine($"SQL Server stand-in: instance {instance} on 127.0.0.1,{port}, data {System.IO.Path.GetFullPath(data)}");
            int spid = 50;
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var conn = new TdsConnection(client, engine, Interlocked.Increment(ref spid));
                new Thread(conn.Run) { IsBackground = true, Name = "TDS " + spid }.Start();
            }
        }
    }
}

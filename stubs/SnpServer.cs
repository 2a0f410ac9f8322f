// Stand-in for the notification server, a desktop program that can't run here: prints each
// SNP/3.1 request it gets and answers SUCCESS. Run: dotnet run stubs/SnpServer.cs [port]
using System.Net;
using System.Net.Sockets;

int port = args.Length > 0 ? int.Parse(args[0]) : 9888;
TcpListener listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("Listening on 127.0.0.1:" + port);
while (true) {
    using TcpClient client = listener.AcceptTcpClient();
    NetworkStream stream = client.GetStream();
    StreamReader reader = new StreamReader(stream);
    for (string? line = reader.ReadLine(); line != null && line != "END"; line = reader.ReadLine())
        Console.WriteLine(line);
    stream.Write("SNP/3.1 SUCCESS\r\nEND\r\n"u8);
}

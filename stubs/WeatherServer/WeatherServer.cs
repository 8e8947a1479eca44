// Stand-in for the weather servers MetWeather downloads from (NOAA, NWS, EPA, CPC), which cannot be
// reached here. An HTTP proxy on 127.0.0.1: the program reaches it through http_proxy, so each
// request line carries the whole URL, and it answers from the files of a data folder laid out by
// host and path (data/weather.noaa.gov/pub/...). Anything else gets 404. Each request is logged.
//
//   mono WeatherServer.exe [port] [data folder]      (defaults: 8079, data beside the exe)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WeatherServer
{
    public static class Program
    {
        static string dataFolder;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8079;
            dataFolder = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("weather stand-in on 127.0.0.1:" + port + " serving " + dataFolder);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    string requestLine = ReadLine(stream);
                    while (ReadLine(stream).Length > 0) { } // the headers are not needed
                    string[] parts = requestLine.Split(' ');
                    Uri url;
                    int status = 400;
                    byte[] body = new byte[0];
                    if (parts.Length == 3 && parts[0] == "GET" && Uri.TryCreate(parts[1], UriKind.Absolute, out url))
                    {
                        string file = FileFor(url);
                        status = file != null ? 200 : 404;
                        if (file != null) body = File.ReadAllBytes(file);
                    }
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + requestLine + " -> " + status);
                    Respond(stream, status, body);
                }
                catch (Exception e)
                {
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + e.Message);
                }
            }
        }

        /// <summary>The data file for a URL: data/host/path, or null where there is none.</summary>
        public static string FileFor(Uri url)
        {
            string path = Path.GetFullPath(Path.Combine(dataFolder, url.Host + Uri.UnescapeDataString(url.AbsolutePath)));
            return path.StartsWith(dataFolder + Path.DirectorySeparatorChar) && File.Exists(path) ? path : null;
        }

        static void Respond(Stream stream, int status, byte[] body)
        {
            string reason = status == 200 ? "OK" : status == 404 ? "Not Found" : "Bad Request";
            string head = "HTTP/1.1 " + status + " " + reason + "\r\nContent-Length: " + body.Length +
                "\r\nContent-Type: application/octet-stream\r\nConnection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
        }

        static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
                if (b != '\r') line.Append((char)b);
            return line.ToString();
        }
    }
}

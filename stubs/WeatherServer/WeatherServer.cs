// Stand-in for the weather servers MetWeather downloads from (NOAA, NWS, EPA, CPC), which cannot be
// reached here. An HTTP proxy on 127.0.0.1: the program reaches it through http_proxy, so each
// request line carries the whole URL, and it answers from the files of a data folder laid out by
// host and path (data/weather.noaa.gov/pub/...). Anything else gets 404. Each request is logged.
// An https URL arrives as CONNECT host:443: given a certificate (PKCS#12, with its key) it answers
// with TLS as that host and serves the same way; the certificate must be in Mono's trust store.
//
//   mono WeatherServer.exe [port] [data folder] [certificate.pfx]   (defaults: 8079, data beside the exe)
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace WeatherServer
{
    public static class Program
    {
        static string dataFolder;
        static X509Certificate2 certificate;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8079;
            dataFolder = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            if (args.Length > 2) certificate = new X509Certificate2(args[2], "");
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
                    string[] parts = ReadRequest(stream);
                    if (parts.Length == 3 && parts[0] == "CONNECT" && certificate != null)
                    {
                        Log(parts, 200);
                        Respond(stream, 200, null);
                        using (SslStream tls = new SslStream(stream))
                        {
                            tls.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
                            string host = parts[1].Split(':')[0];
                            string[] inner = ReadRequest(tls);
                            Answer(tls, inner, inner.Length == 3 ? "https://" + host + inner[1] : null);
                        }
                    }
                    else
                        Answer(stream, parts, parts.Length == 3 ? parts[1] : null);
                }
                catch (Exception e)
                {
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + e.Message);
                }
            }
        }

        /// <summary>The request line's three parts; the headers are read and not needed.</summary>
        static string[] ReadRequest(Stream stream)
        {
            string requestLine = ReadLine(stream);
            while (ReadLine(stream).Length > 0) { }
            return requestLine.Split(' ');
        }

        static void Answer(Stream stream, string[] parts, string target)
        {
            Uri url;
            int status = 400;
            byte[] body = new byte[0];
            if (parts[0] == "GET" && Uri.TryCreate(target, UriKind.Absolute, out url))
            {
                string file = FileFor(url);
                status = file != null ? 200 : 404;
                if (file != null) body = File.ReadAllBytes(file);
            }
            Log(parts, status);
            Respond(stream, status, body);
        }

        static void Log(string[] parts, int status)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + string.Join(" ", parts) + " -> " + status);
        }

        /// <summary>The data file for a URL: data/host/path, or null where there is none.</summary>
        public static string FileFor(Uri url)
        {
            string path = Path.GetFullPath(Path.Combine(dataFolder, url.Host + Uri.UnescapeDataString(url.AbsolutePath)));
            return path.StartsWith(dataFolder + Path.DirectorySeparatorChar) && File.Exists(path) ? path : null;
        }

        /// <summary>A response; with no body, the answer to CONNECT.</summary>
        static void Respond(Stream stream, int status, byte[] body)
        {
            string reason = status == 200 ? "OK" : status == 404 ? "Not Found" : "Bad Request";
            string head = "HTTP/1.1 " + status + " " + reason + "\r\n" + (body == null ? "" : "Content-Length: " + body.Length +
                "\r\nContent-Type: application/octet-stream\r\nConnection: close\r\n") + "\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            if (body != null) stream.Write(body, 0, body.Length);
            stream.Flush();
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

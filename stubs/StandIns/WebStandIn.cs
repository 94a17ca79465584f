// Stand-in for the stations' web sites, streams and image hosts that the program names
// (they cannot be reached here). Serves dataDir/<host>/<path> over HTTP, both as a plain
// server (Host header) and as the HTTP proxy that Mono reads from http_proxy.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIns
{
    public class WebStandIn : TcpStandIn
    {
        public WebStandIn(string dataDir, int port) : base(dataDir, port)
        {
        }

        protected override void Serve(TcpClient client)
        {
            client.ReceiveTimeout = 10000;
            NetworkStream stream = client.GetStream();
            string head = Read_Head(stream);
            if (head != null)
            {
                Answer(stream, head);
            }
        }

        // Reads the request line and headers, up to the blank line.
        private string Read_Head(NetworkStream stream)
        {
            StringBuilder head = new StringBuilder();
            byte[] buffer = new byte[4096];
            while (head.Length < 65536)
            {
                int n = stream.Read(buffer, 0, buffer.Length);
                if (n <= 0)
                {
                    break;
                }
                head.Append(Latin1.GetString(buffer, 0, n));
                string text = head.ToString();
                if (text.Contains("\r\n\r\n") || text.Contains("\n\n"))
                {
                    return text;
                }
            }
            return head.Length > 0 ? head.ToString() : null;
        }

        private void Answer(NetworkStream stream, string head)
        {
            string[] lines = head.Replace("\r\n", "\n").Split('\n');
            string[] request = lines[0].Split(' ');
            if (request.Length < 2)
            {
                Send(stream, "400 Bad Request", "text/plain", Latin1.GetBytes("Bad request"));
                return;
            }

            string target = request[1];
            string host = "";
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                target = target.Substring(7);
                int slash = target.IndexOf('/');
                host = slash < 0 ? target : target.Substring(0, slash);
                target = slash < 0 ? "/" : target.Substring(slash);
            }
            else
            {
                for (int i = 1; i < lines.Length; i++)
                {
                    if (lines[i].StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
                    {
                        host = lines[i].Substring(5).Trim();
                    }
                }
            }

            int colon = host.IndexOf(':');
            if (colon >= 0)
            {
                host = host.Substring(0, colon);
            }
            host = host.ToLowerInvariant();

            int query = target.IndexOf('?');
            if (query >= 0)
            {
                target = target.Substring(0, query);
            }
            string path = Uri.UnescapeDataString(target);

            if (host == "" || host.Contains("..") || host.Contains("/") || host.Contains("\\") || path.Contains(".."))
            {
                Send(stream, "400 Bad Request", "text/plain", Latin1.GetBytes("Bad request"));
                return;
            }

            string file = Path.Combine(Path.Combine(DataDir, host), path.TrimStart('/'));
            if (Directory.Exists(file))
            {
                file = Path.Combine(file, "index.html");
            }
            if (!File.Exists(file))
            {
                Send(stream, "404 Not Found", "text/plain", Latin1.GetBytes("Not found"));
                return;
            }
            Send(stream, "200 OK", Content_Type(file), File.ReadAllBytes(file));
        }

        private static string Content_Type(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".png": return "image/png";
                case ".html":
                case ".htm": return "text/html";
                case ".xml": return "text/xml";
                case ".txt": return "text/plain";
                case ".js": return "application/javascript";
                default: return "application/octet-stream";
            }
        }

        private static void Send(NetworkStream stream, string status, string type, byte[] body)
        {
            string head = "HTTP/1.1 " + status + "\r\n" +
                          "Content-Type: " + type + "\r\n" +
                          "Content-Length: " + body.Length + "\r\n" +
                          "Connection: close\r\n" +
                          "Proxy-Connection: close\r\n\r\n";
            byte[] headBytes = Latin1.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }
    }
}

// Stand-in for the station network's server: serves a catalogue of radiolists (.rls files),
// the news, hot, featured and top-listened stations from its data folder, and stores
// broken-link reports and help messages in files of that folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIns
{
    public class VNetServer : TcpStandIn
    {
        private static object FileLock = new object();

        public VNetServer(string dataDir, int port = 35786) : base(dataDir, port)
        {
        }

        protected override void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            Send(stream, Welcome_Messages());

            string received = "";
            byte[] buffer = new byte[4096];
            int n;
            while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                received += Latin1.GetString(buffer, 0, n);
                while (true)
                {
                    int start = received.IndexOf('[');
                    if (start < 0)
                    {
                        received = "";
                        break;
                    }
                    int end = received.IndexOf(']', start);
                    if (end < 0)
                    {
                        received = received.Substring(start);
                        break;
                    }
                    string body = received.Substring(start + 1, end - start - 1);
                    received = received.Substring(end + 1);
                    string answer = Answer(body);
                    if (answer != null)
                    {
                        Send(stream, answer);
                    }
                }
            }
        }

        private static void Send(NetworkStream stream, string text)
        {
            byte[] bytes = Latin1.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        // What the server sends on each connection.
        private string Welcome_Messages()
        {
            StringBuilder sb = new StringBuilder();

            string news = File.Exists(Path.Combine(DataDir, "news.txt")) ? File.ReadAllText(Path.Combine(DataDir, "news.txt"), Latin1) : "";
            sb.Append("[news " + news.Replace("\r\n", "\n").Trim() + "]");

            string[] hot = Read_Lines(Path.Combine(DataDir, "hot.txt"));
            if (hot.Length > 0)
            {
                sb.Append("[hot " + hot[0] + "]");
            }

            string[] featured = Read_Lines(Path.Combine(DataDir, "featured.txt"));
            for (int i = 0; i < featured.Length && i < 6; i++)
            {
                sb.Append("[featured " + i + "," + featured[i] + "]");
            }

            for (int m = 0; m < 3; m++)
            {
                sb.Append(Reply("top_listened " + m, Read_Lines(Path.Combine(DataDir, "top" + m + ".txt"))));
            }

            sb.Append(Reply("rlist_names", List_Names()));
            return sb.ToString();
        }

        // The answer to one client message, or null when there is none.
        private string Answer(string body)
        {
            if (body.StartsWith(" "))
            {
                Append_Line("messages.txt", body.Substring(1));
                return null;
            }

            int space = body.IndexOf(' ');
            string command = space < 0 ? body : body.Substring(0, space);
            string argument = space < 0 ? "" : body.Substring(space + 1);

            switch (command)
            {
                case "view_rlist":
                    return Reply("view_rlist " + argument, Stations_Of(argument) ?? new string[0]);
                case "request_rlist":
                case "check_update":
                    string[] stations = Stations_Of(argument);
                    return stations == null ? null : Reply("rlist " + argument, stations);
                case "search":
                    return Reply("search_result " + argument, Search(argument));
                case "broken_link":
                    Append_Line("broken_links.txt", argument);
                    return null;
                default:
                    return null;
            }
        }

        private static string Reply(string head, string[] lines)
        {
            StringBuilder sb = new StringBuilder("[" + head + "\n");
            foreach (string line in lines)
            {
                sb.Append(line + "\n");
            }
            sb.Append("request_ends]");
            return sb.ToString();
        }

        private void Append_Line(string fileName, string line)
        {
            line = line.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
            lock (FileLock)
            {
                File.AppendAllText(Path.Combine(DataDir, fileName), line + "\n", Latin1);
            }
        }

        // The catalogue's list names, sorted ordinally.
        private string[] List_Names()
        {
            string dir = Path.Combine(DataDir, "Radiolists");
            if (!Directory.Exists(dir))
            {
                return new string[0];
            }
            string[] files = Directory.GetFiles(dir, "*.rls");
            string[] names = new string[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                names[i] = Path.GetFileNameWithoutExtension(files[i]);
            }
            Array.Sort(names, StringComparer.Ordinal);
            return names;
        }

        // The station lines of a catalogue list, or null when it is not in the catalogue.
        private string[] Stations_Of(string name)
        {
            if (Array.IndexOf(List_Names(), name) < 0)
            {
                return null;
            }
            List<string> stations = new List<string>();
            bool inside = false;
            foreach (string line in Read_Lines(Path.Combine(Path.Combine(DataDir, "Radiolists"), name + ".rls")))
            {
                if (line == "[stations]")
                {
                    inside = true;
                }
                else if (line == "[end]")
                {
                    inside = false;
                }
                else if (inside)
                {
                    stations.Add(line);
                }
            }
            return stations.ToArray();
        }

        private string[] Search(string text)
        {
            List<string> found = new List<string>();
            List<string> names = new List<string>();
            foreach (string list in List_Names())
            {
                foreach (string line in Stations_Of(list) ?? new string[0])
                {
                    int comma = line.IndexOf(',');
                    string name = comma < 0 ? line : line.Substring(0, comma);
                    if (found.Count < 50 && name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 && !names.Contains(name))
                    {
                        names.Add(name);
                        found.Add(line);
                    }
                }
            }
            return found.ToArray();
        }

        // The non-empty lines of a file, trimmed; none when it is missing.
        private static string[] Read_Lines(string file)
        {
            List<string> lines = new List<string>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file, Latin1))
                {
                    if (line.Trim() != "")
                    {
                        lines.Add(line.Trim());
                    }
                }
            }
            return lines.ToArray();
        }
    }
}

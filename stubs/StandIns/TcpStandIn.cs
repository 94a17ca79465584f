// Part of the stand-ins: a TCP server on 127.0.0.1 that serves a data folder, each client on a
// thread of its own. WebStandIn and VNetServer build on it.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIns
{
    public abstract class TcpStandIn
    {
        protected string DataDir;
        private int Port;
        private TcpListener Listener;
        private Thread AcceptThread;
        protected static Encoding Latin1 = Encoding.GetEncoding(28591);

        protected TcpStandIn(string dataDir, int port)
        {
            DataDir = dataDir;
            Port = port;
        }

        public void Start()
        {
            Listener = new TcpListener(IPAddress.Loopback, Port);
            Listener.Start();
            AcceptThread = new Thread(Accept_Loop);
            AcceptThread.IsBackground = true;
            AcceptThread.Start();
        }

        public void Stop()
        {
            if (Listener != null)
            {
                Listener.Stop();
                Listener = null;
            }
        }

        private void Accept_Loop()
        {
            TcpListener listener = Listener;
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Thread t = new Thread(Handle_Client);
                t.IsBackground = true;
                t.Start(client);
            }
        }

        private void Handle_Client(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                Serve(client);
            }
            catch (Exception)
            {
            }
            finally
            {
                client.Close();
            }
        }

        protected abstract void Serve(TcpClient client);
    }
}

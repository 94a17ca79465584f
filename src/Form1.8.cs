/*
 * The main window's client of the station network (V-Net): the connection thread, its receive
 * buffer and the messages the server sends.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace V_Radio_II
{
    public partial class Form1 : Form
    {
        private TcpClient client;
        private Thread ConnectionThread;
        private IPEndPoint serverEndPoint;
        private Encoding encoder;
        private byte[] ReceivedBytes;
        private int StartPointer, EndPointer;
        private bool CheckforMessagesisOpen;
        public ConnectionState CalleNixState;
        private bool has_Pressed_Disconnect;

        private void Connect()
        {
        }

        private string Check_Message(string Message)
        {
            return "";
        }
    }
}

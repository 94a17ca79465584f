/*
 * The main window's client of the station network (V-Net): the connection thread, its receive
 * buffer and the messages the server sends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace V_Radio_II
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Connect sets this for as long as its connection lives and sets it back to null once the
        /// connection closes.
        /// </summary>
        private TcpClient client;
        private Thread ConnectionThread;
        private IPEndPoint serverEndPoint;
        private Encoding encoder;
        private byte[] ReceivedBytes;
        /// <summary>
        /// Connect appends incoming bytes at EndPointer and moves both indices back to 0 only when
        /// they are equal.
        /// </summary>
        private int StartPointer, EndPointer;
        /// <summary>
        /// While this is set, Connect leaves both indices where they are even when they meet.
        /// </summary>
        private bool CheckforMessagesisOpen;
        public ConnectionState CalleNixState;
        private bool has_Pressed_Disconnect;

        // What a station image of the Browse pane is downloaded for: Mode 0 a viewed radiolist
        // (of the click ClickID), 1 a network search.
        private class BrowserImageArgs
        {
            public int Mode;
            /// <summary>
            /// On completion, ClickID and Rlist are compared to drop images of a list no longer
            /// shown; ImageID is the station's slot in the image array.
            /// </summary>
            public int ClickID;
            public int ImageID;
            public Radiolist Rlist;
        }

        /// <summary>
        /// Runs as the connection thread's body: it connects to serverEndPoint and keeps appending
        /// what the server sends to ReceivedBytes until the stream ends or fails, then closes the
        /// socket.
        /// </summary>
        private void Connect()
        {
            // the quit paths that only dispose the form must not wait for this thread's read
            Thread.CurrentThread.IsBackground = true;
            TcpClient Client = new TcpClient();
            // The field refers to this client from before the connect until after Close.
            client = Client;
            try
            {
                Client.Connect(serverEndPoint);
                NetworkStream Stream = Client.GetStream();
                StartPointer = 0;
                EndPointer = 0;
                while (true)
                {
                    // Once every received byte has been taken (StartPointer == EndPointer), the
                    // buffer is rewound so the next read fills it from the start, e.g. both
                    // indices go from 40 to 0; the rewind waits while CheckforMessagesisOpen is
                    // set.
                    if (StartPointer == EndPointer && !CheckforMessagesisOpen)
                    {
                        StartPointer = 0;
                        EndPointer = 0;
                    }
                    // Read blocks until data arrives, fills at most the free tail of the buffer,
                    // and returns 0 once the server closes the connection, which ends the loop.
                    int Count = Stream.Read(ReceivedBytes, EndPointer, ReceivedBytes.Length - EndPointer);
                    if (Count <= 0)
                        break;
                    EndPointer += Count;
                }
            }
            catch { }
            // Reached both on a normal close and after any exception, such as a failed connect or
            // a reset socket, which the empty catch swallows.
            Client.Close();
            client = null;
        }

        /// <summary>
        /// Parses one bracketed server message of the form [command argument\nline\n...]. It
        /// returns "" once the message is handled or discarded, or the message unchanged when it is
        /// not complete yet.
        /// </summary>
        private string Check_Message(string Message)
        {
            // Text that is not a bracketed message is dropped by returning an empty string.
            if (Message.Length < 2 || Message[0] != '[')
                return "";
            if (!Message.EndsWith("]"))
                return Message;
            string Body = Message.Substring(1, Message.Length - 2);
            string[] Line = Body.Split('\n');
            int Space = Line[0].IndexOf(' ');
            string Command = Space < 0 ? Line[0] : Line[0].Substring(0, Space);
            string Argument = Space < 0 ? "" : Line[0].Substring(Space + 1);

            // Multi-line replies are parsed only once CheckifMessageisFullySent accepts their
            // bytes; until then the unchanged message is returned.
            switch (Command)
            {
                case "top_listened":
                case "rlist_names":
                case "view_rlist":
                case "search_result":
                case "rlist":
                    if (!CheckifMessageisFullySent(encoder.GetBytes(Message), 0))
                        return Message;
                    break;
            }

            switch (Command)
            {
                case "news":
                    // This takes all of Body after the command, so a multi-line news text keeps
                    // its later lines, unlike Argument.
                    CalleNixData.News = Space < 0 ? "" : Body.Substring(Space + 1);
                    CalleNix.Paint_News_Elements();
                    break;
                case "hot":
                    CalleNixData.HotStation = Read_Station(Argument);
                    CalleNixData.HotStationImage = null;
                    // The hot station's image passes -1 as its user state, where the featured case
                    // passes its slot index.
                    Download_Station_Image(CalleNixData.HotStation.Name, ImageDownload_DownloadDataCompleted, -1);
                    CalleNix.Paint_WhatsHot_Elements(CalleNix.HotMStatus, false, false);
                    Banner.Update_Interface();
                    break;
                case "featured":
                    {
                        string[] Part = Argument.Split(new char[] { ',' }, 2);
                        int i = int.Parse(Part[0]);
                        CalleNixData.FeaturedStation[i] = Read_Station(Part[1]);
                        CalleNixData.FeaturedStationImage[i] = null;
                        Download_Station_Image(CalleNixData.FeaturedStation[i].Name, ImageDownload_DownloadDataCompleted, i);
                        CalleNix.Update_Featured_Interface(i, CalleNix.MStatus[i], false);
                        Banner.Update_Interface();
                        break;
                    }
                case "top_listened":
                    {
                        // Every line after the header, the last one included, goes to
                        // Load_TopListened, with the count taken from Argument.
                        string[] Input = new string[Line.Length - 1];
                        Array.Copy(Line, 1, Input, 0, Input.Length);
                        CalleNixData.Load_TopListened(int.Parse(Argument), Input, CalleNix.Listened);
                        break;
                    }
                case "rlist_names":
                    // The header and the last line are left out, so a reply of 5 lines yields 3
                    // names.
                    CalleNixData.RlistName = new string[Line.Length - 2];
                    Array.Copy(Line, 1, CalleNixData.RlistName, 0, CalleNixData.RlistName.Length);
                    CalleNixData.Calculate_Countries();
                    Rlist_Installation_Check();
                    if (!CalleNix.CatBrowser.is_Search_Mode)
                        CalleNix.CatBrowser.ItemsN = Math.Max(CalleNixData.RlistName.Length, CalleNix.CatBrowser.ShowingBoxN);
                    CalleNix.CatBrowser.Paint_Bars();
                    CalleNix.CatBrowser.Scroll_List(0);
                    CalleNix.CatBrowser.Update_Interface();
                    break;
                case "view_rlist":
                    CalleNixData.CurRlist = Read_Radiolist(Argument, Line);
                    // Old images are cleared before the downloads for the new list start filling
                    // the slots.
                    Array.Clear(CalleNixData.BrowserStationImage, 0, CalleNixData.BrowserStationImage.Length);
                    Show_Browser_Stations(CalleNixData.CurRlist, 0);
                    break;
                case "search_result":
                    CalleNixData.SearchRlist = Read_Radiolist(Argument, Line);
                    Array.Clear(CalleNixData.SearchBrowserStationImage, 0, CalleNixData.SearchBrowserStationImage.Length);
                    Show_Browser_Stations(CalleNixData.SearchRlist, 1);
                    break;
                case "rlist":
                    {
                        // The downloaded radiolist is saved and the menu reloaded; then the saved
                        // list is reread from its .rls file, and its station images are fetched on
                        // a BackgroundWorker into a folder named after the list.
                        Read_Radiolist(Argument, Line).Save();
                        RlistMenu.Load_Rlists();
                        RlistMenu.Update_Interface();
                        Rlist_Installation_Check();
                        CalleNix.CatBrowser.Update_Interface();

                        Directory.CreateDirectory("Stations/Images/" + Argument);
                        Radiolist Saved = RlistMenu.Rlist[RlistMenu.Get_Rlist_Index(Argument)];
                        Saved.Load_Stations("Stations/Radiolists/" + Argument + ".rls");
                        BackgroundWorker Downloader = new BackgroundWorker();
                        Downloader.WorkerReportsProgress = true;
                        Downloader.DoWork += new DoWorkEventHandler(RlistMenu.ImageDownloader_DoWork);
                        Downloader.ProgressChanged += new ProgressChangedEventHandler(RlistMenu.ImageDownloader_ProgressChanged);
                        Downloader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RlistMenu.ImageDownloader_RunWorkerCompleted);
                        Downloader.RunWorkerAsync(Saved);
                        break;
                    }
            }
            return "";
        }

        // A station line of the server: name,stream,website
        private Station Read_Station(string Line)
        {
            string[] Part = Line.Split(new char[] { ',' }, 3);
            return new Station(Part[0], Part.Length > 1 ? Part[1] : "", Part.Length > 2 ? Part[2] : "");
        }

        // The stations of a long reply: the lines between its header and request_ends
        private Radiolist Read_Radiolist(string Name, string[] Line)
        {
            Radiolist Rlist = new Radiolist(Name, "", 50);
            for (int i = 1; i < Line.Length - 1 && Rlist.StationsCount < Rlist.Station_List.Length; i++)
                Rlist.Station_List[Rlist.StationsCount++] = Read_Station(Line[i]);
            return Rlist;
        }

        private void Download_Station_Image(string Name, DownloadDataCompletedEventHandler Completed, object UserState)
        {
            WebClient wc = new WebClient();
            wc.DownloadDataCompleted += Completed;
            // The download is asynchronous: Completed later receives UserState together with the
            // PNG bytes or an error.
            wc.DownloadDataAsync(new Uri("http://www.stationdirectory.example/Stations/" + Name + ".png"), UserState);
        }

        // Fetches the images of a viewed radiolist (Mode 0) or of a search's result (Mode 1) and
        // shows its stations in the Browse pane when that pane is in the same mode.
        private void Show_Browser_Stations(Radiolist Rlist, int Mode)
        {
            StationsPane Browser = CalleNix.StatBrowser;
            // The remaining count and the ClickID snapshot are taken under StateMutex, the same
            // lock the completion handler takes.
            Browser.StateMutex.WaitOne();
            Browser.RemainingImages[Mode] = Rlist.StationsCount;
            int ID = Browser.ClickID;
            Browser.StateMutex.ReleaseMutex();

            for (int i = 0; i < Rlist.StationsCount; i++)
            {
                BrowserImageArgs Args = new BrowserImageArgs();
                Args.Mode = Mode;
                Args.ClickID = ID;
                Args.ImageID = i;
                Args.Rlist = Rlist;
                Download_Station_Image(Rlist.Station_List[i].Name, BrowserImage_DownloadDataCompleted, Args);
            }

            // The pane is repainted only when its mode matches, meaning search mode for Mode 1;
            // otherwise only the other mode's stored position is reset to the top.
            if (CalleNix.CatBrowser.is_Search_Mode == (Mode == 1))
            {
                Browser.curPosition = 0;
                Browser.ItemsN = Math.Max(Rlist.StationsCount, Browser.ShowingBoxN);
                Browser.Paint_Bars();
                Browser.Scroll_List(0);
                Browser.Update_Interface();
            }
            else
                Browser.OtherCurPosition = 0;
        }

        private void BrowserImage_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            BrowserImageArgs Args = (BrowserImageArgs)e.UserState;
            StationsPane Browser = CalleNix.StatBrowser;

            // A result is current only while the pane still shows its list: for Mode 0 the same
            // click and the same CurRlist object, for Mode 1 the same SearchRlist object. If a
            // newer view_rlist reply has replaced CurRlist, late images of the old list are
            // ignored without touching the count.
            Browser.StateMutex.WaitOne();
            bool Current;
            if (Args.Mode == 0)
                Current = Args.ClickID == Browser.ClickID && Args.Rlist == CalleNixData.CurRlist;
            else
                Current = Args.Rlist == CalleNixData.SearchRlist;
            if (Current)
                Browser.RemainingImages[Args.Mode]--;
            Browser.StateMutex.ReleaseMutex();
            if (!Current)
                return;

            // Failed or empty downloads were still counted down above, but they leave their slot
            // null.
            if (e.Error == null && e.Result != null && e.Result.Length > 0)
            {
                Image[] Images = Args.Mode == 0 ? CalleNixData.BrowserStationImage : CalleNixData.SearchBrowserStationImage;
                Images[Args.ImageID] = Image.FromStream(new MemoryStream(e.Result));
            }
            // The pane is repainted only when it is in this result's mode.
            if (CalleNix.CatBrowser.is_Search_Mode == (Args.Mode == 1))
                Browser.Update_Interface();
        }
    }
}

/*
 * Handles the main window's buttons, context menus, search box and connection to the station
 * server. The connection state lives in the shared client field: Connect runs on its own thread,
 * ReconnectTimer_Tick reconnects and sends keep-alives, and Update_CalleNix turns client into one
 * of three button states. Favourite and station menus find their target by comparing the menu's
 * SourceControl with the boxes shown, and add curPosition for favourites. Sending goes through
 * is_Connected, which starts a connection and returns false when none is up.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.ComponentModel;
using System.Text;
using System.Diagnostics;

namespace V_Radio_II
{
    public partial class Form1 : Form
    {
        private void VolumeBar_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // Centres the ball on the click and clamps it to the track. With a 110-pixel bar and a
            // 10-pixel ball, a click at x=60 gives Pos 55 and volume 100*55/100 = 55, and a click
            // at x=3 gives Pos 0.
            int Pos = e.X - VolumeBall.Width/2;
            if (Pos < 0)
                Pos = 0;
            else
                if (Pos > VolumeBar.Width - VolumeBall.Width)
                    Pos = VolumeBar.Width - VolumeBall.Width;
            Set_Volume(100*Pos/(VolumeBar.Width-VolumeBall.Width), true);
        }

        private void PlayFavButton_Click(object sender, EventArgs e)
        {
            FavoriteMenu.FavoritesBox_MouseClick(FavoriteBoxMenu.SourceControl, null);
        }
        private void WebsiteFavButton_Click(object sender, EventArgs e)
        {
            // The box index is relative to the scrolled view, so curPosition is added to reach the
            // station in the favourites list.
            for (int IndexI = 0; IndexI < FavoriteMenu.FavBoxN; IndexI++)
                if (FavoriteBoxMenu.SourceControl == FavoriteMenu.FavoriteBox[IndexI])
                {
                    FavoriteMenu.Favorite.Station_List[FavoriteMenu.curPosition + IndexI].Visit_Website();
                    return;
                }
        }

        private void CallenixButton_MouseEnter(object sender, EventArgs e)
        {
            Set_Info("V-Network Options", InfoStyle.Open, null);
            is_CalleNix_Mouse_Over = true;
            Update_CalleNix();
        }

        private void CallenixButton_MouseLeave(object sender, EventArgs e)
        {
            is_CalleNix_Mouse_Over = false;
            Update_CalleNix();
            Remove_Info();
        }

        private void Update_CalleNix()
        {
            // Three states follow from client: connected, non-null but not yet connected
            // (Connecting), or null (Disconnected). Exactly one of the three buttons is left
            // visible, and hover picks the image variant ending in 2.
            if (client != null && client.Connected)
            {
                CalleNixState = ConnectionState.Connected;
                DisconnectButton.Visible = true;
                ConnectingButton.Visible = false;
                ConnectButton.Visible = false;
                if (is_CalleNix_Mouse_Over)
                    CallenixButton.Image = ButtonImages.Images["CalleNix2"];
                else
                    CallenixButton.Image = ButtonImages.Images["CalleNix"];
            }
            else
            {
                if (client != null)
                {
                    CalleNixState = ConnectionState.Connecting;
                    DisconnectButton.Visible = false;
                    ConnectingButton.Visible = true;
                    ConnectButton.Visible = false;
                    if (is_CalleNix_Mouse_Over)
                        CallenixButton.Image = ButtonImages.Images["CalleNixConnecting2"];
                    else
                        CallenixButton.Image = ButtonImages.Images["CalleNixConnecting"];
                }
                else
                {
                    CalleNixState = ConnectionState.Disconnected;
                    DisconnectButton.Visible = false;
                    ConnectingButton.Visible = false;
                    ConnectButton.Visible = true;

                    if (is_CalleNix_Mouse_Over)
                        CallenixButton.Image = ButtonImages.Images["CalleNixNC2"];
                    else
                        CallenixButton.Image = ButtonImages.Images["CalleNixNC"];
                }
            }
        }

        private void CallenixButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            CalleNixMenu.Show(CallenixButton, e.X, e.Y);
        }
        public void ConnectButton_Click(Object sender, EventArgs e)
        {
            // Clearing the flag lets ReconnectTimer_Tick start connections again after a manual
            // disconnect.
            has_Pressed_Disconnect = false;
            try
            {
                if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                    return;
                // Uses the first address the host name resolves to. A failed lookup throws and is
                // ignored by the empty catch, so nothing connects.
                serverEndPoint = new IPEndPoint(Dns.GetHostAddresses("callenix.stationplayer.example")[0], 35786);
                ConnectionThread = new Thread(Connect);
                ConnectionThread.Start();
            }
            catch { }
        }
        
        public void DisconnectButton_Click(Object sender, EventArgs e)
        {
            // With this flag set, ReconnectTimer_Tick stops calling ConnectButton_Click.
            has_Pressed_Disconnect = true;
            try
            {
                if (client!=null)
                    client.Close();
            }
            catch { }
        }

        private void OptionsButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // Keeps a single settings window: an existing one is restored and focused, and a new
            // one is made only when none exists or it was closed.
            if (SettingsForm != null && !SettingsForm.IsDisposed)
            {
                if (SettingsForm.WindowState == FormWindowState.Minimized)
                    SettingsForm.WindowState = FormWindowState.Normal;
                SettingsForm.Focus();
            }
            else
            {
                SettingsForm = new Form3(this);
                SettingsForm.Icon = this.Icon;
                SettingsForm.Show();
            }
        }

        private void InfoButton_MouseClick(object sender, MouseEventArgs e)
        {      
            if (e.Button != MouseButtons.Left)
                return;
            if (AboutForm != null && !AboutForm.IsDisposed)
            {
                if (AboutForm.WindowState == FormWindowState.Minimized)
                    AboutForm.WindowState = FormWindowState.Normal;
                AboutForm.Focus();
            }
            else
            {
                AboutForm = new Form5();
                AboutForm.Icon = this.Icon;
                AboutForm.Logo.Image = this.Icon.ToBitmap();
                AboutForm.Show();
            }
        }

        private void FavoriteBoxMenu_Opening(object sender, CancelEventArgs e)
        {
            for (int IndexI = 0; IndexI < FavoriteMenu.FavBoxN; IndexI++)
                if (FavoriteBoxMenu.SourceControl == FavoriteMenu.FavoriteBox[IndexI])
                {
                    // A box past the end of the favourites list opens no menu. Otherwise the
                    // website item is shown only when that station has a non-blank website.
                    if (FavoriteMenu.curPosition + IndexI >= FavoriteMenu.Favorite.StationsCount)
                    {
                        e.Cancel = true;//an emptied box keeps this menu, but it holds no station
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(FavoriteMenu.Favorite.Station_List[FavoriteMenu.curPosition + IndexI].Website))
                        WebsiteFavButton.Visible = false;
                    else
                        WebsiteFavButton.Visible = true;
                }
        }

        private void VRadioWebsiteButton_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.stationplayer.example/");
        }

        private void ReconnectTimer_Tick(object sender, EventArgs e)
        {
            // Reconnects on each tick while there is no client and the user has not disconnected.
            if (!has_Pressed_Disconnect && client == null)
                ConnectButton_Click(null, null);
            try
            {
                if (is_Connected_to_Callenix())
                    client.Client.Send(encoder.GetBytes("[alive test]"));
            }
            catch
            {
                // A failed keep-alive send closes the socket and clears client, so the next tick
                // reconnects and Update_CalleNix shows Disconnected.
                TcpClient Broken = client;
                if (Broken != null)
                    Broken.Close();
                client = null;
            }
        }

        private void PlayedTime_MouseEnter(object sender, EventArgs e)
        {
        }

        private void PlayedTime_MouseLeave(object sender, EventArgs e)
        {
        }

        private void Form1_Activated(object sender, EventArgs e)
        {
            // The flag makes the update check run once, on the first activation, on its own
            // thread.
            if (has_Checked_for_Updates)
                return;
            has_Checked_for_Updates = true;
            Thread Updater = new Thread(Check_for_Updates);
            Updater.Start();
        }

        private void SearchBox_TextChanged(object sender, EventArgs e)
        {
            // An italic font marks the gray placeholder text, so changes while it is shown start
            // no search.
            if (SearchBox.Font.Style == FontStyle.Italic)
                return;
            // Retry_Search records that Search returned false for this text.
            Retry_Search = false;
            if (!Search.Search(SearchBox.Text))
                Retry_Search = true;
        }

        private void SearchBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return searches again on the current text.
            if (e.KeyCode == Keys.Return)
                Search.Search(SearchBox.Text);
        }

        private void SearchBox_GotFocus(object sender, EventArgs e)
        {
            if (SearchBox.Font.Style == FontStyle.Italic)
            {
                // The font turns regular before Text is emptied, so the TextChanged this raises
                // runs a search on the empty text.
                SearchBox.Font = new Font(SearchBox.Font, FontStyle.Regular);
                SearchBox.ForeColor = Color.Black;
                SearchBox.Text = "";
            }
        }

        private void SearchBox_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(SearchBox.Text))
            {
                // Italic is set before the placeholder text, so the TextChanged that follows is
                // ignored and "Local Search" is never searched.
                SearchBox.Font = new Font(SearchBox.Font, FontStyle.Italic);
                SearchBox.ForeColor = Color.Gray;
                SearchBox.Text = "Local Search";
            }
        }

        private void PlayStationButton_Click(object sender, EventArgs e)
        {
            // Maps the menu's image box to a slidebar box index and then to a station index in
            // ActiveRlist.
            int Index = Slidebar.Get_StationI(Slidebar.Get_ImageBoxI(StationImageMenu.SourceControl));
            Choose_Station(Index, ActiveRlist.Station_List[Index].Name, false);
        }

        private void StationImageMenu_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // The active-station image is not a slidebar box and has no hover flag to clear.
            if (StationImageMenu.SourceControl == ActiveStationImage)
                return;
            Slidebar.is_Mouse_Over[Slidebar.Get_ImageBoxI(StationImageMenu.SourceControl)] = false;
            Slidebar.Update_Interface();
        }

        public Image Make_Station_Image(Size ImSize, string StatName)
        {
            Image I = new Bitmap(ImSize.Width, ImSize.Height);
            string Name = StatName;
            // The tint comes from the sum of the name's character codes. For "AB" the sum is 131,
            // giving red 131, green 262 % 256 = 6 and blue 524 % 256 = 12, all at alpha 96.
            int sum = 0;
            foreach (char c in Name)
                sum += c;
            SolidBrush b = new SolidBrush(Color.FromArgb(96, sum % 256, (sum * 2) % 256, (sum * 4) % 256));
            Font font = new Font("Verdana", 16);

            Graphics g = Graphics.FromImage(I);
            g.FillRectangle(b, new Rectangle(0, 0, ImSize.Width, ImSize.Height));

            SizeF size;
            do
            {
                // Tries 15, 14 and 13 pixels. If 13 is still too wide, one character is cut from
                // the end and the sizes restart at 15, until the text fits the width.
                if (font.Size == 13)
                {
                    Name = Name.Substring(0, Name.Length - 1);
                    font.Dispose();
                    font = new Font("Verdana", 16);
                }
                // The previous font is kept only so it can be disposed once its replacement
                // exists.
                Font BiggerFont = font;
                font = new Font("Verdana", font.Size - 1, FontStyle.Regular, GraphicsUnit.Pixel);
                BiggerFont.Dispose();
                size = g.MeasureString(Name, font);
            }
            while (size.Width > ImSize.Width);
            g.DrawString(Name, font, Brushes.Black,
                (ImSize.Width - size.Width) / 2, (ImSize.Height - size.Height) / 2);
            font.Dispose();
            b.Dispose();
            g.Dispose();
            return I;
        }

        private void ReportLinkButton_Click(object sender, EventArgs e)
        {
            PictureBox Box = (PictureBox)StationImageMenu.SourceControl;
            Station ReportedStation;
            // A menu opened from the active-station image reports ActiveStation; otherwise the
            // station is looked up through the slidebar box.
            if (Box == ActiveStationImage)
                ReportedStation = ActiveStation;
            else
                ReportedStation = ActiveRlist.Station_List[Slidebar.Get_StationI(Slidebar.Get_ImageBoxI(StationImageMenu.SourceControl))];
            new Thread(Send_Reported_Station).Start(ReportedStation);
        }
        private void Send_Reported_Station(object arg)
        {
            // is_Connected shows its own message and starts a connection, so an unconnected report
            // ends here.
            if (!is_Connected())
                return;
            Station ReportedStation = (Station)arg;
            try
            {
                if (ReportedStation != null && client != null && client.Client.Connected)
                    Send("[broken_link " + ReportedStation.Name + "," + ReportedStation.Stream + "]");
                MessageBox.Show(ReportedStation.Name + " link has been reported to V-Net! Thanks for letting us know!", "V-Radio", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
                MessageBox.Show("An unexpected problem has occured! Please try again!", "V-Radio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        public bool is_Connected()
        {
            if (!is_Connected_to_Callenix())
            {
                // Starts a new connection only when no connection thread is running.
                if (ConnectionThread == null || ConnectionThread.ThreadState != System.Threading.ThreadState.Running)
                    ConnectButton_Click(null, null);
                MessageBox.Show("Trying to connect to V-Net, Please try again in a few seconds!", "V-Radio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        public bool Send(string Data)
        {
            // Returns false without sending when not connected, and true once the bytes are handed
            // to the socket.
            if (!is_Connected())
                return false;
            client.Client.Send(encoder.GetBytes(Data));
            return true;
        }

        private void EditFavButton_Click(object sender, EventArgs e)
        {
            // The made-up left click passes OptionsButton_MouseClick's button check, so
            // SettingsForm is set before the lines below use it.
            OptionsButton_MouseClick(null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            SettingsForm.Tabs.SelectedTab = SettingsForm.Tabs.TabPages["StationsTab"];
            SettingsForm.RadioListBox.SelectedIndex = 0;
            // Fills the station list field with the favourite behind the box that opened the menu,
            // again adding curPosition to the box index.
            SettingsForm.ActiveStationList.Text = FavoriteMenu.Favorite.Station_List[FavoriteMenu.curPosition + FavoriteMenu.Get_FavBoxI(FavoriteBoxMenu.SourceControl)].Name;
            SettingsForm.WindowState = FormWindowState.Normal;
            SettingsForm.Focus();
        }
    }
}

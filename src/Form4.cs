/*
 * Lets the user post the active station to a Facebook feed. On load the form starts two
 * asynchronous requests: a download of the station picture, and a fetch of the user's friends. The
 * friend list is copied into the combo box only when that box is first clicked. Each friend also
 * goes into a chain of FacebookProfile objects. The post button builds one parameter set and sends
 * it to the feed chosen by the radio buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Net;
using System.IO;
using Facebook;
using System.Dynamic;

namespace V_Radio_II
{
    public partial class Form4
    {
        /// <summary>
        /// Set in Form4_Load from the main form's active station, so the posted picture URL names
        /// the same file that was downloaded for display.
        /// </summary>
        private string ActiveStationName = "";
        public Form4(FacebookClient fclient, Form1 mainform) 
        {
            InitializeComponent();
            fb = fclient;
            MainForm = mainform;
            this.Icon = MainForm.Icon;
        }

        /// <summary>
        /// Posts synchronously and then disposes the form, except when the friend's wall is chosen
        /// with no friend selected, which shows a message and leaves the form open.
        /// </summary>
        private void PostButton_Click(object sender, EventArgs e)
        {
            if (friendsWall.Checked == true && FriendList.Text == "")
            {
                MessageBox.Show("You must select a friend!", "V-Radio", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                IDictionary<string, Object> parameters = new Dictionary<string, Object>();

                parameters["message"] = Message.Text;
                parameters["caption"] = Caption.Text;
                parameters["description"] = Description.Text;
                parameters["name"] = AppName.Text;
                parameters["from"] = "ME";
                parameters["picture"] = "http://media.example/Stations/" + ActiveStationName + ".png";
                parameters["link"] = "http://www.facebook.com/StationFanPage";

                if (myWall.Checked == true)
                {
                    fb.Post("/me/feed", parameters);
                }
                else if (vradioPage.Checked == true)
                {
                    fb.Post("/StationFanPage/feed", parameters);
                }
                else
                {
                    // Advances the Profile field itself through the chain built in
                    // FriendList_Click until a name equals the selected text; with no match the
                    // walk ends at null and nothing is posted.
                    while (Profile != null)
                    {
                        if (Profile.Name == FriendList.Text)
                        {
                            fb.Post("http://graph.facebook.com/" + Profile.ID + "/feed", parameters);
                            break;
                        }
                        else
                            Profile = Profile.Next;
                    }
                }
            }

            base.Dispose();
        }

        private void Form4_Load(object sender, EventArgs e)
        {
            ActiveStationName = MainForm.ActiveStation.Name;

            WebClient client = new WebClient();
            client.DownloadDataCompleted += DlPic_DownloadDataCompleted;
            client.DownloadDataAsync(new Uri("http://media.example/Stations/" + ActiveStationName + ".png"));

            // Makes "my wall" the default target each time the form loads.
            myWall.Select();

            fb.GetCompleted += new EventHandler<FacebookApiEventArgs>(fb_GetCompleted);
            fb.GetAsync("/me/friends");
        }

        private dynamic myfriends;

        void DlPic_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // A failed download falls back to the first image in the main form's StationImages
                // list.
                StationImageBox.Image = MainForm.StationImages.Images[0];
            }
            else
                StationImageBox.Image = System.Drawing.Image.FromStream(
                    new MemoryStream(e.Result));
        }

        void fb_GetCompleted(object sender, FacebookApiEventArgs e)
        {
            // On error myfriends stays null, so FriendList_Click adds nothing and no friend can be
            // picked.
            if (e.Error == null)
                myfriends = e.GetResultData();
        }

        private void friendsWall_CheckedChanged(object sender, EventArgs e)
        {
            if (friendsWall.Checked == true)
                FriendList.Enabled = true;
            else
                FriendList.Enabled = false;
        }

        /// <summary>
        /// Fills only while the box is empty, so repeated clicks add no duplicates; each new
        /// profile receives the previous one, building a chain whose order differs from the sorted
        /// combo display.
        /// </summary>
        private void FriendList_Click(object sender, EventArgs e)
        {
            if (FriendList.Items.Count == 0 && myfriends != null)
            {
                foreach (var item in myfriends.data)
                {
                    Profile = new FacebookProfile(
                        Convert.ToString(item.name), Convert.ToInt64(item.id), Profile);
                    FriendList.Items.Add(item.name);
                }
            }
        }
    }
}

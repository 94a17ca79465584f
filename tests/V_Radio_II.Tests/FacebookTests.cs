/*
 * Tests the Facebook post form, Form4, reached three ways: through Form1's
 * DisplayAppropriateMessage with a successful login result, by building it directly on a
 * FacebookClient with an empty token, and through PostFBButton_Click when no station is set.
 * Open_Post_Form writes profile.txt and friends.txt into a folder, points FACEBOOK_STANDIN_DIR at
 * that folder, starts the web and the main form, sets Seine Pop as the active station and then
 * delivers the login result. A post is checked by reading posts.txt in the same folder, whose
 * first line is the target wall, followed by "message:" and "picture:" lines. The tests that use
 * Open_Post_Form clear the environment variable in their finally blocks, along with disposing the
 * post form and closing the main form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Facebook;
using Xunit;

namespace V_Radio_II.Tests
{
    /// <summary>
    /// Posting the station on Facebook: Form4 as DisplayAppropriateMessage opens it after a
    /// successful login, posting to the Facebook stand-in's folder.
    /// </summary>
    public class FacebookTests
    {
        /// <summary>A Seine Pop playing form and the post form its login opens, the stand-in on a temp folder.</summary>
        private static Form4 Open_Post_Form(out Form1 form, out string folder)
        {
            folder = Path.Combine(TestEnv.Work_Folder(), "fb");
            Directory.CreateDirectory(folder);
            // The first profile line is the listener name that the post form's title shows as
            // "Post on Facebook - Test Listener".
            File.WriteAllLines(Path.Combine(folder, "profile.txt"), new[] { "Test Listener", "42" });
            // Each friend line is id,name, so choosing "Bob Friend" must make the post go to
            // target "8".
            File.WriteAllLines(Path.Combine(folder, "friends.txt"), new[] { "7,Anna Friend", "8,Bob Friend" });
            // This is cleared again in each caller's finally block so that later tests do not
            // inherit this folder.
            Environment.SetEnvironmentVariable("FACEBOOK_STANDIN_DIR", folder);
            TestEnv.Start_Web();
            form = TestEnv.Start_Form();
            // The station name is what the posted message and the picture file name are checked
            // against later.
            form.Set_Active_Station(new Station("Seine Pop", "http://streams.stationdirectory.example/seinepop", ""), null);
            // The login result is delivered by invoking the handler by name through TestEnv.Call,
            // with IsSuccess set and a token; this is what opens the Form4.
            TestEnv.Call(form, "DisplayAppropriateMessage", new FacebookOAuthResult { IsSuccess = true, AccessToken = "token" });
            // Single() throws if the login opened no post form or more than one, so the test fails
            // at this point.
            return Application.OpenForms.OfType<Form4>().Single();
        }

        /// <summary>
        /// The wall is the field name of one of Form4's radio buttons: "myWall", "vradioPage" or
        /// "friendsWall".
        /// </summary>
        private static void Choose(Form4 post, string wall)
        {
            ((RadioButton)TestEnv.Field(post, wall)).Checked = true;
        }

        /// <summary>
        /// Each row pairs a wall with the first line expected in posts.txt: "me" for the listener's
        /// own wall, "StationFanPage" for the page, and friend id 8 for Bob Friend.
        /// </summary>
        [Theory]
        [InlineData("myWall", "me")]
        [InlineData("vradioPage", "StationFanPage")]
        [InlineData("friendsWall", "8")]
        public void A_Post_Through_Form4_Reaches_The_Chosen_Wall(string wall, string target)
        {
            string folder;
            Form1 form;
            Form4 post = Open_Post_Form(out form, out folder);
            try
            {
                Assert.Equal("Post on Facebook - Test Listener", post.Text);
                // The test waits until the station image box holds an image before choosing a wall
                // and posting.
                Assert.True(TestEnv.Pump_Until(() => ((PictureBox)TestEnv.Field(post, "StationImageBox")).Image != null));
                Choose(post, wall);
                if (wall == "friendsWall")
                {
                    // The friend list field "myfriends" is filled after the form opens, so the
                    // test waits for it before clicking the list and choosing Bob Friend by his
                    // display name.
                    Assert.True(TestEnv.Pump_Until(() => TestEnv.Field(post, "myfriends") != null));
                    TestEnv.Call(post, "FriendList_Click", post.FriendList, EventArgs.Empty);
                    post.FriendList.SelectedItem = "Bob Friend";
                }
                TestEnv.Call(post, "PostButton_Click", null, EventArgs.Empty);

                string[] lines = File.ReadAllLines(Path.Combine(folder, "posts.txt"));
                Assert.Equal(target, lines[0]);
                Assert.Contains("message: I am Listening to Seine Pop on V-Radio!", lines);
                // The picture URL keeps the station name's space, so "Seine Pop" gives
                // ".../Stations/Seine Pop.png".
                Assert.Contains("picture: http://media.example/Stations/Seine Pop.png", lines);
                // A successful post disposes the post form; the finally block still disposes it
                // for runs where an earlier assertion fails.
                Assert.True(post.IsDisposed);
            }
            finally
            {
                post.Dispose();
                TestEnv.Close_Form(form);
                Environment.SetEnvironmentVariable("FACEBOOK_STANDIN_DIR", null);
            }
        }

        [Fact]
        public void Post_On_Facebook_Without_A_Station_Opens_No_Post_Form()
        {
            TestEnv.Work_Folder();
            Form1 form = TestEnv.Start_Form();
            // The timer ticks every 100 ms and presses the accept button of every open
            // FacebookLoginDialog, so a login dialog opened by PostFBButton_Click is answered
            // while that call runs.
            Timer logIn = new Timer { Interval = 100 };
            logIn.Tick += delegate
            {
                // ToList copies the open forms first, because clicking can close a dialog, which
                // would change Application.OpenForms during the loop.
                foreach (FacebookLoginDialog dialog in Application.OpenForms.OfType<FacebookLoginDialog>().ToList())
                    dialog.AcceptButton.PerformClick();
            };
            try
            {
                logIn.Start();
                TestEnv.Call(form, "PostFBButton_Click", null, EventArgs.Empty);
                Assert.Empty(Application.OpenForms.OfType<Form4>());
            }
            finally
            {
                logIn.Dispose();
                // Any Form4 that did open is disposed, so a failing run leaves no post form behind
                // to break a later Single().
                foreach (Form4 post in Application.OpenForms.OfType<Form4>().ToList())
                    post.Dispose();
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void A_Failed_Friend_List_Leaves_The_List_Empty()
        {
            TestEnv.Work_Folder();
            TestEnv.Start_Web();
            Form1 form = TestEnv.Start_Form();
            form.Set_Active_Station(new Station("Seine Pop", "http://streams.stationdirectory.example/seinepop", ""), null);
            // A client with an empty token makes the friend request fail, which this test relies
            // on.
            FacebookClient refused = new FacebookClient("");
            Form4 post = new Form4(refused, form);
            try
            {
                post.Show();
                bool answered = false;
                // answered becomes true only when GetCompleted reaches this handler; the assertion
                // message names the case where it never does.
                refused.GetCompleted += delegate { answered = true; };
                Assert.True(TestEnv.Pump_Until(() => answered), "The failed request's error escaped Form4's GetCompleted handler.");
                TestEnv.Call(post, "FriendList_Click", post.FriendList, EventArgs.Empty);
                // After the failed request, clicking the list must leave it with no items.
                Assert.Empty(post.FriendList.Items);
            }
            finally
            {
                post.Dispose();
                TestEnv.Close_Form(form);
            }
        }

        [Fact]
        public void Friends_Wall_Without_A_Friend_Is_Refused()
        {
            string folder;
            Form1 form;
            Form4 post = Open_Post_Form(out form, out folder);
            try
            {
                // The OK answer closes the warning box, and Shown_Messages then reports its text.
                TestEnv.Answer_MessageBoxes(DialogResult.OK);
                Choose(post, "friendsWall");
                TestEnv.Call(post, "PostButton_Click", null, EventArgs.Empty);

                Assert.Equal(new[] { "You must select a friend!" }, TestEnv.Shown_Messages());
                // A refused post writes no posts.txt and leaves the post form open.
                Assert.False(File.Exists(Path.Combine(folder, "posts.txt")));
                Assert.False(post.IsDisposed);
            }
            finally
            {
                post.Dispose();
                TestEnv.Close_Form(form);
                Environment.SetEnvironmentVariable("FACEBOOK_STANDIN_DIR", null);
            }
        }
    }
}

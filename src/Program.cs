/*
 * Starts the Windows Forms application with Form1 and keeps the form's ListeningSong label filled
 * with what the selected station is playing. Init_New_Worker raises ClickID and starts a
 * BackgroundWorker that carries the new value. The worker polls every 15 seconds and picks a
 * fetcher by ActiveStation.Name. When the text comes back empty it asks the stream's status page
 * instead, then reports the text through ProgressChanged. ProgressChanged writes the text only
 * while the worker's id still equals ClickID, so an older worker cannot overwrite a newer station.
 * Every fetcher sends an HTTP 1.0 GET with a 2.5-second timeout, cuts the text out with
 * hand-written character scans, and catches all exceptions, returning an empty string on failure.
 */
namespace V_Radio_II
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Run blocks until Form1 closes and pumps the message loop through which
            // BackgroundWorker progress events reach the form.
            Application.Run(new Form1());
        }
    }

    /// <summary>
    /// Owns the polling for one form: the form's NowPlaying flag and ActiveStation decide what is
    /// fetched, and ListeningSong receives the result. No reference to a worker is kept and
    /// cancellation is not enabled, so a superseded worker only ends by noticing that ClickID has
    /// moved on.
    /// </summary>
    public class NowPlaying
    {
        /// <summary>
        /// Generation number of the latest worker, starting at 0 and raised by one per
        /// Init_New_Worker call. A worker compares its own number with this before reporting and
        /// stops once they differ; ProgressChanged compares again before touching the label.
        /// </summary>
        private int ClickID;
        /// <summary>
        /// Guards the increment of ClickID in Init_New_Worker against the read in Work, which runs
        /// on a thread-pool thread. Each WaitOne is paired with a ReleaseMutex on the same thread,
        /// as a Mutex requires, including on the early return in Work.
        /// </summary>
        private System.Threading.Mutex Mtx;
        private Form1 MainForm;
        /// <summary>
        /// Result of one fetch; Work reads NowPlaying, where an empty string means nothing was
        /// found and triggers the status-page fallback.
        /// </summary>
        private struct RetrievalStatus
        {
            public bool Success;
            public string NowPlaying;
        }

        /// <summary>
        /// Takes the form whose NowPlaying, ActiveStation and ListeningSong members the workers
        /// read and write; no worker runs until Init_New_Worker is called.
        /// </summary>
        public NowPlaying(Form1 mform)
        {
            MainForm = mform;
            ClickID = 0;
            Mtx = new System.Threading.Mutex();
        }

        /// <summary>
        /// Call this on each station change. Earlier workers keep running until their next check
        /// finds the newer ClickID; for example, after three calls ClickID is 3, and the worker
        /// started with 2 returns at its next playing-state check instead of reporting.
        /// </summary>
        public void Init_New_Worker()
        {
            Mtx.WaitOne();
            System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
            bw.WorkerReportsProgress = true;
            bw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Work);
            bw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ProgressChanged);
            // Clearing the label here hides the previous station's text until the new worker's
            // first report, which comes only after its first fetch completes.
            MainForm.ListeningSong.Text = "";
            // The assignment expression stores the new count and passes the same value as the
            // worker's argument, which becomes ThreadID in Work.
            bw.RunWorkerAsync(ClickID = ClickID + 1);
            Mtx.ReleaseMutex();
        }

        private void Work(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Id of this worker, compared against ClickID to find out whether a newer worker has
            // replaced it.
            int ThreadID = (int)e.Argument;
            while (true)
            {
                // Checked on each pass, so toggling the form's flag takes effect within one
                // 15-second sleep. When it is false the worker reports progress 0, which blanks
                // the label, and keeps looping.
                if (MainForm.NowPlaying)
                {
                    RetrievalStatus Status = new RetrievalStatus();
                    // Dispatch is by exact display name; a renamed station falls to the default
                    // branch and its NowOnAir.xml request.
                    switch (MainForm.ActiveStation.Name)
                    {
                        case "Kiss 92.9":
                            {
                                Status = Get_Kiss929_Info();
                                break;
                            }
                        case "Yes! 91.2":
                            {
                                Status = Get_SongOnYes_Info();
                                break;
                            }
                        case "Sok 104.8":
                            {
                                Status = Get_SongDataHtml_Info();
                                break;
                            }
                        case "Music 89.2":
                            {
                                Status = Get_LastSong_Info();
                                break;
                            }
                        case "Rock 105.5":
                            {
                                Status = Get_JazPhp_Info();
                                break;
                            }
                        case "Hot 104.6":
                            {
                                Status = Get_Hot1046_Info();
                                break;
                            }
                        case "Ola 91.4":
                            {
                                Status = Get_OnAirAsp_Info();
                                break;
                            }
                        case "Fun 101.9":
                            {
                                Status = Get_FunRadio_Info();
                                break;
                            }
                        // Stations without their own fetcher are asked for NowOnAir.xml under
                        // their Website address.
                        default:
                            {
                                Status = Get_NowOnAirXml_Info(MainForm.ActiveStation.Website);
                                break;
                            }
                    }
                    // Covers both a failed fetch and a successful one that found nothing, such as
                    // NowOnAir.xml with blank fields; the Stream address is then asked for a
                    // status page. If that also yields nothing, the empty text is still reported
                    // and clears the label.
                    if (Status.NowPlaying == "")
                    {
                        Status = Get_Shoutcast_Info(MainForm.ActiveStation.Stream);
                    }

                    // The staleness check runs after the fetch, so a superseded worker may still
                    // spend one fetch before it returns; returning ends DoWork and with it the
                    // worker.
                    Mtx.WaitOne();
                    if (ThreadID != ClickID)
                    {
                        Mtx.ReleaseMutex();
                        return;
                    }
                    // The id travels with the report because ClickID can change again between this
                    // point and the moment ProgressChanged runs on the form's thread.
                    Mtx.ReleaseMutex();
                    ((System.ComponentModel.BackgroundWorker)sender).ReportProgress(1, new object[] { ThreadID, Status.NowPlaying });
                }
                else
                {
                    ((System.ComponentModel.BackgroundWorker)sender).ReportProgress(0, null);
                }
                // Applies to both branches, so each worker starts at most one fetch cycle per 15
                // seconds plus the time the fetch itself takes.
                System.Threading.Thread.Sleep(15000);
            }
        }

        /// <summary>
        /// Reads only the first line of the response and takes the text between the first
        /// "&lt;b&gt;" after "Current Song:" and the next "&lt;/b&gt;". For a line containing
        /// "Current Song:&lt;/td&gt;&lt;td&gt;&lt;b&gt;Artist - Title&lt;/b&gt;" the result is
        /// "Artist - Title". If "Current Song:" or the following "&lt;b&gt;" is missing, the result
        /// stays empty.
        /// </summary>
        private RetrievalStatus Get_Shoutcast_Info(string Url)
        {
            RetrievalStatus Status = new RetrievalStatus();
            Status.Success = false;
            Status.NowPlaying = "";
            try
            {
                // The Url is the station's Stream address passed in by Work.
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url);
                req.Method = "GET";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ProtocolVersion = System.Net.HttpVersion.Version10;
                req.KeepAlive = true;
                req.UnsafeAuthenticatedConnectionSharing = true;
                req.UserAgent = "Mozilla/5.0";
                req.Timeout = 2500;
                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                System.IO.StreamReader sr1 = new System.IO.StreamReader(res.GetResponseStream());
                string strSource;
                // An empty body makes ReadLine return null; the NullReferenceException from the
                // scan below is caught and the result stays empty. The finally closes the response
                // even when reading throws.
                try { strSource = sr1.ReadLine(); }
                finally { res.Close(); }
                req = null;
                res = null;
                // Filter Results
                for (int i = 0; i < strSource.Length; ++i)
                {
                    // The i + 13 bound keeps Substring inside the string; testing the first
                    // character first avoids the Substring call at most positions.
                    if (strSource[i] == 'C' && i + 13 < strSource.Length && strSource.Substring(i, 13) == "Current Song:")
                    {
                        i += 13;
                        // After i += 13 lands just past the colon, the pre-increment starts the
                        // "<b>" search at the second character after it; the + 2 bound keeps the
                        // three-character Substring in range.
                        while (++i + 2 < strSource.Length)
                        {
                            if (strSource.Substring(i, 3) == "<b>")
                            {
                                // Puts i on the '>' of "<b>" so the inner loop's pre-increment
                                // lands on the song's first character. If no "</b>" follows, the
                                // song runs to three characters before the line end.
                                i += 2;
                                string Song = "";
                                while (++i + 3 < strSource.Length)
                                {
                                    if (strSource.Substring(i, 4) == "</b>") break;
                                    Song += strSource[i];
                                }
                                Status.Success = true;
                                Status.NowPlaying = Song;
                                return Status;
                            }
                        }
                    }
                }
            }
            catch { }
            return Status;
        }

        /// <summary>
        /// Scans the whole XML text for `Song title="` and `Artist name="` and takes each value up
        /// to the next `"&gt;`, so that attribute must be the last in its tag. Later matches
        /// overwrite earlier ones. For `&lt;Artist name="A"&gt;&lt;Song title="S"&gt;` the result
        /// is "A - S".
        /// </summary>
        private RetrievalStatus Get_NowOnAirXml_Info(string Website)
        {
            RetrievalStatus Status = new RetrievalStatus();
            Status.Success = false;
            Status.NowPlaying = "";
            try
            {
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Website + "/NowOnAir.xml");
                req.Method = "GET";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ProtocolVersion = System.Net.HttpVersion.Version10;
                req.KeepAlive = true;
                req.UnsafeAuthenticatedConnectionSharing = true;
                req.Timeout = 2500;
                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                System.IO.StreamReader sr = new System.IO.StreamReader(res.GetResponseStream());
                string strSource;
                try { strSource = sr.ReadToEnd(); }
                finally { res.Close(); }
                req = null;
                res = null;
                // Filter Results
                string strSong = "";
                string strArtist = "";
                for (int i = 0; i < strSource.Length; ++i)
                {
                    // The i + 12 bound guards Substring; checking 'S' first avoids building a
                    // substring at every position.
                    if (strSource[i] == 'S' && i + 12 < strSource.Length && strSource.Substring(i, 12) == "Song title=\"")
                    {
                        strSong = "";
                        // Moves i onto the opening quote, so the pre-increment below starts at the
                        // value's first character.
                        i += 11;
                        while (++i + 1 < strSource.Length)
                        {
                            if (strSource.Substring(i, 2) == "\">")
                            {
                                i += 2;
                                break;
                            }
                            strSong += strSource[i];
                        }
                    }
                    else if (strSource[i] == 'A' && i + 13 < strSource.Length && strSource.Substring(i, 13) == "Artist name=\"")
                    {
                        strArtist = "";
                        // Same layout as the title branch with the 13-character Artist marker; i
                        // lands on its opening quote.
                        i += 12;
                        while (++i + 1 < strSource.Length)
                        {
                            if (strSource.Substring(i, 2) == "\">")
                            {
                                i += 2;
                                break;
                            }
                            strArtist += strSource[i];
                        }
                    }
                }
                // Success is set even when neither attribute was found; the check below keeps
                // NowPlaying empty in that case so Work falls back to the status page.
                Status.Success = true;
                // Empty only when both parts are blank; with just one found the text has an empty
                // side, for example " - S".
                if (!String.IsNullOrWhiteSpace(strSong + strArtist))
                {
                    Status.NowPlaying = strArtist + " - " + strSong;
                }
            }
            catch { }
            return Status;
        }

        /// <summary>
        /// Returns the text between the page's first '&gt;' and the next '&lt;'. For
        /// "&lt;p&gt;Song&lt;/p&gt;" the first loop leaves i at 3, j stops on the '&lt;' at 7, and
        /// the result is "Song".
        /// </summary>
        private RetrievalStatus Get_SongDataHtml_Info()
        {
            RetrievalStatus Status = new RetrievalStatus();
            Status.Success = false;
            Status.NowPlaying = "";
            try
            {
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.sokfm.gr/radio/songdata.html");
                req.Method = "GET";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ProtocolVersion = System.Net.HttpVersion.Version10;
                req.KeepAlive = true;
                req.UnsafeAuthenticatedConnectionSharing = true;
                req.Timeout = 2500;
                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                System.IO.StreamReader sr = new System.IO.StreamReader(res.GetResponseStream());
                string strSource;
                try { strSource = sr.ReadToEnd(); }
                finally { res.Close(); }
                req = null;
                res = null;
                // Filter Results
                int i = 0, j;
                while (i < strSource.Length && strSource[i++] != '>') ;
                // j starts one before i because the loop pre-increments; if no '<' follows, the
                // index reaches the end, the access throws and the catch leaves the result empty.
                j = i - 1;
                while (j < strSource.Length && strSource[++j] != '<') ;
                strSource = strSource.Substring(i, j - i);
                Status.Success = true;
                Status.NowPlaying = strSource;
            }
            catch { }
            return Status;
        }

        /// <summary>
        /// Skips past four '&gt;' characters and returns the text up to the next '&lt;'. For
        /// "&lt;a&gt;&lt;b&gt;&lt;c&gt;&lt;d&gt;Song&lt;/d&gt;" i ends at 12 and the result is
        /// "Song".
        /// </summary>
        private RetrievalStatus Get_LastSong_Info()
        {
            RetrievalStatus Status = new RetrievalStatus();
            Status.Success = false;
            Status.NowPlaying = "";
            try
            {
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.music892.gr/getlastsong");
                req.Method = "GET";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ProtocolVersion = System.Net.HttpVersion.Version10;
                req.KeepAlive = true;
                req.UnsafeAuthenticatedConnectionSharing = true;
                req.Timeout = 2500;
                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                System.IO.StreamReader sr = new System.IO.StreamReader(res.GetResponseStream());
                string strSource;
                try { strSource = sr.ReadToEnd(); }
                finally { res.Close(); }
                req = null;
                res = null;
                // Filter Results
                int i = 0, j = 0, k;
                // Each pass advances i just past one more '>'; with fewer than four, i stops at
                // the end, the scan below runs off it and throws, and the result stays empty.
                while (j < 4)
                {
                    while (i < strSource.Length   && strSource[i++] != '>') ;
                    ++j;
                }
                k = i - 1;
                while (k < strSource.Length && strSource[++k] != '<');
                strSource = strSource.Substring(i, k - i);
                Status.Success = true;
                Status.NowPlaying = strSource;
            }
            catch { }
            return Status;
        }

        /// <summary>
        /// Takes the text after the tenth '&gt;' as the song and the text after three more '&gt;'
        /// as the artist, joined in song-then-artist order, unlike the fetchers that put the artist
        /// first.
        /// </summary>
        private RetrievalStatus Get_SongOnYes_Info()
        {
            RetrievalStatus Status = new RetrievalStatus();
            Status.Success = false;
            Status.NowPlaying = "";
            try
            {
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.yesradio.gr/onair/SongOnYes.txt");
                req.Method = "GET";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ProtocolVersion = System.Net.HttpVersion.Version10;
                req.KeepAlive = true;
                req.UnsafeAuthenticatedConnectionSharing = true;
                req.Timeout = 2500;
                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                System.IO.StreamReader sr = new System.IO.StreamReader(res.GetResponseStream());
                string strSource;
                try { strSource = sr.ReadToEnd(); }
                finally { res.Close(); }
                req = null;
                res = null;
                // Filter Results
                int i = 0, j = 0, k;
                string strSong, strArtist;
                while (j < 10)
                {
                    while (i < strSource.Length && strSource[i++] != '>') ;
                    ++j;
                }
                k = i - 1;
                while (k < strSource.Length && strSource[++k] != '<');
                strSong = strSource.Substring(i, k - i);
                // The count continues from the song's first character, because i was not moved to
                // k; the third '>' after it marks where the artist starts.
                j = 0;
                while (j < 3)
                {
                    while (i < strSource.Length && strSource[i++] != '>') ;
                    ++j;
                }
                k = i - 1;
                while (k < strSource.Length && strSource[++k] != '<');
                strArtist = strSource.Substring(i, k - i);
                Status.Success = true;
                Status.NowPlaying = strSong + " - " + strArtist;
            }
            catch { }
            return Status;
        }

        /// <summary>
        /// The response is split by '|': the fourth field is the song and the fifth the artist,
        /// returned as "artist - song". For "0|1|2|Title|Artist|" the result is "Artist - Title".
        /// </summary>
        private RetrievalStatus Get_JazPhp_Info()
        {
            RetrievalStatus Status = new RetrievalStatus();
            Status.Success = false;
            Status.NowPlaying = "";
            try
            {
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://1055rock.gr/player/jaz.php");
                req.Method = "GET";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ProtocolVersion = System.Net.HttpVersion.Version10;
                req.KeepAlive = true;
                req.UnsafeAuthenticatedConnectionSharing = true;
                req.Timeout = 2500;
                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                System.IO.StreamReader sr = new System.IO.StreamReader(res.GetResponseStream());
                string strSource;
                try { strSource = sr.ReadToEnd(); }
                finally { res.Close(); }
                req = null;
                res = null;
                // Filter Results
                int i = 0, j = 0, k;
                string strSong, strArtist;
                while (j < 3)
                {
                    while (i < strSource.Length && strSource[i++] != '|') ;
                    ++j;
                }
                k = i - 1;
                while (k < strSource.Length && strSource[++k] != '|') ;
                strSong = strSource.Substring(i, k - i);
                // i jumps past the bar that ended the song while k keeps its place, so the next
                // scan continues to the following bar. A fifth field without a closing '|' makes
                // the scan run off the end and the result stay empty.
                i = k + 1;
                while (k < strSource.Length && strSource[++k] != '|') ;
                strArtist = strSource.Substring(i, k - i);
                Status.Success = true;
                Status.NowPlaying = strArtist + " - " + strSong;
            }
            catch { }
            return Status;
        }

        /// <summary>
        /// Finds the first "pubtime" in the page, skips three '&gt;' from there and returns the
        /// text up to the next '&lt;'. If the marker is absent, Success stays false and the text
        /// empty.
        /// </summary>
        private RetrievalStatus Get_Kiss929_Info()
        {
            RetrievalStatus Status = new RetrievalStatus();
            Status.Success = false;
            Status.NowPlaying = "";
            try
            {
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.kiss.gr/default.asp?catid=10393");
                req.Method = "GET";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ProtocolVersion = System.Net.HttpVersion.Version10;
                req.KeepAlive = true;
                req.UnsafeAuthenticatedConnectionSharing = true;
                req.Timeout = 2500;
                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                System.IO.StreamReader sr = new System.IO.StreamReader(res.GetResponseStream());
                string strSource;
                try { strSource = sr.ReadToEnd(); }
                finally { res.Close(); }
                req = null;
                res = null;
                // Filter Results
                int i = 0, j;
                // The pre-increment starts the search at index 1. Substring(i, 7) has no bounds
                // check, so a 'p' within the last six characters before any match throws, which
                // the catch turns into the same empty result as no match.
                while (++i < strSource.Length)
                {
                    if ( strSource[i] == 'p' && strSource.Substring(i, 7) == "pubtime" )
                    {
                        // Find ">" * 3
                        j = 0;
                        while (i < strSource.Length && strSource[i++] != '>') ;
                        while (i < strSource.Length && strSource[i++] != '>') ;
                        while (i < strSource.Length && strSource[i++] != '>') ;
                        // Get time
                        for (j = i - 1; ++j < strSource.Length && strSource[j] != '<'; ) ;
                        // j is the first '<' after the third '>', or the string end; the text
                        // between is taken as-is with no trimming.
                        Status.NowPlaying = strSource.Substring(i, j - i);
                        Status.Success = true;
                        break;
                    }
                }
            }
            catch { }
            return Status;
        }

        /// <summary>
        /// Finds "pubtitlenow", takes the text after the second '&gt;' as the song, then the text
        /// after five more '&gt;' as the artist, and returns "artist - song".
        /// </summary>
        private RetrievalStatus Get_Hot1046_Info()
        {
            RetrievalStatus Status = new RetrievalStatus();
            Status.Success = false;
            Status.NowPlaying = "";
            try
            {
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.hotfm1046.gr/");
                req.Method = "GET";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ProtocolVersion = System.Net.HttpVersion.Version10;
                req.KeepAlive = true;
                req.UnsafeAuthenticatedConnectionSharing = true;
                req.Timeout = 2500;
                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                System.IO.StreamReader sr = new System.IO.StreamReader(res.GetResponseStream());
                string strSource;
                try { strSource = sr.ReadToEnd(); }
                finally { res.Close(); }
                req = null;
                res = null;
                // Filter Results
                int i = 0, j;
                while (++i < strSource.Length)
                {
                    if (strSource[i] == 'p' && strSource.Substring(i, 11) == "pubtitlenow")
                    {
                        // Find ">" * 2
                        j = 0;
                        while (i < strSource.Length && strSource[i++] != '>') ;
                        while (i < strSource.Length && strSource[i++] != '>') ;
                        // Get song
                        for (j = i - 1; ++j < strSource.Length && strSource[j] != '<'; ) ;
                        string strSong = strSource.Substring(i, j - i);
                        // Continues from the '<' that ended the song, so the five '>' are counted
                        // past it.
                        i = j;
                        // Find ">" * 5
                        while (i < strSource.Length && strSource[i++] != '>') ;
                        while (i < strSource.Length && strSource[i++] != '>') ;
                        while (i < strSource.Length && strSource[i++] != '>') ;
                        while (i < strSource.Length && strSource[i++] != '>') ;
                        while (i < strSource.Length && strSource[i++] != '>') ;
                        // Get artist
                        for (j = i - 1; ++j < strSource.Length && strSource[j] != '<'; ) ;
                        string strArtist = strSource.Substring(i, j - i);
                        Status.Success = true;
                        Status.NowPlaying = strArtist + " - " + strSong;
                        break;
                    }
                }
            }
            catch { }
            return Status;
        }

        /// <summary>
        /// Reads a line-oriented body: skips past two ':' characters and the rest of that line,
        /// then takes the next two lines and joins them with " - ". For
        /// "a:b:c\r\nArtist\r\nSong\r\n" the result is "Artist - Song".
        /// </summary>
        private RetrievalStatus Get_OnAirAsp_Info()
        {
            RetrievalStatus Status = new RetrievalStatus();
            Status.Success = false;
            Status.NowPlaying = "";
            try
            {
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.olafm.gr/i_on_air.asp");
                req.Method = "GET";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ProtocolVersion = System.Net.HttpVersion.Version10;
                req.KeepAlive = true;
                req.UnsafeAuthenticatedConnectionSharing = true;
                req.Timeout = 2500;
                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                System.IO.StreamReader sr = new System.IO.StreamReader(res.GetResponseStream());
                string strSource;
                try { strSource = sr.ReadToEnd(); }
                finally { res.Close(); }
                req = null;
                res = null;
                // Filter Results
                string strNowPlaying = "";
                int i = 0, j = 0, start = -1;
                while (j < 2)
                {
                    while (i < strSource.Length && strSource[i++] != ':') ;
                    ++j;
                }
                while (i < strSource.Length && strSource[i++] != '\n') ;
                start = i;
                while (i < strSource.Length && strSource[i++] != '\n') ;
                // The - 2 drops the '\n' and the character before it, which fits CRLF lines; a
                // line ending in a bare '\n' loses its last visible character instead. If the body
                // ends early the length goes negative, and the thrown exception leaves the result
                // empty.
                strNowPlaying = strSource.Substring(start, i - start - 2);
                start = i;
                while (i < strSource.Length && strSource[i++] != '\n') ;
                strNowPlaying += " - " + strSource.Substring(start, i - start - 2);
                Status.NowPlaying = strNowPlaying;
                Status.Success = true;
            }
            catch { }
            return Status;
        }

        /// <summary>
        /// The query string carries the current UTC time, so the request URL differs from one poll
        /// to the next. The body is scanned for the first "artist", whose value starts nine
        /// characters later, after `artist":"`, and then for the next "title", whose value starts
        /// eight characters later; for `"artist":"A","title":"S"` the result is "A - S".
        /// </summary>
        private RetrievalStatus Get_FunRadio_Info()
        {
            RetrievalStatus Status = new RetrievalStatus();
            Status.Success = false;
            Status.NowPlaying = "";
            try
            {
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://radio.funradio.fr/player.js?dlTime=" + DateTime.UtcNow);
                req.Method = "GET";
                req.ContentType = "application/x-www-form-urlencoded";
                req.ProtocolVersion = System.Net.HttpVersion.Version10;
                req.KeepAlive = true;
                req.UnsafeAuthenticatedConnectionSharing = true;
                req.Timeout = 2500;
                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                System.IO.StreamReader sr = new System.IO.StreamReader(res.GetResponseStream());
                string strSource;
                try { strSource = sr.ReadToEnd(); }
                finally { res.Close(); }
                req = null;
                res = null;
                // Filter Results
                int i = 0, j;
                while (++i < strSource.Length)
                {
                    // The fixed offsets hold only when there are no spaces around the colon; any
                    // other layout shifts the captured text.
                    if (strSource[i] == 'a' && i + 6 < strSource.Length && strSource.Substring(i, 6) == "artist")
                    {
                        i += 9;
                        j = i - 1;
                        while (++j < strSource.Length && strSource[j] != '"');
                        string strArtist = strSource.Substring(i, j - i);
                        i = j;
                        while (++i + 5 < strSource.Length && strSource.Substring(i, 5) != "title");
                        i += 8;
                        j = i - 1;
                        while (++j < strSource.Length && strSource[j] != '"') ;
                        string strSong = strSource.Substring(i, j - i);
                        Status.NowPlaying = strArtist + " - " + strSong;
                        Status.Success = true;
                        break;
                    }
                }
            }
            catch { }
            return Status;
        }

        /// <summary>
        /// Runs on the form's thread when the worker was started from it. Progress 1 carries the
        /// worker id and the text; progress 0 carries nothing.
        /// </summary>
        private void ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 1)
            {
                // A worker of a station that is no longer playing shows nothing
                if ((int)((object[])e.UserState)[0] == ClickID)
                    MainForm.ListeningSong.Text = (string)((object[])e.UserState)[1];
            }
            else
            {
                // A progress-0 report carries no id, so it clears the label whichever worker sent
                // it.
                MainForm.ListeningSong.Text = "";
            }
        }
    }
}

/*
 * Describes one radio station by name, stream address, website and listening statistics, plus a
 * linked-list variant that also records the radiolist it came from. Load_Statistics fills
 * PlayTime, Hits and Rating from a text file under "Stations/Statistics" named after the station.
 * Visit_Website opens the website only when it forms an http or https address, and otherwise shows
 * a message box. TempStation chains instances through Next.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace V_Radio_II
{
    public class Station
    {
        public string Name;
        public string Stream;
        public string Website;
        public string OriginalName;
        public string List;
        public int PlayTime;
        public int Hits;
        public int Rating;

        public Station()
        {
        }
        public Station(string name, string stream, string www = "", int ptime = 0, int hits = 0, int rating = 0, string orname = "")
        {
            Name = name;
            Stream = stream;
            Website = www;
            PlayTime = ptime;
            Hits = hits;
            Rating = rating;
            OriginalName = orname;
        }
        /// <summary>
        /// Copies every field except List.
        /// </summary>
        public Station(Station Stat)
        {
            Name = Stat.Name;
            Stream = Stat.Stream;
            Website = Stat.Website;
            PlayTime = Stat.PlayTime;
            Hits = Stat.Hits;
            Rating = Stat.Rating;
            OriginalName = Stat.OriginalName;
        }

		/// <summary>
		/// Each line is split into space-ended tags; after "[playtime]", "[hits]" or "[rating]" the
		/// characters up to the next comma are appended to that value. "[playtime] 120,[hits] 5"
		/// gives "120" and "5". A tag appearing more than once has its digits concatenated into one
		/// number.
		/// </summary>
		public void Load_Statistics()
		{
			if (File.Exists("Stations/Statistics/" + Name + ".txt"))
			{
				TextReader TR = new StreamReader("Stations/Statistics/" + Name + ".txt");
				String line = "";
				String timeSt = "";
				String hitSt = "";
				String rateSt = "";
				while ((line = TR.ReadLine()) != null)
				{
					string tag = "";
					int counter = 0;
					// Lines shorter than two characters are never scanned.
					while (counter + 1 < line.Length)
					{
						while (counter < line.Length && line[counter] != ' ')
						{
							tag += line[counter++];
						}
						if (tag == "[playtime]")
						{
							while (++counter < line.Length && line[counter] != ',')
							{
								timeSt += line[counter];
							}
						}
						if (tag == "[hits]")
						{
							while (++counter < line.Length && line[counter] != ',')
							{
								hitSt += line[counter];
							}
						}
						if (tag == "[rating]")
						{
							while (++counter < line.Length && line[counter] != ',')
							{
								rateSt += line[counter];
							}
						}
						counter++;
						tag = "";
					}
				}
				// Values with no tag in the file keep their current numbers; Convert.ToInt32
				// throws a FormatException when the collected text is not an integer.
				if (timeSt != "")
				{
					PlayTime = Convert.ToInt32(timeSt);
				}
				if (hitSt != "")
				{
					Hits = Convert.ToInt32(hitSt);
				}
				if (rateSt != "")
				{
					Rating = Convert.ToInt32(rateSt);
				}
				TR.Close();
			}
		}
		
		public void Visit_Website()
		{
			if (string.IsNullOrWhiteSpace(Website))
			{
				MessageBox.Show(Name + " doesn't have a Website!","V-Radio",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}
			Uri uri;
			// The trimmed address must become an http or https URI, or the same message is shown
			// as for no website.
			if (!TryGetWebUri(Website.Trim(), out uri))
			{
				MessageBox.Show(Name + " doesn't have a Website!","V-Radio",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}
			Process.Start(uri.AbsoluteUri);
		}

		private static bool TryGetWebUri(string address, out Uri uri)
		{
			if (!Uri.TryCreate(address, UriKind.Absolute, out uri) && !Uri.TryCreate("http://" + address, UriKind.Absolute, out uri))
			{
				return false;
			}
			return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
		}
    }
    /// <summary>
    /// A Station with a Next link and the name of its radiolist; its statistics fields keep their
    /// defaults.
    /// </summary>
    public class TempStation : Station
    {
        public string RadiolistName;
        public TempStation Next;
        public TempStation(string name, string stream, string www = "", TempStation next = null, string Radiolistname = "")
        {
            Name = name;
            Stream = stream;
            Website = www;
            Next = next;
            RadiolistName = Radiolistname;
        }
    }
}

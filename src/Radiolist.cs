/*
 * Holds a fixed-capacity array of stations filled from the front, loads it from a text list file
 * and writes it back in the same layout. Load_Stations reads the lines between a "[stations]"
 * marker and "[end]", splits each into name, stream and website at commas, then starts a
 * background thread that reads each loaded station's statistics. Save writes the first
 * StationsCount entries between the same markers. StationsCount counts the filled leading slots,
 * and Locate_Station treats the first null slot as the end of the list.
 */
using System;
using System.Threading;
using System.IO;

namespace V_Radio_II
{
    // Radiolist = Collection of Stations
    public class Radiolist
    {
        public Station[] Station_List;
        public int StationsCount;
        public double Rating;
        public string Name;
        public string Author;
        public bool is_Downloading;
        public int Remaining_Images;

        /// <param name="N">Maximum count of stations</param>
        public Radiolist(string name, string author = "", int N = 50)
        {
            // Capacity N is fixed here; Load_Stations stops adding stations once all N slots are
            // filled.
            Station_List = new Station[N];
            StationsCount = 0;
            Name = name;		
            Rating = 0.0f;
            Author = author;
            is_Downloading = false;
        }

        /// <summary>
        /// Slots are copied as references, so both lists share the same Station objects and a
        /// change to one station shows in both.
        /// </summary>
        public Radiolist(Radiolist Rlist)
        {
            Name = Rlist.Name;
            Author = Rlist.Author;
            Rating = Rlist.Rating;
            Station_List = new Station[Rlist.Station_List.Length];
            for (int i = 0; i < Station_List.Length; i++) {
                Station_List[i] = Rlist.Station_List[i];
            }
            StationsCount = Rlist.StationsCount;
        }
		
        public void Load_Stations(string RlistPath = "Stations/ActiveStations.rls")
        {
			if (File.Exists(RlistPath))
			{
				// Clearing every slot matters because Locate_Station stops at the first null, so
				// leftovers from an earlier load must not remain after the new entries.
				for (int i = 0; i < Station_List.Length; i++)
				{
					Station_List[i] = null;
				}
				StationsCount = 0;
				
				TextReader TR = new StreamReader(RlistPath);
				String line;
				
				while ((line = TR.ReadLine()) != null)
				{
					if (line == "[stations]")
					{
						// Reads up to "[end]" or end of file, so a missing "[end]" consumes the
						// rest of the file, and a second "[stations]" section appends after the
						// first.
						while ((line = TR.ReadLine()) != "[end]" && line != null)
						{
							if (string.IsNullOrWhiteSpace(line) == false)
							{
								string name = "";
								string stream = "";
								string website = "";
								
								int counter = 0;
								while (counter < line.Length && line[counter] != ',')
								{
									name += line[counter++];
								}
								counter++;
								while (counter < line.Length && line[counter] != ',')
								{
									if (line[counter] != ' ')
									{
										stream += line[counter];
									}
									counter++;
								}
								while (counter < line.Length)
								{
									if (line[counter] != ',' && line[counter] != ' ')
									{
										website += line[counter];
									}
									counter++;
								}
								// This break leaves only the section loop, so a full list ignores
								// the remaining lines of this section and of any later section.
								if (StationsCount == Station_List.Length)
								{
									break;
								}
								// Lines lacking a name or a stream are skipped and take no slot.
								if (!string.IsNullOrWhiteSpace(name) && !string.IsNullOrWhiteSpace(stream))
								{
									Station_List[StationsCount++] = new Station(name, stream, website, 0, 0, 0, "");
								}
							}
						}
					}
				}
				
				TR.Close();
                // Statistics load on a separate thread, so this method returns before PlayTime,
                // Hits and Rating are filled in.
                new Thread(new ThreadStart(Load_Statistics)).Start();
            }
        }
		
		public void Load_Statistics()
		{
            for (int i = 0; i < StationsCount; i++)
            {
                Station S = Station_List[i];
                if(S != null)
				    S.Load_Statistics();
            }
		}
        /// <summary>
        /// Returns the index of the first exact name match, or -1 when no match appears before the
        /// first empty slot.
        /// </summary>
        public int Locate_Station(string name)
        {
            if (Station_List == null) return -1;
            for (int i = 0; i < Station_List.Length; i++)
            {
                if (Station_List[i] == null)
                {
                    return -1;
                }
                else if (Station_List[i].Name == name)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Saves Radiolist to Path
        /// </summary>
        public void Save(string Path = "Stations/Radiolists/")
        {
            // Without a name there is no file name, so nothing is written.
            if (string.IsNullOrWhiteSpace(Name))
            {
                return;
            }
			
			// One line per station plus the opening and closing markers.
			string[] str = new string[StationsCount + 2];
			str[0] = "[stations]";
			for (int i = 0; i < StationsCount; i++)
			{
				str[i+1] = Station_List[i].Name + "," + Station_List[i].Stream + "," + Station_List[i].Website;
			}
			str[StationsCount+1] = "[end]";
			
			if (!Directory.Exists(Path))
            {
                Directory.CreateDirectory(Path);
            }
			
			// Path is joined directly to the name, so it must end with a separator, as the default
			// does.
			File.WriteAllLines(Path + Name + ".rls", str);
        }

    }
}

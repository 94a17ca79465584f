/*
 * Stores a name and numeric ID as one node of a singly linked chain of profiles.
 */
using System.Windows.Forms;
using Facebook;
using System.Runtime.InteropServices.ComTypes;

namespace V_Radio_II {
    public class FacebookProfile
    {
        public string Name;
        public long ID;
        /// <summary>
        /// Points to the following node; the constructor stores whatever is passed, so null can end
        /// the chain.
        /// </summary>
        public FacebookProfile Next;
        //constructor
        public FacebookProfile(string name, long id, FacebookProfile next)
        {
            Name = name;
            ID = id;
            Next = next;
        }
    }
}

using System;
using System.Windows.Forms;

namespace V_Radio_II
{
    public partial class Form5 : Form
    {
        public PictureBox Logo;

        public Form5()
        {
        }
    }

    public partial class Form1 : Form
    {
        private void Check_for_Updates()
        {
        }
    }
}

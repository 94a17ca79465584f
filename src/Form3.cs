using System;
using System.Windows.Forms;

namespace V_Radio_II
{
    public partial class Form3 : Form
    {
        public TabControl Tabs;
        public ComboBox RadioListBox;
        public ComboBox ActiveStationList;

        public Form3(Form1 mainform)
        {
        }
    }

    public partial class Form1 : Form
    {
        private void Load_General_Settings()
        {
        }
    }
}

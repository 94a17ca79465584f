using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace V_Radio_II
{
    public partial class Form3 : Form
    {
        private IContainer components;
        public TabControl Tabs;
        private TabPage GeneralTab;
        private TabPage StationsTab;
        private CheckBox RememberPositionBox;
        private CheckBox ShowInTaskbarBox;
        private CheckBox NowPlayingBox;
        public ComboBox RadioListBox;
        public ComboBox ActiveStationList;
        private TextBox StationNameBox;
        private TextBox StreamBox;
        private TextBox WebsiteBox;
        private Button SaveButton;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Form1 MainForm;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Tabs = new System.Windows.Forms.TabControl();
            this.GeneralTab = new System.Windows.Forms.TabPage();
            this.StationsTab = new System.Windows.Forms.TabPage();
            this.RememberPositionBox = new System.Windows.Forms.CheckBox();
            this.ShowInTaskbarBox = new System.Windows.Forms.CheckBox();
            this.NowPlayingBox = new System.Windows.Forms.CheckBox();
            this.RadioListBox = new System.Windows.Forms.ComboBox();
            this.ActiveStationList = new System.Windows.Forms.ComboBox();
            this.StationNameBox = new System.Windows.Forms.TextBox();
            this.StreamBox = new System.Windows.Forms.TextBox();
            this.WebsiteBox = new System.Windows.Forms.TextBox();
            this.SaveButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Tabs.SuspendLayout();
            this.GeneralTab.SuspendLayout();
            this.StationsTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tabs
            // 
            this.Tabs.Controls.Add(this.GeneralTab);
            this.Tabs.Controls.Add(this.StationsTab);
            this.Tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tabs.Name = "Tabs";
            this.Tabs.SelectedIndex = 0;
            this.Tabs.TabIndex = 0;
            // 
            // GeneralTab
            // 
            this.GeneralTab.Controls.Add(this.RememberPositionBox);
            this.GeneralTab.Controls.Add(this.ShowInTaskbarBox);
            this.GeneralTab.Controls.Add(this.NowPlayingBox);
            this.GeneralTab.Name = "GeneralTab";
            this.GeneralTab.Padding = new System.Windows.Forms.Padding(3);
            this.GeneralTab.Text = "General";
            this.GeneralTab.UseVisualStyleBackColor = true;
            // 
            // RememberPositionBox
            // 
            this.RememberPositionBox.AutoSize = true;
            this.RememberPositionBox.Location = new System.Drawing.Point(15, 15);
            this.RememberPositionBox.Name = "RememberPositionBox";
            this.RememberPositionBox.TabIndex = 0;
            this.RememberPositionBox.Text = "Remember the window position";
            this.RememberPositionBox.UseVisualStyleBackColor = true;
            // 
            // ShowInTaskbarBox
            // 
            this.ShowInTaskbarBox.AutoSize = true;
            this.ShowInTaskbarBox.Location = new System.Drawing.Point(15, 45);
            this.ShowInTaskbarBox.Name = "ShowInTaskbarBox";
            this.ShowInTaskbarBox.TabIndex = 1;
            this.ShowInTaskbarBox.Text = "Show in the taskbar when minimized";
            this.ShowInTaskbarBox.UseVisualStyleBackColor = true;
            // 
            // NowPlayingBox
            // 
            this.NowPlayingBox.AutoSize = true;
            this.NowPlayingBox.Location = new System.Drawing.Point(15, 75);
            this.NowPlayingBox.Name = "NowPlayingBox";
            this.NowPlayingBox.TabIndex = 2;
            this.NowPlayingBox.Text = "Show the song now playing";
            this.NowPlayingBox.UseVisualStyleBackColor = true;
            // 
            // StationsTab
            // 
            this.StationsTab.Controls.Add(this.label1);
            this.StationsTab.Controls.Add(this.RadioListBox);
            this.StationsTab.Controls.Add(this.label2);
            this.StationsTab.Controls.Add(this.ActiveStationList);
            this.StationsTab.Controls.Add(this.label3);
            this.StationsTab.Controls.Add(this.StationNameBox);
            this.StationsTab.Controls.Add(this.label4);
            this.StationsTab.Controls.Add(this.StreamBox);
            this.StationsTab.Controls.Add(this.label5);
            this.StationsTab.Controls.Add(this.WebsiteBox);
            this.StationsTab.Controls.Add(this.SaveButton);
            this.StationsTab.Name = "StationsTab";
            this.StationsTab.Padding = new System.Windows.Forms.Padding(3);
            this.StationsTab.Text = "Stations";
            this.StationsTab.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Radiolist:";
            // 
            // RadioListBox
            // 
            this.RadioListBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RadioListBox.Location = new System.Drawing.Point(100, 12);
            this.RadioListBox.Name = "RadioListBox";
            this.RadioListBox.Size = new System.Drawing.Size(300, 24);
            this.RadioListBox.TabIndex = 0;
            this.RadioListBox.SelectedIndexChanged += new System.EventHandler(this.RadioListBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Text = "Station:";
            // 
            // ActiveStationList
            // 
            this.ActiveStationList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ActiveStationList.Location = new System.Drawing.Point(100, 42);
            this.ActiveStationList.Name = "ActiveStationList";
            this.ActiveStationList.Size = new System.Drawing.Size(300, 24);
            this.ActiveStationList.TabIndex = 1;
            this.ActiveStationList.SelectedIndexChanged += new System.EventHandler(this.ActiveStationList_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 85);
            this.label3.Name = "label3";
            this.label3.Text = "Name:";
            // 
            // StationNameBox
            // 
            this.StationNameBox.Location = new System.Drawing.Point(100, 82);
            this.StationNameBox.Name = "StationNameBox";
            this.StationNameBox.Size = new System.Drawing.Size(300, 22);
            this.StationNameBox.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 115);
            this.label4.Name = "label4";
            this.label4.Text = "Stream:";
            // 
            // StreamBox
            // 
            this.StreamBox.Location = new System.Drawing.Point(100, 112);
            this.StreamBox.Name = "StreamBox";
            this.StreamBox.Size = new System.Drawing.Size(300, 22);
            this.StreamBox.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 145);
            this.label5.Name = "label5";
            this.label5.Text = "Website:";
            // 
            // WebsiteBox
            // 
            this.WebsiteBox.Location = new System.Drawing.Point(100, 142);
            this.WebsiteBox.Name = "WebsiteBox";
            this.WebsiteBox.Size = new System.Drawing.Size(300, 22);
            this.WebsiteBox.TabIndex = 4;
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(300, 180);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(100, 30);
            this.SaveButton.TabIndex = 5;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // Form3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 250);
            this.Controls.Add(this.Tabs);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "V-Radio Settings";
            this.Tabs.ResumeLayout(false);
            this.GeneralTab.ResumeLayout(false);
            this.GeneralTab.PerformLayout();
            this.StationsTab.ResumeLayout(false);
            this.StationsTab.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

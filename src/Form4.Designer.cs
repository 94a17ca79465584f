using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Dynamic;

namespace V_Radio_II
{
    public partial class Form4 : Form
    {
        private IContainer components;
        public ComboBox FriendList;
        private RadioButton myWall;
        private RadioButton friendsWall;
        private RadioButton vradioPage;
        public TextBox Message;
        public TextBox AppName;
        public TextBox Caption;
        public TextBox Description;
        private Button PostButton;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private PictureBox StationImageBox;
        private Facebook.FacebookClient fb;
        private FacebookProfile Profile;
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
            this.FriendList = new System.Windows.Forms.ComboBox();
            this.myWall = new System.Windows.Forms.RadioButton();
            this.friendsWall = new System.Windows.Forms.RadioButton();
            this.vradioPage = new System.Windows.Forms.RadioButton();
            this.Message = new System.Windows.Forms.TextBox();
            this.AppName = new System.Windows.Forms.TextBox();
            this.Caption = new System.Windows.Forms.TextBox();
            this.Description = new System.Windows.Forms.TextBox();
            this.PostButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.StationImageBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.StationImageBox)).BeginInit();
            this.SuspendLayout();
            // 
            // FriendList
            // 
            this.FriendList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FriendList.Enabled = false;
            this.FriendList.FormattingEnabled = true;
            this.FriendList.Location = new System.Drawing.Point(307, 32);
            this.FriendList.Margin = new System.Windows.Forms.Padding(4);
            this.FriendList.Name = "FriendList";
            this.FriendList.Size = new System.Drawing.Size(338, 24);
            this.FriendList.Sorted = true;
            this.FriendList.TabIndex = 0;
            this.FriendList.Click += new System.EventHandler(this.FriendList_Click);
            // 
            // myWall
            // 
            this.myWall.AutoSize = true;
            this.myWall.Location = new System.Drawing.Point(22, 12);
            this.myWall.Margin = new System.Windows.Forms.Padding(4);
            this.myWall.Name = "myWall";
            this.myWall.Size = new System.Drawing.Size(159, 20);
            this.myWall.TabIndex = 1;
            this.myWall.TabStop = true;
            this.myWall.Text = "On My Wall/Timeline";
            this.myWall.UseVisualStyleBackColor = true;
            // 
            // friendsWall
            // 
            this.friendsWall.AutoSize = true;
            this.friendsWall.Location = new System.Drawing.Point(307, 12);
            this.friendsWall.Margin = new System.Windows.Forms.Padding(4);
            this.friendsWall.Name = "friendsWall";
            this.friendsWall.Size = new System.Drawing.Size(190, 20);
            this.friendsWall.TabIndex = 2;
            this.friendsWall.TabStop = true;
            this.friendsWall.Text = "On Friend\'s Wall/Timeline\r\n";
            this.friendsWall.UseVisualStyleBackColor = true;
            this.friendsWall.CheckedChanged += new System.EventHandler(this.friendsWall_CheckedChanged);
            // 
            // vradioPage
            // 
            this.vradioPage.AutoSize = true;
            this.vradioPage.Location = new System.Drawing.Point(22, 36);
            this.vradioPage.Margin = new System.Windows.Forms.Padding(4);
            this.vradioPage.Name = "vradioPage";
            this.vradioPage.Size = new System.Drawing.Size(197, 20);
            this.vradioPage.TabIndex = 3;
            this.vradioPage.TabStop = true;
            this.vradioPage.Text = "On V-Radio\'s Official Page";
            this.vradioPage.UseVisualStyleBackColor = true;
            // 
            // Message
            // 
            this.Message.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Message.Location = new System.Drawing.Point(237, 73);
            this.Message.Name = "Message";
            this.Message.Size = new System.Drawing.Size(408, 16);
            this.Message.TabIndex = 4;
            // 
            // AppName
            // 
            this.AppName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AppName.Location = new System.Drawing.Point(237, 95);
            this.AppName.Name = "AppName";
            this.AppName.Size = new System.Drawing.Size(408, 16);
            this.AppName.TabIndex = 5;
            // 
            // Caption
            // 
            this.Caption.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Caption.Location = new System.Drawing.Point(237, 117);
            this.Caption.Name = "Caption";
            this.Caption.Size = new System.Drawing.Size(408, 16);
            this.Caption.TabIndex = 6;
            // 
            // Description
            // 
            this.Description.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Description.Location = new System.Drawing.Point(237, 139);
            this.Description.Multiline = true;
            this.Description.Name = "Description";
            this.Description.Size = new System.Drawing.Size(408, 56);
            this.Description.TabIndex = 7;
            // 
            // PostButton
            // 
            this.PostButton.Location = new System.Drawing.Point(12, 201);
            this.PostButton.Name = "PostButton";
            this.PostButton.Size = new System.Drawing.Size(640, 33);
            this.PostButton.TabIndex = 8;
            this.PostButton.Text = "Post on Facebook";
            this.PostButton.UseVisualStyleBackColor = true;
            this.PostButton.Click += new System.EventHandler(this.PostButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(160, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Message:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(146, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 16);
            this.label2.TabIndex = 10;
            this.label2.Text = "Post Name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(168, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "Caption:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(142, 139);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 16);
            this.label4.TabIndex = 12;
            this.label4.Text = "Description:";
            // 
            // StationImageBox
            // 
            this.StationImageBox.Location = new System.Drawing.Point(15, 73);
            this.StationImageBox.Name = "StationImageBox";
            this.StationImageBox.Size = new System.Drawing.Size(125, 125);
            this.StationImageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.StationImageBox.TabIndex = 13;
            this.StationImageBox.TabStop = false;
            // 
            // Form4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 246);
            this.Controls.Add(this.StationImageBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PostButton);
            this.Controls.Add(this.Description);
            this.Controls.Add(this.Caption);
            this.Controls.Add(this.AppName);
            this.Controls.Add(this.Message);
            this.Controls.Add(this.vradioPage);
            this.Controls.Add(this.friendsWall);
            this.Controls.Add(this.myWall);
            this.Controls.Add(this.FriendList);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "Form4";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Post on Facebook";
            this.Load += new System.EventHandler(this.Form4_Load);
            ((System.ComponentModel.ISupportInitialize)(this.StationImageBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

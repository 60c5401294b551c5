namespace SinhalaNotePad
{
    partial class frmSinglishWritter
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSinglishWritter));
            this.rtbSinChars = new System.Windows.Forms.RichTextBox();
            this.txtSinglish = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbCharMaps = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblSkypeChatUser = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbSkypeCallerIDs = new System.Windows.Forms.ComboBox();
            this.chkSendToSkype = new System.Windows.Forms.CheckBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbSinFontSize = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbEngFontSize = new System.Windows.Forms.ComboBox();
            this.txtSinChars = new System.Windows.Forms.TextBox();
            this.chkTurnOnUnicodeDisplay = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkSendToSNP = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtbSinChars
            // 
            this.rtbSinChars.Location = new System.Drawing.Point(12, 32);
            this.rtbSinChars.Name = "rtbSinChars";
            this.rtbSinChars.ReadOnly = true;
            this.rtbSinChars.Size = new System.Drawing.Size(560, 161);
            this.rtbSinChars.TabIndex = 0;
            this.rtbSinChars.Text = "";
            // 
            // txtSinglish
            // 
            this.txtSinglish.Location = new System.Drawing.Point(12, 229);
            this.txtSinglish.MaxLength = 2000;
            this.txtSinglish.Multiline = true;
            this.txtSinglish.Name = "txtSinglish";
            this.txtSinglish.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSinglish.Size = new System.Drawing.Size(560, 97);
            this.txtSinglish.TabIndex = 1;
            this.txtSinglish.TextChanged += new System.EventHandler(this.txtSinglish_TextChanged);
            this.txtSinglish.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSinglish_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "Character map";
            // 
            // cmbCharMaps
            // 
            this.cmbCharMaps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCharMaps.FormattingEnabled = true;
            this.cmbCharMaps.Location = new System.Drawing.Point(108, 5);
            this.cmbCharMaps.Name = "cmbCharMaps";
            this.cmbCharMaps.Size = new System.Drawing.Size(186, 21);
            this.cmbCharMaps.TabIndex = 24;
            this.cmbCharMaps.SelectedIndexChanged += new System.EventHandler(this.cmbCharMaps_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.lblSkypeChatUser);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cmbSkypeCallerIDs);
            this.groupBox1.Controls.Add(this.btnSend);
            this.groupBox1.Controls.Add(this.btnExit);
            this.groupBox1.Location = new System.Drawing.Point(12, 332);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(560, 119);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            // 
            // lblSkypeChatUser
            // 
            this.lblSkypeChatUser.AutoSize = true;
            this.lblSkypeChatUser.ForeColor = System.Drawing.Color.Blue;
            this.lblSkypeChatUser.Location = new System.Drawing.Point(7, 66);
            this.lblSkypeChatUser.Name = "lblSkypeChatUser";
            this.lblSkypeChatUser.Size = new System.Drawing.Size(0, 13);
            this.lblSkypeChatUser.TabIndex = 19;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "Select Skype User";
            this.label5.Visible = false;
            // 
            // cmbSkypeCallerIDs
            // 
            this.cmbSkypeCallerIDs.FormattingEnabled = true;
            this.cmbSkypeCallerIDs.Location = new System.Drawing.Point(9, 32);
            this.cmbSkypeCallerIDs.Name = "cmbSkypeCallerIDs";
            this.cmbSkypeCallerIDs.Size = new System.Drawing.Size(273, 21);
            this.cmbSkypeCallerIDs.TabIndex = 17;
            this.cmbSkypeCallerIDs.Visible = false;
            this.cmbSkypeCallerIDs.SelectedIndexChanged += new System.EventHandler(this.cmbSkypeCallerIDs_SelectedIndexChanged);
            // 
            // chkSendToSkype
            // 
            this.chkSendToSkype.Image = ((System.Drawing.Image)(resources.GetObject("chkSendToSkype.Image")));
            this.chkSendToSkype.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkSendToSkype.Location = new System.Drawing.Point(131, 23);
            this.chkSendToSkype.Name = "chkSendToSkype";
            this.chkSendToSkype.Size = new System.Drawing.Size(80, 38);
            this.chkSendToSkype.TabIndex = 15;
            this.chkSendToSkype.UseVisualStyleBackColor = true;
            this.chkSendToSkype.CheckedChanged += new System.EventHandler(this.chkSendToSkype_CheckedChanged);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(334, 85);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(107, 28);
            this.btnSend.TabIndex = 14;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(447, 85);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(107, 28);
            this.btnExit.TabIndex = 13;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(512, 203);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(60, 20);
            this.textBox1.TabIndex = 16;
            this.textBox1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(313, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 28;
            this.label1.Text = "Sinhala Font Size";
            // 
            // cmbSinFontSize
            // 
            this.cmbSinFontSize.FormattingEnabled = true;
            this.cmbSinFontSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
            this.cmbSinFontSize.Location = new System.Drawing.Point(408, 5);
            this.cmbSinFontSize.Name = "cmbSinFontSize";
            this.cmbSinFontSize.Size = new System.Drawing.Size(86, 21);
            this.cmbSinFontSize.TabIndex = 27;
            this.cmbSinFontSize.SelectedIndexChanged += new System.EventHandler(this.cmbSinFontSize_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(313, 207);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 30;
            this.label2.Text = "English Font Size";
            // 
            // cmbEngFontSize
            // 
            this.cmbEngFontSize.FormattingEnabled = true;
            this.cmbEngFontSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
            this.cmbEngFontSize.Location = new System.Drawing.Point(408, 201);
            this.cmbEngFontSize.Name = "cmbEngFontSize";
            this.cmbEngFontSize.Size = new System.Drawing.Size(86, 21);
            this.cmbEngFontSize.TabIndex = 29;
            this.cmbEngFontSize.SelectedIndexChanged += new System.EventHandler(this.cmbEngFontSize_SelectedIndexChanged);
            // 
            // txtSinChars
            // 
            this.txtSinChars.Location = new System.Drawing.Point(12, 32);
            this.txtSinChars.MaxLength = 2000;
            this.txtSinChars.Multiline = true;
            this.txtSinChars.Name = "txtSinChars";
            this.txtSinChars.ReadOnly = true;
            this.txtSinChars.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSinChars.Size = new System.Drawing.Size(560, 161);
            this.txtSinChars.TabIndex = 31;
            this.txtSinChars.Visible = false;
            // 
            // chkTurnOnUnicodeDisplay
            // 
            this.chkTurnOnUnicodeDisplay.AutoSize = true;
            this.chkTurnOnUnicodeDisplay.Location = new System.Drawing.Point(158, 207);
            this.chkTurnOnUnicodeDisplay.Name = "chkTurnOnUnicodeDisplay";
            this.chkTurnOnUnicodeDisplay.Size = new System.Drawing.Size(136, 17);
            this.chkTurnOnUnicodeDisplay.TabIndex = 32;
            this.chkTurnOnUnicodeDisplay.Text = "Correct unicode display";
            this.chkTurnOnUnicodeDisplay.UseVisualStyleBackColor = true;
            this.chkTurnOnUnicodeDisplay.CheckedChanged += new System.EventHandler(this.chkTurnOnUnicodeDisplay_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(14, 207);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 13);
            this.label3.TabIndex = 33;
            this.label3.Text = "Type singlish below";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkSendToSNP);
            this.groupBox2.Controls.Add(this.chkSendToSkype);
            this.groupBox2.Location = new System.Drawing.Point(334, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(226, 79);
            this.groupBox2.TabIndex = 20;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Send to..";
            // 
            // chkSendToSNP
            // 
            this.chkSendToSNP.Checked = true;
            this.chkSendToSNP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSendToSNP.Image = ((System.Drawing.Image)(resources.GetObject("chkSendToSNP.Image")));
            this.chkSendToSNP.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkSendToSNP.Location = new System.Drawing.Point(27, 15);
            this.chkSendToSNP.Name = "chkSendToSNP";
            this.chkSendToSNP.Size = new System.Drawing.Size(80, 54);
            this.chkSendToSNP.TabIndex = 16;
            this.chkSendToSNP.UseVisualStyleBackColor = true;
            // 
            // frmSinglishWritter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 463);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkTurnOnUnicodeDisplay);
            this.Controls.Add(this.txtSinChars);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbEngFontSize);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbSinFontSize);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbCharMaps);
            this.Controls.Add(this.txtSinglish);
            this.Controls.Add(this.rtbSinChars);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmSinglishWritter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Singlish writter";
            this.Load += new System.EventHandler(this.frmSinglishWritter_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.RichTextBox rtbSinChars;
        private System.Windows.Forms.TextBox txtSinglish;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbCharMaps;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbSinFontSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbEngFontSize;
        private System.Windows.Forms.TextBox txtSinChars;
        private System.Windows.Forms.CheckBox chkTurnOnUnicodeDisplay;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkSendToSkype;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbSkypeCallerIDs;
        private System.Windows.Forms.Label lblSkypeChatUser;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkSendToSNP;
    }
}

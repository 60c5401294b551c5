namespace SinhalaNotePad
{
    partial class frmNotePad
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.cmbCharMaps = new System.Windows.Forms.ToolStripComboBox();
            this.mnuSinglishWritter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModifiers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDictionary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddAllWords = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReGenerate = new System.Windows.Forms.ToolStripMenuItem();
            this.rtbNotePad = new System.Windows.Forms.RichTextBox();
            this.cmsEditor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbCharMaps
            // 
            this.cmbCharMaps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCharMaps.Name = "cmbCharMaps";
            this.cmbCharMaps.Size = new System.Drawing.Size(121, 23);
            this.cmbCharMaps.SelectedIndexChanged += new System.EventHandler(this.cmbCharMaps_SelectedIndexChanged);
            // 
            // mnuSinglishWritter
            // 
            this.mnuSinglishWritter.Name = "mnuSinglishWritter";
            this.mnuSinglishWritter.Size = new System.Drawing.Size(100, 23);
            this.mnuSinglishWritter.Text = "Singlish writter";
            this.mnuSinglishWritter.Click += new System.EventHandler(this.mnuSinglishWritter_Click);
            // 
            // mnuModifiers
            // 
            this.mnuModifiers.Name = "mnuModifiers";
            this.mnuModifiers.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mnuModifiers.Size = new System.Drawing.Size(70, 23);
            this.mnuModifiers.Text = "Modifiers";
            this.mnuModifiers.Click += new System.EventHandler(this.mnuModifiers_Click);
            // 
            // mnuDictionary
            // 
            this.mnuDictionary.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddAllWords,
            this.mnuReIndex,
            this.mnuReGenerate});
            this.mnuDictionary.Name = "mnuDictionary";
            this.mnuDictionary.Size = new System.Drawing.Size(73, 23);
            this.mnuDictionary.Text = "Dictionary";
            // 
            // mnuAddAllWords
            // 
            this.mnuAddAllWords.Name = "mnuAddAllWords";
            this.mnuAddAllWords.Size = new System.Drawing.Size(230, 22);
            this.mnuAddAllWords.Text = "Add all words";
            this.mnuAddAllWords.Click += new System.EventHandler(this.mnuAddAllWords_Click);
            // 
            // mnuReIndex
            // 
            this.mnuReIndex.Name = "mnuReIndex";
            this.mnuReIndex.Size = new System.Drawing.Size(230, 22);
            this.mnuReIndex.Text = "Re-index";
            this.mnuReIndex.Click += new System.EventHandler(this.mnuReIndex_Click);
            // 
            // mnuReGenerate
            // 
            this.mnuReGenerate.Name = "mnuReGenerate";
            this.mnuReGenerate.Size = new System.Drawing.Size(230, 22);
            this.mnuReGenerate.Text = "Regenerate small dictionary";
            this.mnuReGenerate.Click += new System.EventHandler(this.mnuReGenerate_Click);
            // 
            // menuStrip1
            // (filled after its items: Mono registers a top-level item's ShortcutKeys only when
            // the item is added with them already set)
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmbCharMaps,
            this.mnuSinglishWritter,
            this.mnuModifiers,
            this.mnuDictionary});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(684, 27);
            this.menuStrip1.TabIndex = 0;
            // 
            // rtbNotePad
            // 
            this.rtbNotePad.ContextMenuStrip = this.cmsEditor;
            this.rtbNotePad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbNotePad.Location = new System.Drawing.Point(0, 27);
            this.rtbNotePad.Name = "rtbNotePad";
            this.rtbNotePad.Size = new System.Drawing.Size(684, 434);
            this.rtbNotePad.TabIndex = 1;
            this.rtbNotePad.Text = "";
            this.rtbNotePad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtbNotePad_KeyPress);
            // 
            // cmsEditor
            // 
            this.cmsEditor.Name = "cmsEditor";
            this.cmsEditor.Size = new System.Drawing.Size(61, 4);
            this.cmsEditor.Opening += new System.ComponentModel.CancelEventHandler(this.cmsEditor_Opening);
            // 
            // frmNotePad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 461);
            this.Controls.Add(this.rtbNotePad);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmNotePad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmNotePad_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripComboBox cmbCharMaps;
        private System.Windows.Forms.ToolStripMenuItem mnuSinglishWritter;
        private System.Windows.Forms.ToolStripMenuItem mnuModifiers;
        private System.Windows.Forms.ToolStripMenuItem mnuDictionary;
        private System.Windows.Forms.ToolStripMenuItem mnuAddAllWords;
        private System.Windows.Forms.ToolStripMenuItem mnuReIndex;
        private System.Windows.Forms.ToolStripMenuItem mnuReGenerate;
        private System.Windows.Forms.RichTextBox rtbNotePad;
        private System.Windows.Forms.ContextMenuStrip cmsEditor;
    }
}

/*
 * Lists the available skins, previews the selected one with its details, and lets the user make it
 * the configured skin. The constructor fills SkinList through Skins.GetAvailableSkins and shows
 * its keys in the list box. Selecting an entry loads that skin's skin.xml from the folder its key
 * maps to, then shows its preview image and metadata. Clicking the choose button stores the
 * selected name in Config.Skinname.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using LC.Classes.Configuration;

namespace LC
{
    public class SkinningControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.ListBox lbSkinning;
        private System.Windows.Forms.Button btnChooseSkin;
        
        
        private Skins.Skin current_skin;


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lbSkinning = new System.Windows.Forms.ListBox();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.btnChooseSkin = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(4, 246);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(301, 46);
            this.txtDescription.TabIndex = 1;
            this.txtDescription.Text = "Author: John Doe. Copyright 2006. ";
            // 
            // lbSkinning
            // 
            this.lbSkinning.ForeColor = System.Drawing.Color.Blue;
            this.lbSkinning.FormattingEnabled = true;
            this.lbSkinning.Location = new System.Drawing.Point(3, 3);
            this.lbSkinning.MultiColumn = true;
            this.lbSkinning.Name = "lbSkinning";
            this.lbSkinning.Size = new System.Drawing.Size(218, 69);
            this.lbSkinning.TabIndex = 10;
            this.lbSkinning.SelectedIndexChanged += new System.EventHandler(this.lbSkinning_SelectedIndexChanged);
            // 
            // picPreview
            // 
            this.picPreview.BackColor = System.Drawing.Color.Black;
            this.picPreview.Location = new System.Drawing.Point(4, 78);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(301, 161);
            this.picPreview.TabIndex = 0;
            this.picPreview.TabStop = false;
            // 
            // btnChooseSkin
            // 
            this.btnChooseSkin.Location = new System.Drawing.Point(227, 3);
            this.btnChooseSkin.Name = "btnChooseSkin";
            this.btnChooseSkin.Size = new System.Drawing.Size(78, 69);
            this.btnChooseSkin.TabIndex = 12;
            this.btnChooseSkin.Text = "Choose skin";
            this.btnChooseSkin.UseVisualStyleBackColor = true;
            this.btnChooseSkin.Click += new System.EventHandler(this.btnChooseSkin_Click);
            // 
            // SkinningControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnChooseSkin);
            this.Controls.Add(this.picPreview);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lbSkinning);
            this.Name = "SkinningControl";
            this.Size = new System.Drawing.Size(309, 296);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Designer






        /// <summary>
        /// Maps each skin name shown in the list box to a folder path that is prefixed to
        /// "/skin.xml" and to the preview image name; ReBuild fills it and the selection handler
        /// reads it.
        /// </summary>
        Dictionary<string, string> SkinList = new Dictionary<string, string>();
        public SkinningControl()
        {
            InitializeComponent();
            ReBuild();
        }

        /// <summary>
        /// Setting SelectedIndex for the entry that matches Config.Skinname raises
        /// SelectedIndexChanged at once, so the active skin's preview loads during construction.
        /// </summary>
        private void ReBuild()
        {
            lbSkinning.Items.Clear();
            Skins.GetAvailableSkins(SkinList);
            // With no skins the list stays empty and only the placeholder text is shown.
            if (SkinList.Count == 0)
            {
                txtDescription.Text = "< No Skins Loaded >";
                return;
            }
            foreach (string s in SkinList.Keys)
            {
                lbSkinning.Items.Add(s);
                if (s == Config.Skinname)
                    lbSkinning.SelectedIndex = lbSkinning.Items.Count - 1;
            }
        }


        private void lbSkinning_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbSkinning.SelectedIndex != -1)
            {
                // Cleared first so a failed load cannot leave the previously selected skin in
                // place.
                current_skin = null;
                // Releases the previous preview's bitmap and the lock it holds on its file.
                if (picPreview.Image != null)
                    picPreview.Image.Dispose();
                picPreview.Image = null;
                // Any exception from Load is swallowed here; the null check below reports both a
                // thrown error and a null result the same way.
                try
                {
                    current_skin = Skins.Load(SkinList[(string)lbSkinning.Items[lbSkinning.SelectedIndex]] + "/" + "skin.xml");
                }
                catch (Exception) { }
                if (current_skin == null)
                {
                    txtDescription.Text = "< Error Loading Skin >";
                    picPreview.Image = null;
                    return;
                }
                string sPath = SkinList[(string)lbSkinning.Items[lbSkinning.SelectedIndex]] + "/" + current_skin.PreviewImage;
                // A missing or unset preview image leaves the preview empty.
                if (System.IO.File.Exists(sPath))
                    picPreview.Image = new Bitmap(sPath);
                // A skin with Name "Blue", Version "2" and Author "Ann" shows as "Blue v2 by Ann
                // [pubDate]. " followed by its note.
                txtDescription.Text = current_skin.Name + " v" + current_skin.Version + " by " + current_skin.Author + " [" + current_skin.pubDate + "]. " + current_skin.Note;
                // The button is enabled only when the selection differs from the configured skin.
                if (Config.Skinname != (string)lbSkinning.Items[lbSkinning.SelectedIndex])
                    btnChooseSkin.Enabled = true;
                else
                    btnChooseSkin.Enabled = false;
            }
        }

        /// <summary>
        /// Builds a skin listing four files and a note, and saves it as skin.xml relative to the
        /// current working directory.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            Skins.Skin s = new Skins.Skin();
            s.Files.Add("index.html");
            s.Files.Add("search.xsl");
            s.Files.Add("logo.jpg");
            s.Files.Add("style.css");
            s.Note = "Created in the middle of the night as a hobby.";
            Skins.SaveSkin(@"skin.xml", s);                        
        }

        private void btnChooseSkin_Click(object sender, EventArgs e)
        {
            if (lbSkinning.SelectedIndex != -1)
            {
                // Config.Skinname is assigned only when the selected name differs from it.
                if (Config.Skinname != (string)lbSkinning.Items[lbSkinning.SelectedIndex])
                    Config.Skinname = (string)lbSkinning.Items[lbSkinning.SelectedIndex];
            }
        }

    }
}

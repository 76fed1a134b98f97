/*
 * Link-style label that opens a help topic on click: after normal click handling, HelpFile and
 * HelpTopic go to Help.ShowHelp as a topic-ID lookup.
 */
using System;
using System.Windows.Forms;

namespace Mileren.Edr.Client.Controls
{
    public class HelpLabel : LinkLabel
    {
        private string helpFile;
        private string helpTopic;
        public HelpLabel()
        {
            InitializeComponent();
            this.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            // The 20-pixel left padding keeps the text clear of the top-left image, and AutoSize
            // is off so the height stays at 20.
            this.Padding = new System.Windows.Forms.Padding(20, 4, 0, 0);
            this.AutoSize = false;
            this.Size = new System.Drawing.Size(this.Size.Width, 20);
        }

        public string HelpFile
        {
            get { return helpFile; }
            set { helpFile = value; }
        }
        public string HelpTopic
        {
            get { return helpTopic; }
            set { helpTopic = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Help.ShowHelp(null, helpFile, HelpNavigator.TopicId, HelpTopic);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpLabel));
            this.SuspendLayout();
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            this.ResumeLayout(false);
        }

    }
}

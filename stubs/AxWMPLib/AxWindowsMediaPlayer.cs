// Stand-in for Windows Media Player's ActiveX control (AxWMPLib.AxWindowsMediaPlayer), which
// cannot be hosted here: there is no COM and no media renderer. It plays nothing; it only shows
// the path it was handed, so the preview can be seen. It holds just the members the form calls.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : System.Windows.Forms.Label, ISupportInitialize
    {
        public AxWindowsMediaPlayer()
        {
            this.BackColor = Color.Black;
            this.ForeColor = Color.White;
            this.TextAlign = ContentAlignment.MiddleCenter;
        }

        public AxHost.State OcxState { get; set; }

        public string URL
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

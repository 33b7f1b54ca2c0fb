/*
 * A fixed-size progress window with two text lines, a bar and a Cancel button, driven through
 * write-only properties. Pressing Cancel only sets the public Canceled flag and disables the
 * button. The code doing the work must check Canceled itself and close the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ModCopyAndRename
{
    public class ProgressBarForm : System.Windows.Forms.Form
    {
        #region Member
        public Boolean Canceled = false;
        private System.Windows.Forms.Label labelText1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelText2;
        private System.ComponentModel.Container components = null;
        #endregion
        #region Konstructor
        public ProgressBarForm()
        {
            // Initializes the components.
            InitializeComponent();
        }
        #endregion
        #region dispose
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
        #region InitializeComponents
        private void InitializeComponent()
        {
            this.labelText1 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelText2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelText1
            // 
            this.labelText1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelText1.Location = new System.Drawing.Point(9, 12);
            this.labelText1.Name = "labelText1";
            this.labelText1.Size = new System.Drawing.Size(424, 16);
            this.labelText1.TabIndex = 5;
            this.labelText1.Text = "...";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonCancel.Location = new System.Drawing.Point(190, 86);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 57);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(421, 23);
            this.progressBar.TabIndex = 7;
            // 
            // labelText2
            // 
            this.labelText2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelText2.Location = new System.Drawing.Point(9, 31);
            this.labelText2.Name = "labelText2";
            this.labelText2.Size = new System.Drawing.Size(424, 16);
            this.labelText2.TabIndex = 8;
            this.labelText2.Text = "...";
            // 
            // ProgressBarForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ControlBox = false;
            this.Controls.Add(this.labelText2);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelText1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressBarForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Copy files...";
            this.ClientSize = new System.Drawing.Size(437, 111);
            this.ResumeLayout(false);
        }
        #endregion
        #region Eigenschaften
        public String Comment1
        {
            set { this.labelText1.Text = value; }
        }
        public String Comment2
        {
            set { this.labelText2.Text = value; }
        }
        public Int32 Maximum
        {
            // Set Maximum before Value, since ProgressBar throws ArgumentOutOfRangeException for a
            // Value outside Minimum to Maximum.
            set { this.progressBar.Maximum = value; }
        }
        public Int32 Value
        {
            set 
            {
                this.progressBar.Value = value;
                // Refresh repaints the bar at once instead of waiting for the next paint message.
                this.progressBar.Refresh();
            }
        }
        #endregion
        #region Event-Handler
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.Canceled = true;
            // Canceled is never reset here, so once set it stays true for the life of this form.
            this.buttonCancel.Enabled = false;
        }
        #endregion
    }
}

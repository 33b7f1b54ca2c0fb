/*
 * A bordered panel that paints a light-blue-to-white diagonal gradient behind a caption label and
 * shows its Text through that label. The constructor builds the label first and only then switches
 * on owner painting, so each paint and resize draws the gradient at the current size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ModCopyAndRename
{
    public class ColorPanel : System.Windows.Forms.Panel
    {
        private System.Windows.Forms.Label labelCaption;
        private System.ComponentModel.IContainer components = null;

        public ColorPanel()
        {
            InitializeComponent();

            // ResizeRedraw repaints the whole panel on every resize, so the gradient stretches to
            // fit. The double-buffer and all-painting flags draw background and foreground in one
            // buffered pass.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,true);
        }
        #region Eigenschaften
		/// <summary>
		/// Text maps straight onto the caption label. Browsable(true) keeps it visible in the
		/// designer's property grid.
		/// </summary>
		[Browsable(true)]
		public override string Text
		{
            get { return this.labelCaption.Text; }
            set { this.labelCaption.Text = value; }
		}
        #endregion
        #region Methoden
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // The brush is built from the current size on every paint. A width or height of 0
            // would make the LinearGradientBrush constructor throw ArgumentException, so such a
            // panel paints no gradient.
            Rectangle rect = new Rectangle(0,0,this.Size.Width,this.Size.Height);
            if (rect.Width == 0 || rect.Height == 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush( rect, Color.LightBlue, Color.White, LinearGradientMode.BackwardDiagonal))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
        }
        #endregion
        #region dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
				components.Dispose();
			base.Dispose( disposing );
		}
        #endregion
        #region Windows-Komponenten-Designer generierter Code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorPanel));
            this.labelCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            resources.ApplyResources(this.labelCaption, "labelCaption");
            this.labelCaption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCaption.ForeColor = System.Drawing.Color.White;
            this.labelCaption.Name = "labelCaption";
            // 
            // ColorPanel
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.labelCaption);
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion
    }
    #region ProtokollType enum
    public enum ProtokollType : int
    {
        InitProgress = 0,
        ProgressValue = 1,
        EndProgress = 2,
        Error = 3,
        Information = 4,
        Exclamation = 5,
    }
    #endregion
}

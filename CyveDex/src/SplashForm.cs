using System;
using System.Drawing;
using System.Windows.Forms;

namespace CyveDex.Initialise
{
	/// <summary>
	/// The borderless splash shown while a program starts. Its first control is the splash
	/// panel, which the program sizes the form to. The panel is a plain placeholder that names
	/// the product.
	/// </summary>
	public class SplashForm : Form
	{
		private Panel panelSplash;
		private Label lblProduct;

		public SplashForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.panelSplash = new Panel();
			this.lblProduct = new Label();
			this.panelSplash.SuspendLayout();
			this.SuspendLayout();
			this.panelSplash.BackColor = Color.White;
			this.panelSplash.BorderStyle = BorderStyle.FixedSingle;
			this.panelSplash.Controls.Add(this.lblProduct);
			this.panelSplash.Location = new Point(0, 0);
			this.panelSplash.Size = new Size(400, 240);
			this.lblProduct.Dock = DockStyle.Fill;
			this.lblProduct.Font = new Font(FontFamily.GenericSansSerif, 18F);
			this.lblProduct.Text = Application.ProductName;
			this.lblProduct.TextAlign = ContentAlignment.MiddleCenter;
			this.Controls.Add(this.panelSplash);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.panelSplash.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Paints the splash each time the program places it. Mono raises Application.Idle, where
		/// programs build their main form, before a new window's first paint.
		/// </summary>
		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			panelSplash.Refresh();
			lblProduct.Refresh();
		}
	}
}

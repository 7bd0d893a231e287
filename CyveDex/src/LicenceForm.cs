/*
 * Dialog that takes a licence key for the product named in the constructor. OK, or Enter through
 * AcceptButton, writes the key to a per-product key of the local machine registry and closes with
 * DialogResult.OK. Cancel closes through CancelButton without writing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CyveDex
{
	/// <summary>
	/// Asks for a product's licence key. OK saves the key in the registry, under
	/// HKEY_LOCAL_MACHINE\SOFTWARE\RHS Dordano\product, value RegKey; Cancel saves nothing.
	/// </summary>
	public class LicenceForm : Form
	{
		private string product;
		private Label lblProduct;
		private TextBox txtKey;
		private Button cmdOK;
		private Button cmdCancel;

		public LicenceForm(string product)
		{
			this.product = product;
			InitializeComponent();
			lblProduct.Text = "Please enter your licence key for " + product + ":";
		}

		private void InitializeComponent()
		{
			this.lblProduct = new Label();
			this.txtKey = new TextBox();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			this.lblProduct.Location = new Point(8, 8);
			this.lblProduct.Size = new Size(336, 32);
			this.txtKey.Location = new Point(8, 48);
			this.txtKey.Size = new Size(336, 20);
			this.cmdOK.Location = new Point(176, 80);
			this.cmdOK.Size = new Size(80, 24);
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Location = new Point(264, 80);
			this.cmdCancel.Size = new Size(80, 24);
			this.cmdCancel.Text = "Cancel";
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(352, 112);
			this.Controls.AddRange(new Control[] {this.lblProduct, this.txtKey, this.cmdOK, this.cmdCancel});
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Licence";
			this.ResumeLayout(false);
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// CreateSubKey opens the key if it already exists, so a second OK overwrites the
			// stored key.
			RegistryKey rk = Registry.LocalMachine.CreateSubKey("SOFTWARE\\RHS Dordano\\" + product);
			rk.SetValue("RegKey", txtKey.Text);
			rk.Close();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}

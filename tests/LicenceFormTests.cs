/*
 * Shows the licence dialog modally, types a key and presses a button from its Shown handler, then
 * reads the value the form saved under LocalMachine in the registry. Running the test needs write
 * access to that hive.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace CyveDex.Tests
{
	public class LicenceFormTests
	{
		private const string KeyPath = "SOFTWARE\\RHS Dordano\\CyveDex.Logic.Filters";

		private static object SavedKey()
		{
			RegistryKey rk = Registry.LocalMachine.OpenSubKey(KeyPath);
			if (rk == null) return null;
			object key = rk.GetValue("RegKey");
			rk.Close();
			return key;
		}

		/// <summary>
		/// These fields carry the key and caption from Answer into Form_Shown.
		/// </summary>
		private string key;
		private string button;

		/// <summary>
		/// Shows the form as the provider does, and once it is up types key into it and presses
		/// the button with the given caption.
		/// </summary>
		private DialogResult Answer(string key, string button)
		{
			this.key = key;
			this.button = button;
			LicenceForm form = new LicenceForm("CyveDex.Logic.Filters");
			form.Shown += new EventHandler(Form_Shown);
			// ShowDialog blocks until the button clicked from Shown closes the dialog and sets the
			// result it returns.
			DialogResult result = form.ShowDialog();
			form.Dispose();
			return result;
		}

		private void Form_Shown(object sender, EventArgs e)
		{
			Form form = (Form)sender;
			foreach (Control control in form.Controls)
			{
				// Every text box gets the key, and only the button whose caption matches is
				// clicked.
				if (control is TextBox) control.Text = key;
			}
			foreach (Control control in form.Controls)
			{
				if (control is Button && control.Text == button) ((Button)control).PerformClick();
			}
		}

		[Fact]
		public void OkSavesTheTypedKeyWhereTheProviderReadsItAndCancelSavesNothing()
		{
			// Passing false means no exception is thrown when the key is missing, so the test both
			// starts and ends with no saved key.
			Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
			try
			{
				Assert.Equal(DialogResult.Cancel, Answer("typed key", "Cancel"));
				Assert.Null(SavedKey());
				Assert.Equal(DialogResult.OK, Answer("typed key", "OK"));
				Assert.Equal("typed key", SavedKey());
			}
			finally
			{
				Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
			}
		}
	}
}

// A stand-in for Internet Explorer's ActiveX browser control, which Mono cannot host. It is not
// a browser: Navigate shows the text of the page file it is given, with the markup removed.
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : TextBox, ISupportInitialize
	{
		private ContainerControl containingControl;
		private AxHost.State ocxState;

		public AxWebBrowser()
		{
			Multiline = true;
			ReadOnly = true;
			ScrollBars = ScrollBars.Vertical;
			BackColor = System.Drawing.SystemColors.Window;
		}

		public ContainerControl ContainingControl
		{
			get { return containingControl; }
			set { containingControl = value; }
		}

		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Shows the text of the page file at url. The other arguments are not used.
		/// </summary>
		public void Navigate(string url, ref object flags, ref object targetFrameName, ref object postData, ref object headers)
		{
			string page;
			try
			{
				page = File.ReadAllText(url);
			}
			catch (IOException e)
			{
				Text = "The page cannot be displayed. " + e.Message;
				return;
			}
			page = Regex.Replace(page, "\\s+", " ");
			page = Regex.Replace(page, "<(head|script|style)\\b.*?</\\1>", "", RegexOptions.IgnoreCase);
			page = Regex.Replace(page, "<(br|/p|/h\\d|/li)\\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
			page = Regex.Replace(page, "<[^>]*>", "");
			page = Regex.Replace(WebUtility.HtmlDecode(page), " *\r\n *", "\r\n");
			Text = page.Trim();
		}
	}
}

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CyveDex.Channels;

namespace CyveDex.Demonstrations
{
	/// <summary>
	/// The base of the demonstration forms: a tab control whose tabs hold an information area on
	/// their right (from x = 368) that can be hidden, a Close button and the configuration that
	/// holds the demonstration's channels.
	/// </summary>
	public class DemoForm : Form
	{
		protected Configuration configuration = new Configuration();
		protected Button cmdClose;
		protected TabControl tabControl;
		/// <summary>
		/// True while the information area is shown.
		/// </summary>
		protected bool bDisplayInfo = true;
		// The width the form had when the information area was last hidden.
		private int shownWidth;
		private ArrayList propertyGrids = new ArrayList();

		public DemoForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.cmdClose = new Button();
			this.tabControl = new TabControl();
			this.SuspendLayout();
			this.cmdClose.Location = new Point(664, 416);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new Size(80, 24);
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
			this.tabControl.Location = new Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new Size(736, 400);
			this.Controls.AddRange(new Control[] {this.cmdClose, this.tabControl});
			this.AutoScaleMode = AutoScaleMode.None;
			this.Name = "DemoForm";
			this.ResumeLayout(false);
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Lays out the form on a resize; each demonstration lays out its own controls.
		/// </summary>
		protected virtual void Demo_Resize(object sender, EventArgs e)
		{
		}

		protected void HideShowInforArea(bool show)
		{
			HideShowInforArea(show, null);
		}

		/// <summary>
		/// Shows the information area by widening the form back to the width it had, or hides it
		/// by narrowing the form to its minimum width, then updates the captions. button is the
		/// one that asked, if any.
		/// </summary>
		protected void HideShowInforArea(bool show, Button button)
		{
			if (show && !bDisplayInfo)
			{
				bDisplayInfo = true;
				Width = shownWidth;
			}
			else if (!show && bDisplayInfo)
			{
				shownWidth = Width;
				bDisplayInfo = false;
				Width = MinimumSize.Width;
			}
			UpdateInformationButtonLabels(show ? "Information <<" : "Information >>", button);
		}

		/// <summary>
		/// Called when the information area opens ("Information &lt;&lt;") or closes
		/// ("Information &gt;&gt;"), so the demonstration can set its buttons' captions.
		/// </summary>
		protected virtual void UpdateInformationButtonLabels(string label, Button button)
		{
		}

		/// <summary>
		/// Shows the grid's properties by category, and refreshes it whenever its selected
		/// channel raises PropertyChanged.
		/// </summary>
		protected void configurePropertyGrid(PropertyGrid grid)
		{
			grid.PropertySort = PropertySort.Categorized;
			propertyGrids.Add(grid);
			INotifyPropertyChanged selected = grid.SelectedObject as INotifyPropertyChanged;
			if (selected != null) selected.PropertyChanged += new PropertyChangedEventHandler(Selected_PropertyChanged);
		}

		private void Selected_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			foreach (PropertyGrid grid in propertyGrids)
			{
				if (grid.SelectedObject == sender) grid.Refresh();
			}
		}

		/// <summary>
		/// Gives target the location and size of source.
		/// </summary>
		protected void MatchControlAspect(Control target, Control source)
		{
			target.Location = source.Location;
			target.Size = source.Size;
		}
	}
}

/*
 * Builds a two-tab demonstration form for a low-pass and a high-pass filter, and starts the
 * program with a splash screen. The constructor registers simulated channels, input variables and
 * filters in the base form's configuration under string keys. It wires each tab's slider and trend
 * to those channels, calls Connect, and then runs the checkbox and trackbar handlers once so the
 * filters and needles match the designer's values. Later handlers find the filters again by key.
 * The panel buttons use their own text and each properties group's Tag as shared state, which
 * UpdateInformationButtonLabels reads when it relabels buttons.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using CyveDex.Initialise;
using CyveDex.Logic.Channels;
using CyveDex.Logic.Expressions;

namespace CyveDex.Logic.Filters.Demonstration
{
	/// <summary>
	/// Form with one tab per filter, each holding an input slider, a trend of input and output, a
	/// filter-period trackbar and a panel that swaps between an information page and a property
	/// grid.
	/// </summary>
	public class FilterDemo : CyveDex.Demonstrations.DemoForm
	{
		/// <summary>
		/// Created and centred in Main, then closed and set to null in AppIdle once the main form
		/// is showing.
		/// </summary>
		private static SplashForm splashForm;

		private System.Windows.Forms.TabPage tabPage;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Created in Main and passed to Application.Run; AppIdle sets its MainForm on the first
		/// idle pass.
		/// </summary>
		private static System.Windows.Forms.ApplicationContext context;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Shows LowPassFilterInfo.htm, which the constructor navigates to; Demo_Resize stretches
		/// it with its group.
		/// </summary>
		private AxSHDocVw.AxWebBrowser browseLowPassFilter;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button cmdShowLowPassInfo;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button cmdShowLowPassFilterProperties;
		private System.Windows.Forms.Label lblLowPassFilterTime;
		/// <summary>
		/// The value runs from 0 to 11; barLowPassFilterTime_Scroll maps it to the filter's T and
		/// the label text.
		/// </summary>
		private System.Windows.Forms.TrackBar barLowPassFilterTime;
		private System.Windows.Forms.CheckBox chkManualInputLowPassFilter;
		/// <summary>
		/// Trace 0 plots the input variable and trace 1 plots the filter output, as wired in the
		/// constructor.
		/// </summary>
		private CyveDex.Controls.Trend trendLowPassFilter;
		private System.Windows.Forms.GroupBox groupLowPassFilterInfo;
		/// <summary>
		/// Its Tag is "Visible" while the property grid is shown and "" otherwise, and
		/// UpdateInformationButtonLabels reads it.
		/// </summary>
		private System.Windows.Forms.GroupBox groupDisplayLowPassFilterProperties;
		private System.Windows.Forms.Button cmdShowHighPassFilterProperties;
		private System.Windows.Forms.Label lblHighPassFilterTime;
		private System.Windows.Forms.TrackBar barHighPassFilterTime;
		private System.Windows.Forms.CheckBox chkManualInputHighPassFilter;
		private System.Windows.Forms.Button cmdShowHighPassInfo;
		private CyveDex.Controls.Trend trendHighPassFilter;
		private System.Windows.Forms.GroupBox groupHighPassFilterInfo;
		private AxSHDocVw.AxWebBrowser browseHighPassFilter;
		private System.Windows.Forms.GroupBox groupDisplayHighPassFilterProperties;
		private System.Windows.Forms.PropertyGrid propertiesHighPassFilter;
		/// <summary>
		/// The needle writes its value into the low-pass input variable, and either follows
		/// NoisyWave or is dragged by hand, depending on the checkbox.
		/// </summary>
		private CyveDex.Controls.Slider sliderInputLowPassFilter;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private CyveDex.Controls.Slider sliderInputHighPassFilter;
		private System.Windows.Forms.PropertyGrid propertiesLowPassFilter;

		/// <summary>
		/// Connect is called only after every channel is registered and each filter's Source key is
		/// set. The handler calls after it pass null sender and args, which is allowed because the
		/// handlers read only the form's own controls.
		/// </summary>
		public FilterDemo()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// set up channels etc.
			LowPass LowPassFilter;
			HighPass HighPassFilter;
			// The triangle runs between 5 and 95 with a period of 2.
			Servers.Simulate.TriangleWave TriangleChannel = new Servers.Simulate.TriangleWave();
			// Channels are registered by name. The "NoisyWave" expression and the Source properties
			// below look them up by these keys, so renaming one means changing every string that
			// refers to it.
			this.configuration.Children.Add("TriangleWave", TriangleChannel);
			TriangleChannel.Maximum = 95;
			TriangleChannel.Minimum = 5;
			TriangleChannel.Period = 2;

			// Noise between -10 and 10. Added to the triangle, it lets NoisyWave span -5 to 105
			// when both stay in range.
			Servers.Simulate.Noise NoiseChannel = new Servers.Simulate.Noise();
			this.configuration.Children.Add("Noise", NoiseChannel);
			NoiseChannel.Maximum = 10.0;
			NoiseChannel.Minimum = -10.0;

			CyveDex.Logic.Expressions.Expression TriangleAndNoiseChannel = new CyveDex.Logic.Expressions.Expression();
			this.configuration.Children.Add("NoisyWave", TriangleAndNoiseChannel);
			// The operand names must match the keys "TriangleWave" and "Noise" added above.
			TriangleAndNoiseChannel.Text= "TriangleWave + Noise";

			// set up low pass filter
			NumericVariable LowPassInputChannel = new NumericVariable();
			// This variable is the filter's input, fed by the slider, despite its key name. The
			// filter's Source below refers to it by this exact key.
			this.configuration.Children.Add("LowPassOutput", LowPassInputChannel);
			// The input is limited to 0 to 100.
			LowPassInputChannel.Maximum = 100;
			LowPassInputChannel.Minimum = 0;

			// The slider writes into the variable, and trace 0 of the trend reads the same
			// variable back, so the blue line shows exactly what the filter receives.
			sliderInputLowPassFilter.Needle.DestinationChannel = LowPassInputChannel;
			this.trendLowPassFilter.Traces[0].SourceChannel = LowPassInputChannel;

			LowPassFilter = new LowPass();
			this.configuration.Children.Add("LowPassFilter", LowPassFilter);
			// This value is only a placeholder. The trackbar sync below overwrites it before the
			// form is shown.
			LowPassFilter.T = 100.0;
			// Source is a key string, not a reference; it must equal the key used for the input
			// variable above.
			LowPassFilter.Source = "LowPassOutput";
			this.trendLowPassFilter.Traces[1].SourceChannel = LowPassFilter;

			// The grid edits the live filter object, so changes made there act on the running
			// filter.
			this.propertiesLowPassFilter.SelectedObject = LowPassFilter;


			// set up high pass filter
			NumericVariable HighPassInputChannel = new NumericVariable();
			this.configuration.Children.Add("HighPassOutput", HighPassInputChannel);
			HighPassInputChannel.Maximum = 100;
			// The minimum of -50 matches the -50 minimum set on both scales of the high-pass trend
			// in InitializeComponent, so negative input stays on the chart.
			HighPassInputChannel.Minimum = -50;

			sliderInputHighPassFilter.Needle.DestinationChannel = HighPassInputChannel;
			this.trendHighPassFilter.Traces[0].SourceChannel = HighPassInputChannel;

			HighPassFilter = new HighPass();
			this.configuration.Children.Add("HighPassFilter", HighPassFilter);
			// As with the low-pass filter, barHighPassFilterTime_Scroll replaces this value; with
			// the designer's trackbar value of 1 it becomes 0.2.
			HighPassFilter.T = 100.0;
			HighPassFilter.Source = "HighPassOutput";
			this.trendHighPassFilter.Traces[1].SourceChannel = HighPassFilter;

			this.propertiesHighPassFilter.SelectedObject = HighPassFilter;


			// Runs after every Children.Add and Source assignment above.
			this.configuration.Connect();


			// set input model
			chkManualInputLowPassFilter_CheckedChanged(null, null);
			chkManualInputHighPassFilter_CheckedChanged(null, null);

			// update with values set by form designer
			barLowPassFilterTime_Scroll(null, null);
			barHighPassFilterTime_Scroll(null, null);

			// reposition controls:
			Demo_Resize(null, null);

			// configure help for properties:
			object obj = 0;
			// Navigate takes its optional arguments as ref object, so they must be held in object
			// variables; the one sr variable is passed for the three remaining arguments.
			object sr = "";

			// The help pages are loaded from the folder the executable started from.
			browseLowPassFilter.Navigate(System.Windows.Forms.Application.StartupPath + @"\LowPassFilterInfo.htm", ref obj, ref sr, ref sr, ref sr);
			browseHighPassFilter.Navigate(System.Windows.Forms.Application.StartupPath + @"\HighPassFilterInfo.htm", ref obj, ref sr, ref sr, ref sr);
			base.configurePropertyGrid(propertiesLowPassFilter);
			base.configurePropertyGrid(propertiesHighPassFilter);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are disposed, and only on an explicit Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			CyveDex.Controls.Trace trace1 = new CyveDex.Controls.Trace();
			CyveDex.Controls.Trace trace2 = new CyveDex.Controls.Trace();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FilterDemo));
			CyveDex.Controls.Trace trace3 = new CyveDex.Controls.Trace();
			CyveDex.Controls.Trace trace4 = new CyveDex.Controls.Trace();
			this.tabPage = new System.Windows.Forms.TabPage();
			this.cmdShowLowPassFilterProperties = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblLowPassFilterTime = new System.Windows.Forms.Label();
			this.barLowPassFilterTime = new System.Windows.Forms.TrackBar();
			this.chkManualInputLowPassFilter = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.trendLowPassFilter = new CyveDex.Controls.Trend();
			this.sliderInputLowPassFilter = new CyveDex.Controls.Slider();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdShowLowPassInfo = new System.Windows.Forms.Button();
			this.groupLowPassFilterInfo = new System.Windows.Forms.GroupBox();
			this.browseLowPassFilter = new AxSHDocVw.AxWebBrowser();
			this.groupDisplayLowPassFilterProperties = new System.Windows.Forms.GroupBox();
			this.propertiesLowPassFilter = new System.Windows.Forms.PropertyGrid();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.cmdShowHighPassFilterProperties = new System.Windows.Forms.Button();
			this.lblHighPassFilterTime = new System.Windows.Forms.Label();
			this.barHighPassFilterTime = new System.Windows.Forms.TrackBar();
			this.chkManualInputHighPassFilter = new System.Windows.Forms.CheckBox();
			this.sliderInputHighPassFilter = new CyveDex.Controls.Slider();
			this.cmdShowHighPassInfo = new System.Windows.Forms.Button();
			this.trendHighPassFilter = new CyveDex.Controls.Trend();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupDisplayHighPassFilterProperties = new System.Windows.Forms.GroupBox();
			this.propertiesHighPassFilter = new System.Windows.Forms.PropertyGrid();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.groupHighPassFilterInfo = new System.Windows.Forms.GroupBox();
			this.browseHighPassFilter = new AxSHDocVw.AxWebBrowser();
			this.tabControl.SuspendLayout();
			this.tabPage.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barLowPassFilterTime)).BeginInit();
			this.groupLowPassFilterInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.browseLowPassFilter)).BeginInit();
			this.groupDisplayLowPassFilterProperties.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barHighPassFilterTime)).BeginInit();
			this.tabPage1.SuspendLayout();
			this.groupDisplayHighPassFilterProperties.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupHighPassFilterInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.browseHighPassFilter)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdClose
			// 
			this.cmdClose.TabIndex = 10;
			this.toolTip1.SetToolTip(this.cmdClose, "Close the demonstration");
			this.cmdClose.Visible = true;
			// 
			// tabControl
			// 
			this.tabControl.AllowDrop = true;
			this.tabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.tabPage,
																					 this.tabPage1});
			this.tabControl.ItemSize = new System.Drawing.Size(80, 18);
			this.tabControl.Visible = true;
			// 
			// tabPage
			// 
			this.tabPage.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.cmdShowLowPassFilterProperties,
																				  this.groupBox1,
																				  this.chkManualInputLowPassFilter,
																				  this.label5,
																				  this.trendLowPassFilter,
																				  this.sliderInputLowPassFilter,
																				  this.label2,
																				  this.label1,
																				  this.cmdShowLowPassInfo,
																				  this.groupLowPassFilterInfo,
																				  this.groupDisplayLowPassFilterProperties});
			this.tabPage.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tabPage.Location = new System.Drawing.Point(4, 22);
			this.tabPage.Name = "tabPage";
			this.tabPage.Size = new System.Drawing.Size(728, 374);
			this.tabPage.TabIndex = 0;
			this.tabPage.Text = "LowPass Filter";
			// 
			// cmdShowLowPassFilterProperties
			// 
			this.cmdShowLowPassFilterProperties.Location = new System.Drawing.Point(272, 310);
			this.cmdShowLowPassFilterProperties.Name = "cmdShowLowPassFilterProperties";
			this.cmdShowLowPassFilterProperties.Size = new System.Drawing.Size(88, 24);
			this.cmdShowLowPassFilterProperties.TabIndex = 33;
			this.cmdShowLowPassFilterProperties.Text = "Properties >>";
			this.toolTip1.SetToolTip(this.cmdShowLowPassFilterProperties, "Display filter properties");
			this.cmdShowLowPassFilterProperties.Click += new System.EventHandler(this.cmdShowLowPassFilterProperties_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lblLowPassFilterTime,
																					this.barLowPassFilterTime});
			this.groupBox1.Location = new System.Drawing.Point(8, 296);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(240, 64);
			this.groupBox1.TabIndex = 32;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Filter Time Period";
			// 
			// lblLowPassFilterTime
			// 
			this.lblLowPassFilterTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLowPassFilterTime.Location = new System.Drawing.Point(136, 16);
			this.lblLowPassFilterTime.Name = "lblLowPassFilterTime";
			this.lblLowPassFilterTime.Size = new System.Drawing.Size(96, 24);
			this.lblLowPassFilterTime.TabIndex = 29;
			this.lblLowPassFilterTime.Text = "1 Second";
			this.toolTip1.SetToolTip(this.lblLowPassFilterTime, "Filter time period");
			// 
			// barLowPassFilterTime
			// 
			this.barLowPassFilterTime.Location = new System.Drawing.Point(8, 16);
			this.barLowPassFilterTime.Maximum = 11;
			this.barLowPassFilterTime.Name = "barLowPassFilterTime";
			this.barLowPassFilterTime.Size = new System.Drawing.Size(128, 45);
			this.barLowPassFilterTime.TabIndex = 28;
			this.toolTip1.SetToolTip(this.barLowPassFilterTime, "Configure the filter time period");
			this.barLowPassFilterTime.Value = 1;
			this.barLowPassFilterTime.Scroll += new System.EventHandler(this.barLowPassFilterTime_Scroll);
			// 
			// chkManualInputLowPassFilter
			// 
			this.chkManualInputLowPassFilter.Location = new System.Drawing.Point(8, 272);
			this.chkManualInputLowPassFilter.Name = "chkManualInputLowPassFilter";
			this.chkManualInputLowPassFilter.Size = new System.Drawing.Size(96, 16);
			this.chkManualInputLowPassFilter.TabIndex = 31;
			this.chkManualInputLowPassFilter.Text = "Manual Input";
			this.toolTip1.SetToolTip(this.chkManualInputLowPassFilter, "Set input to be manually / automatically updated");
			this.chkManualInputLowPassFilter.CheckedChanged += new System.EventHandler(this.chkManualInputLowPassFilter_CheckedChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(360, 32);
			this.label5.TabIndex = 30;
			this.label5.Text = "The CyveDex LowPass filter component performs a low pass, first order filter o" +
				"n real time data.";
			// 
			// trendLowPassFilter
			// 
			this.trendLowPassFilter.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.trendLowPassFilter.Location = new System.Drawing.Point(56, 56);
			this.trendLowPassFilter.Name = "trendLowPassFilter";
			this.trendLowPassFilter.Range = 5;
			this.trendLowPassFilter.Size = new System.Drawing.Size(304, 208);
			this.trendLowPassFilter.TabIndex = 29;
			this.toolTip1.SetToolTip(this.trendLowPassFilter, "Input and filtered output");
			trace1.LineColor = System.Drawing.Color.SteelBlue;
			trace1.Width = 2;
			trace2.LineColor = System.Drawing.Color.Green;
			trace2.Width = 2;
			this.trendLowPassFilter.Traces = new CyveDex.Controls.TraceCollection(new CyveDex.Controls.Trace[] {
																														 trace1,
																														 trace2});
			// 
			// sliderInputLowPassFilter
			// 
			this.sliderInputLowPassFilter.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.sliderInputLowPassFilter.Location = new System.Drawing.Point(8, 56);
			this.sliderInputLowPassFilter.Name = "sliderInputLowPassFilter";
			this.sliderInputLowPassFilter.Size = new System.Drawing.Size(40, 208);
			this.sliderInputLowPassFilter.TabIndex = 28;
			this.toolTip1.SetToolTip(this.sliderInputLowPassFilter, "Input to be filtered");
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.ForestGreen;
			this.label2.Location = new System.Drawing.Point(56, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 24;
			this.label2.Text = "Filtered Data";
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label1.Location = new System.Drawing.Point(8, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 24);
			this.label1.TabIndex = 23;
			this.label1.Text = "Input";
			// 
			// cmdShowLowPassInfo
			// 
			this.cmdShowLowPassInfo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdShowLowPassInfo.Location = new System.Drawing.Point(272, 340);
			this.cmdShowLowPassInfo.Name = "cmdShowLowPassInfo";
			this.cmdShowLowPassInfo.Size = new System.Drawing.Size(88, 24);
			this.cmdShowLowPassInfo.TabIndex = 22;
			this.cmdShowLowPassInfo.Text = "Information <<";
			this.toolTip1.SetToolTip(this.cmdShowLowPassInfo, "Display information about the low pass filter demonstration");
			this.cmdShowLowPassInfo.Click += new System.EventHandler(this.cmdShowLowPassInfo_Click);
			// 
			// groupLowPassFilterInfo
			// 
			this.groupLowPassFilterInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this.browseLowPassFilter});
			this.groupLowPassFilterInfo.Location = new System.Drawing.Point(432, 56);
			this.groupLowPassFilterInfo.Name = "groupLowPassFilterInfo";
			this.groupLowPassFilterInfo.Size = new System.Drawing.Size(280, 464);
			this.groupLowPassFilterInfo.TabIndex = 19;
			this.groupLowPassFilterInfo.TabStop = false;
			this.groupLowPassFilterInfo.Text = "Information";
			// 
			// browseLowPassFilter
			// 
			this.browseLowPassFilter.ContainingControl = this;
			this.browseLowPassFilter.Enabled = true;
			this.browseLowPassFilter.Location = new System.Drawing.Point(8, 16);
			this.browseLowPassFilter.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("browseLowPassFilter.OcxState")));
			this.browseLowPassFilter.Size = new System.Drawing.Size(300, 150);
			this.browseLowPassFilter.TabIndex = 0;
			// 
			// groupDisplayLowPassFilterProperties
			// 
			this.groupDisplayLowPassFilterProperties.Controls.AddRange(new System.Windows.Forms.Control[] {
																											  this.propertiesLowPassFilter});
			this.groupDisplayLowPassFilterProperties.Location = new System.Drawing.Point(384, 8);
			this.groupDisplayLowPassFilterProperties.Name = "groupDisplayLowPassFilterProperties";
			this.groupDisplayLowPassFilterProperties.Size = new System.Drawing.Size(264, 272);
			this.groupDisplayLowPassFilterProperties.TabIndex = 21;
			this.groupDisplayLowPassFilterProperties.TabStop = false;
			this.groupDisplayLowPassFilterProperties.Tag = "";
			this.groupDisplayLowPassFilterProperties.Text = "Filter Properties";
			this.groupDisplayLowPassFilterProperties.Visible = false;
			// 
			// propertiesLowPassFilter
			// 
			this.propertiesLowPassFilter.CommandsVisibleIfAvailable = true;
			this.propertiesLowPassFilter.HelpVisible = false;
			this.propertiesLowPassFilter.LargeButtons = false;
			this.propertiesLowPassFilter.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertiesLowPassFilter.Location = new System.Drawing.Point(8, 16);
			this.propertiesLowPassFilter.Name = "propertiesLowPassFilter";
			this.propertiesLowPassFilter.Size = new System.Drawing.Size(248, 248);
			this.propertiesLowPassFilter.TabIndex = 0;
			this.propertiesLowPassFilter.Text = "StdDisplayPropertyGrid";
			this.propertiesLowPassFilter.ToolbarVisible = false;
			this.propertiesLowPassFilter.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertiesLowPassFilter.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// cmdShowHighPassFilterProperties
			// 
			this.cmdShowHighPassFilterProperties.Location = new System.Drawing.Point(272, 310);
			this.cmdShowHighPassFilterProperties.Name = "cmdShowHighPassFilterProperties";
			this.cmdShowHighPassFilterProperties.Size = new System.Drawing.Size(88, 24);
			this.cmdShowHighPassFilterProperties.TabIndex = 44;
			this.cmdShowHighPassFilterProperties.Text = "Properties >>";
			this.toolTip1.SetToolTip(this.cmdShowHighPassFilterProperties, "Display filter properties");
			this.cmdShowHighPassFilterProperties.Click += new System.EventHandler(this.cmdShowHighPassFilterProperties_Click);
			// 
			// lblHighPassFilterTime
			// 
			this.lblHighPassFilterTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblHighPassFilterTime.Location = new System.Drawing.Point(136, 16);
			this.lblHighPassFilterTime.Name = "lblHighPassFilterTime";
			this.lblHighPassFilterTime.Size = new System.Drawing.Size(96, 24);
			this.lblHighPassFilterTime.TabIndex = 29;
			this.lblHighPassFilterTime.Text = "1 Second";
			this.toolTip1.SetToolTip(this.lblHighPassFilterTime, "Filter time period");
			// 
			// barHighPassFilterTime
			// 
			this.barHighPassFilterTime.Location = new System.Drawing.Point(8, 16);
			this.barHighPassFilterTime.Maximum = 11;
			this.barHighPassFilterTime.Name = "barHighPassFilterTime";
			this.barHighPassFilterTime.Size = new System.Drawing.Size(128, 45);
			this.barHighPassFilterTime.TabIndex = 28;
			this.toolTip1.SetToolTip(this.barHighPassFilterTime, "Configure the filter time period");
			this.barHighPassFilterTime.Value = 1;
			this.barHighPassFilterTime.Scroll += new System.EventHandler(this.barHighPassFilterTime_Scroll);
			// 
			// chkManualInputHighPassFilter
			// 
			this.chkManualInputHighPassFilter.Location = new System.Drawing.Point(8, 272);
			this.chkManualInputHighPassFilter.Name = "chkManualInputHighPassFilter";
			this.chkManualInputHighPassFilter.Size = new System.Drawing.Size(96, 16);
			this.chkManualInputHighPassFilter.TabIndex = 42;
			this.chkManualInputHighPassFilter.Text = "Manual Input";
			this.toolTip1.SetToolTip(this.chkManualInputHighPassFilter, "Set input to be manually / automatically updated");
			this.chkManualInputHighPassFilter.CheckedChanged += new System.EventHandler(this.chkManualInputHighPassFilter_CheckedChanged);
			// 
			// sliderInputHighPassFilter
			// 
			this.sliderInputHighPassFilter.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.sliderInputHighPassFilter.Location = new System.Drawing.Point(8, 56);
			this.sliderInputHighPassFilter.Name = "sliderInputHighPassFilter";
			this.sliderInputHighPassFilter.Size = new System.Drawing.Size(40, 208);
			this.sliderInputHighPassFilter.TabIndex = 39;
			this.toolTip1.SetToolTip(this.sliderInputHighPassFilter, "Input to be filtered");
			// 
			// cmdShowHighPassInfo
			// 
			this.cmdShowHighPassInfo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdShowHighPassInfo.Location = new System.Drawing.Point(272, 340);
			this.cmdShowHighPassInfo.Name = "cmdShowHighPassInfo";
			this.cmdShowHighPassInfo.Size = new System.Drawing.Size(88, 24);
			this.cmdShowHighPassInfo.TabIndex = 36;
			this.cmdShowHighPassInfo.Text = "Information <<";
			this.toolTip1.SetToolTip(this.cmdShowHighPassInfo, "Display information about the high pass filter demonstration");
			this.cmdShowHighPassInfo.Click += new System.EventHandler(this.cmdShowHighPassInfo_Click);
			// 
			// trendHighPassFilter
			// 
			this.trendHighPassFilter.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.trendHighPassFilter.LeftScale.AutoAdjust = false;
			this.trendHighPassFilter.LeftScale.MajorMarksRepeat = 25F;
			this.trendHighPassFilter.LeftScale.MajorMarksStart = -50;
			this.trendHighPassFilter.LeftScale.Minimum = -50;
			this.trendHighPassFilter.Location = new System.Drawing.Point(56, 56);
			this.trendHighPassFilter.Name = "trendHighPassFilter";
			this.trendHighPassFilter.Range = 5;
			this.trendHighPassFilter.RightScale.AutoAdjust = false;
			this.trendHighPassFilter.RightScale.MajorMarksRepeat = 25F;
			this.trendHighPassFilter.RightScale.MajorMarksStart = -50;
			this.trendHighPassFilter.RightScale.Minimum = -50;
			this.trendHighPassFilter.Size = new System.Drawing.Size(304, 208);
			this.trendHighPassFilter.TabIndex = 40;
			this.toolTip1.SetToolTip(this.trendHighPassFilter, "Input and filtered output");
			trace3.LineColor = System.Drawing.Color.SteelBlue;
			trace3.Width = 2;
			trace4.LineColor = System.Drawing.Color.Green;
			trace4.Width = 2;
			this.trendHighPassFilter.Traces = new CyveDex.Controls.TraceCollection(new CyveDex.Controls.Trace[] {
																														  trace3,
																														  trace4});
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.groupDisplayHighPassFilterProperties,
																				   this.cmdShowHighPassFilterProperties,
																				   this.groupBox2,
																				   this.chkManualInputHighPassFilter,
																				   this.label4,
																				   this.sliderInputHighPassFilter,
																				   this.cmdShowHighPassInfo,
																				   this.trendHighPassFilter,
																				   this.label6,
																				   this.label7,
																				   this.groupHighPassFilterInfo});
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(728, 374);
			this.tabPage1.TabIndex = 1;
			this.tabPage1.Text = "HighPass Filter";
			// 
			// groupDisplayHighPassFilterProperties
			// 
			this.groupDisplayHighPassFilterProperties.Controls.AddRange(new System.Windows.Forms.Control[] {
																											   this.propertiesHighPassFilter});
			this.groupDisplayHighPassFilterProperties.Location = new System.Drawing.Point(384, 24);
			this.groupDisplayHighPassFilterProperties.Name = "groupDisplayHighPassFilterProperties";
			this.groupDisplayHighPassFilterProperties.Size = new System.Drawing.Size(264, 272);
			this.groupDisplayHighPassFilterProperties.TabIndex = 46;
			this.groupDisplayHighPassFilterProperties.TabStop = false;
			this.groupDisplayHighPassFilterProperties.Tag = "";
			this.groupDisplayHighPassFilterProperties.Text = "Filter Properties";
			this.groupDisplayHighPassFilterProperties.Visible = false;
			// 
			// propertiesHighPassFilter
			// 
			this.propertiesHighPassFilter.CommandsVisibleIfAvailable = true;
			this.propertiesHighPassFilter.HelpVisible = false;
			this.propertiesHighPassFilter.LargeButtons = false;
			this.propertiesHighPassFilter.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertiesHighPassFilter.Location = new System.Drawing.Point(8, 16);
			this.propertiesHighPassFilter.Name = "propertiesHighPassFilter";
			this.propertiesHighPassFilter.Size = new System.Drawing.Size(248, 248);
			this.propertiesHighPassFilter.TabIndex = 0;
			this.propertiesHighPassFilter.Text = "StdDisplayPropertyGrid";
			this.propertiesHighPassFilter.ToolbarVisible = false;
			this.propertiesHighPassFilter.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertiesHighPassFilter.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lblHighPassFilterTime,
																					this.barHighPassFilterTime});
			this.groupBox2.Location = new System.Drawing.Point(8, 296);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(240, 64);
			this.groupBox2.TabIndex = 43;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Filter Time Period";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(360, 32);
			this.label4.TabIndex = 41;
			this.label4.Text = "The CyveDex HighPass filter component performs a high pass, first order filter" +
				" on real time data.";
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.ForestGreen;
			this.label6.Location = new System.Drawing.Point(56, 40);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 38;
			this.label6.Text = "Filtered Data";
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label7.Location = new System.Drawing.Point(8, 40);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(32, 24);
			this.label7.TabIndex = 37;
			this.label7.Text = "Input";
			// 
			// groupHighPassFilterInfo
			// 
			this.groupHighPassFilterInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.browseHighPassFilter});
			this.groupHighPassFilterInfo.Location = new System.Drawing.Point(448, 48);
			this.groupHighPassFilterInfo.Name = "groupHighPassFilterInfo";
			this.groupHighPassFilterInfo.Size = new System.Drawing.Size(280, 320);
			this.groupHighPassFilterInfo.TabIndex = 45;
			this.groupHighPassFilterInfo.TabStop = false;
			this.groupHighPassFilterInfo.Text = "Information";
			// 
			// browseHighPassFilter
			// 
			this.browseHighPassFilter.ContainingControl = this;
			this.browseHighPassFilter.Enabled = true;
			this.browseHighPassFilter.Location = new System.Drawing.Point(8, 16);
			this.browseHighPassFilter.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("browseHighPassFilter.OcxState")));
			this.browseHighPassFilter.Size = new System.Drawing.Size(300, 150);
			this.browseHighPassFilter.TabIndex = 0;
			// 
			// FilterDemo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(752, 451);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdClose,
																		  this.tabControl});
			this.MinimumSize = new System.Drawing.Size(402, 480);
			this.Name = "FilterDemo";
			this.Text = "CyveDex Filters Library Demonstration";
			this.Resize += new System.EventHandler(this.Demo_Resize);
			this.tabControl.ResumeLayout(false);
			this.tabPage.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barLowPassFilterTime)).EndInit();
			this.groupLowPassFilterInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.browseLowPassFilter)).EndInit();
			this.groupDisplayLowPassFilterProperties.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barHighPassFilterTime)).EndInit();
			this.tabPage1.ResumeLayout(false);
			this.groupDisplayHighPassFilterProperties.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupHighPassFilterInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.browseHighPassFilter)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Create the application context (necessary for all windows applications).
			context = new System.Windows.Forms.ApplicationContext();

			// Handle the Idle event to create the main form once the splash screen is shown.
			System.Windows.Forms.Application.Idle += new EventHandler(AppIdle);

			// The splash is first shown at 1 by 1, then resized to its first child control so it
			// does not flash at its default size.
			splashForm = new SplashForm();
			splashForm.Size = new Size(1, 1);
			splashForm.Show();
			splashForm.Size = splashForm.Controls[0].Size;
			System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromControl(splashForm);
			// Centres the splash in the working area; for a 1280-wide area and a 400-wide splash,
			// Left = 640 - 200 = 440.
			splashForm.Left = screen.WorkingArea.Width/2 - splashForm.Width/2;
			splashForm.Top = screen.WorkingArea.Height/2 - splashForm.Height/2;

			// Start the application in the given context.  The application will not close until ExitThread is called on the 
			// context.
			System.Windows.Forms.Application.Run(context);
		}

		/// <summary>
		/// Runs on the first idle pass, after the splash has been painted, and builds the main form
		/// while the splash is on screen.
		/// </summary>
		private static void AppIdle(object sender, EventArgs e)
		{
			// See if we have a main form.
			if (context.MainForm == null)
			{
				// Unhook for the AppIdle event (so we are only called once).
				System.Windows.Forms.Application.Idle -= new EventHandler(AppIdle);

				// TickCount is in milliseconds, so the difference measures how long the
				// constructor took.
				int time = Environment.TickCount;
				context.MainForm = new FilterDemo();
				// Keeps the splash up for about 2 seconds in total; if construction takes 1500 ms,
				// the thread sleeps a further 500 ms, and if it takes longer than 2000 ms there is
				// no sleep.
				int extraDelay = 2000 - (Environment.TickCount - time);
				context.MainForm.Show();
				if (extraDelay > 0)
					Thread.Sleep(extraDelay);

				// Closing the splash does not end the program, because the context now has a main
				// form to keep the message loop running.
				splashForm.Close();
				splashForm = null;
			}
		}

		/// <summary>
		/// Lays out the tab control, Close button and info panels. The info groups are stretched
		/// only when the form is wide enough.
		/// </summary>
		protected override void Demo_Resize(object sender, System.EventArgs e)
		{
			// When bDisplayInfo is false, the height is pinned to MinimumSize.Height, 480, so only
			// the width follows the user.
			if(!bDisplayInfo)
				this.Height = this.MinimumSize.Height;

			// For the designer width of 752, the tab control becomes 727 wide.
			this.tabControl.Width  = this.Width - 25;
			this.tabControl.Height = this.Height - 55 - this.cmdClose.Height;

			this.cmdClose.Left = this.tabControl.Left + this.tabControl.Width - this.cmdClose.Width;
			this.cmdClose.Top  = this.tabControl.Top + this.tabControl.Height + 10;

			// The info group is only stretched when the tab control reaches far enough past its left
			// edge for the group and its browser, each 15 narrower, to keep a width. Otherwise the
			// widths below could go negative.
			if(this.tabControl.Width > this.groupLowPassFilterInfo.Left + 30)
			{
				// The Left test above uses the group's current position, 432 from the designer on
				// the first call, before it is moved to 368.
				this.groupLowPassFilterInfo.Top = 8;
				this.groupLowPassFilterInfo.Left = 368;
				// With a 727-wide tab control, the group is 727 - 368 - 15 = 344 wide and the
				// browser 344 - 15 = 329.
				this.groupLowPassFilterInfo.Width = this.tabControl.Width - this.groupLowPassFilterInfo.Left - 15;
				this.groupLowPassFilterInfo.Height = this.tabControl.Height - this.groupLowPassFilterInfo.Top - 35;
				this.browseLowPassFilter.Width = this.groupLowPassFilterInfo.Width - 15;
				this.browseLowPassFilter.Height = this.groupLowPassFilterInfo.Height - 25;
			}
			
			// Each call takes the low-pass info group or its browser as its second argument, so
			// these calls follow the sizing above.
			MatchControlAspect(this.groupDisplayLowPassFilterProperties, this.groupLowPassFilterInfo);
			MatchControlAspect(this.propertiesLowPassFilter, this.browseLowPassFilter);

			MatchControlAspect(this.groupHighPassFilterInfo, this.groupLowPassFilterInfo);
			MatchControlAspect(this.browseHighPassFilter, this.browseLowPassFilter);
			MatchControlAspect(this.groupDisplayHighPassFilterProperties, this.groupLowPassFilterInfo);
			MatchControlAspect(this.propertiesHighPassFilter, this.browseLowPassFilter);
		}


		/// <summary>
		/// When checked, the source channel is cleared so the user sets the input by dragging. When
		/// unchecked, the needle is re-bound to the expression fetched by its "NoisyWave" key.
		/// </summary>
		private void chkManualInputLowPassFilter_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.chkManualInputLowPassFilter.Checked)
			{
				sliderInputLowPassFilter.Needle.Style = CyveDex.Controls.SliderNeedleStyles.Manual;
				sliderInputLowPassFilter.Needle.SourceChannel = null;
			}
			else
			{
				sliderInputLowPassFilter.Needle.Style = CyveDex.Controls.SliderNeedleStyles.SourceChannel;
				sliderInputLowPassFilter.Needle.SourceChannel = 
					(CyveDex.Logic.Expressions.Expression)this.configuration.Children.GetObject("NoisyWave");
			}
		}

		/// <summary>
		/// Both tabs bind to the same NoisyWave object, so their automatic inputs follow the same
		/// signal.
		/// </summary>
		private void chkManualInputHighPassFilter_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.chkManualInputHighPassFilter.Checked)
			{
				sliderInputHighPassFilter.Needle.Style = CyveDex.Controls.SliderNeedleStyles.Manual;
				sliderInputHighPassFilter.Needle.SourceChannel = null;
			}
			else
			{
				sliderInputHighPassFilter.Needle.Style = CyveDex.Controls.SliderNeedleStyles.SourceChannel;
				sliderInputHighPassFilter.Needle.SourceChannel = 
					(CyveDex.Logic.Expressions.Expression)this.configuration.Children.GetObject("NoisyWave");
			}
		}


		/// <summary>
		/// Maps the trackbar position to a filter period in seconds and updates the label to match.
		/// </summary>
		private void barLowPassFilterTime_Scroll(object sender, System.EventArgs e)
		{
			// The filter is fetched by its key "LowPassFilter", so the key must match the one used
			// in the constructor.
			LowPass LowPassFilter = (LowPass)this.configuration.Children.GetObject("LowPassFilter");

			// For a value of 8, T becomes 3.5 and the label reads "3.5 seconds". Values outside 0
			// to 11 leave both the filter and the label unchanged.
			switch(barLowPassFilterTime.Value)
			{
				case 0:
					this.lblLowPassFilterTime.Text = "100 milliseconds";
					LowPassFilter.T = 0.1;
					break;
				case 1:
					this.lblLowPassFilterTime.Text = "200 milliseconds";
					LowPassFilter.T = 0.2;
					break;
				case 2:
					this.lblLowPassFilterTime.Text = "350 milliseconds";
					LowPassFilter.T = 0.35;
					break;
				case 3:
					this.lblLowPassFilterTime.Text = "500 milliseconds";
					LowPassFilter.T = 0.5;
					break;
				case 4:
					this.lblLowPassFilterTime.Text = "750 milliseconds";
					LowPassFilter.T = 0.75;
					break;
				case 5:
					this.lblLowPassFilterTime.Text = "1 second";
					LowPassFilter.T = 1.0;
					break;
				case 6:
					LowPassFilter.T = 1.5;
					this.lblLowPassFilterTime.Text = "1.5 seconds";
					break;
				case 7:
					LowPassFilter.T = 2.0;
					this.lblLowPassFilterTime.Text = "2 seconds";
					break;
				case 8:
					LowPassFilter.T = 3.5;
					this.lblLowPassFilterTime.Text = "3.5 seconds";
					break;
				case 9:
					LowPassFilter.T = 5.0;
					this.lblLowPassFilterTime.Text = "5 seconds";
					break;
				case 10:
					LowPassFilter.T = 7.5;
					this.lblLowPassFilterTime.Text = "7.5 seconds";
					break;
				case 11:
					LowPassFilter.T = 10.0;
					this.lblLowPassFilterTime.Text = "10 seconds";
					break;
				default:
					return;
			}
		}

		/// <summary>
		/// Same mapping as the low-pass handler, applied to the filter registered as
		/// "HighPassFilter".
		/// </summary>
		private void barHighPassFilterTime_Scroll(object sender, System.EventArgs e)
		{
			// The filter is fetched by its key "HighPassFilter", so the key must match the one
			// used in the constructor.
			HighPass HighPassFilter = (HighPass)this.configuration.Children.GetObject("HighPassFilter");

			switch(barHighPassFilterTime.Value)
			{
				case 0:
					this.lblHighPassFilterTime.Text = "100 milliseconds";
					HighPassFilter.T = 0.1;
					break;
				case 1:
					this.lblHighPassFilterTime.Text = "200 milliseconds";
					HighPassFilter.T = 0.2;
					break;
				case 2:
					this.lblHighPassFilterTime.Text = "350 milliseconds";
					HighPassFilter.T = 0.35;
					break;
				case 3:
					this.lblHighPassFilterTime.Text = "500 milliseconds";
					HighPassFilter.T = 0.5;
					break;
				case 4:
					this.lblHighPassFilterTime.Text = "750 milliseconds";
					HighPassFilter.T = 0.75;
					break;
				case 5:
					this.lblHighPassFilterTime.Text = "1 second";
					HighPassFilter.T = 1.0;
					break;
				case 6:
					HighPassFilter.T = 1.5;
					this.lblHighPassFilterTime.Text = "1.5 seconds";
					break;
				case 7:
					HighPassFilter.T = 2.0;
					this.lblHighPassFilterTime.Text = "2 seconds";
					break;
				case 8:
					HighPassFilter.T = 3.5;
					this.lblHighPassFilterTime.Text = "3.5 seconds";
					break;
				case 9:
					HighPassFilter.T = 5.0;
					this.lblHighPassFilterTime.Text = "5 seconds";
					break;
				case 10:
					HighPassFilter.T = 7.5;
					this.lblHighPassFilterTime.Text = "7.5 seconds";
					break;
				case 11:
					HighPassFilter.T = 10.0;
					this.lblHighPassFilterTime.Text = "10 seconds";
					break;
				default:
					return;
			}
		}


		/// <summary>
		/// The button's own text records the state: "Properties &gt;&gt;" means the grid is hidden
		/// and will be shown, and any other text hides the area.
		/// </summary>
		private void cmdShowLowPassFilterProperties_Click(object sender, System.EventArgs e)
		{
			if(this.cmdShowLowPassFilterProperties.Text == "Properties >>")
			{
				this.groupLowPassFilterInfo.Visible      = false;
				this.groupDisplayLowPassFilterProperties.Visible = true;
				// The Tag marks this tab's grid as open, so UpdateInformationButtonLabels keeps
				// "Properties <<" on this button.
				this.groupDisplayLowPassFilterProperties.Tag = "Visible";
				this.cmdShowLowPassFilterProperties.Text = "Properties <<";
				this.cmdShowLowPassInfo.Text = "Information >>";
				base.HideShowInforArea(true, cmdShowLowPassFilterProperties);
			}
			else
				base.HideShowInforArea(false, cmdShowLowPassFilterProperties);
		}

		/// <summary>
		/// Mirrors the low-pass properties handler for the high-pass tab.
		/// </summary>
		private void cmdShowHighPassFilterProperties_Click(object sender, System.EventArgs e)
		{
			if(this.cmdShowHighPassFilterProperties.Text == "Properties >>")
			{
				this.groupHighPassFilterInfo.Visible	 = false;
				this.groupDisplayHighPassFilterProperties.Visible = true;
				this.groupDisplayHighPassFilterProperties.Tag = "Visible";
				this.cmdShowHighPassFilterProperties.Text = "Properties <<";
				this.cmdShowHighPassInfo.Text = "Information >>";
				base.HideShowInforArea(true, cmdShowHighPassFilterProperties);
			}
			else
				base.HideShowInforArea(false, cmdShowHighPassFilterProperties);
		}


		/// <summary>
		/// Swaps the panel back to the information page and clears the properties Tag, so this tab
		/// no longer counts as showing properties.
		/// </summary>
		private void cmdShowLowPassInfo_Click(object sender, System.EventArgs e)
		{
			if(this.cmdShowLowPassInfo.Text == "Information >>")
			{
				this.groupLowPassFilterInfo.Visible		 = true;
				this.groupDisplayLowPassFilterProperties.Visible = false;
				// The Tag is reset to "" rather than null, because UpdateInformationButtonLabels calls ToString on it.
				this.groupDisplayLowPassFilterProperties.Tag = "";
				this.cmdShowLowPassFilterProperties.Text = "Properties >>";
				this.cmdShowLowPassInfo.Text = "Information <<";
				base.HideShowInforArea(true);
			}
			else
				base.HideShowInforArea(false);
		}

		/// <summary>
		/// Mirrors the low-pass information handler for the high-pass tab.
		/// </summary>
		private void cmdShowHighPassInfo_Click(object sender, System.EventArgs e)
		{
			if(this.cmdShowHighPassInfo.Text == "Information >>")
			{
				this.groupHighPassFilterInfo.Visible		 = true;
				this.groupDisplayHighPassFilterProperties.Visible = false;
				this.groupDisplayHighPassFilterProperties.Tag = "";
				this.cmdShowHighPassFilterProperties.Text = "Properties >>";
				this.cmdShowHighPassInfo.Text = "Information <<";
				base.HideShowInforArea(true);
			}
			else
				base.HideShowInforArea(false);
		}

		/// <summary>
		/// Relabels both tabs' buttons after the base form opens or closes the information area.
		/// For example, with the low-pass grid open and label "Information &lt;&lt;",
		/// cmdShowLowPassInfo becomes "Information &gt;&gt;" and the properties button keeps
		/// "Properties &lt;&lt;", while the high-pass info button takes the label.
		/// </summary>
		protected override void UpdateInformationButtonLabels(string label, System.Windows.Forms.Button button)
		{
			if(label == "Information <<")
			{
				if (button != null && button.Text.StartsWith("Properties"))
					if(label == "Information <<" && button.Text == "Properties <<") 
					{
						// The button is matched by reference, so only the tab that owns the
						// clicked properties button has its information button reset.
						if(button == this.cmdShowLowPassFilterProperties)
							this.cmdShowLowPassInfo.Text = "Information >>";
						else if(button == this.cmdShowHighPassFilterProperties)
							this.cmdShowHighPassInfo.Text = "Information >>";
					}

				// The Tag starts as "" in the designer, and the click handlers set it only to
				// "Visible" or "".
				if(this.groupDisplayLowPassFilterProperties.Tag.ToString() == "Visible")
					this.cmdShowLowPassFilterProperties.Text = "Properties <<";
				else
					this.cmdShowLowPassInfo.Text = label;

				if(this.groupDisplayHighPassFilterProperties.Tag.ToString() == "Visible")
					this.cmdShowHighPassFilterProperties.Text = "Properties <<";
				else
					this.cmdShowHighPassInfo.Text = label;
            }
			else
			{
				// When the area closes, every button is reset to its closed text on both tabs.
				this.cmdShowLowPassFilterProperties.Text = "Properties >>";
				this.cmdShowLowPassInfo.Text = label;

				this.cmdShowHighPassFilterProperties.Text = "Properties >>";
				this.cmdShowHighPassInfo.Text = label;
			}
		}
	}
}

/*
 * Lays out a fixed-size, topmost print options window centered on its parent, with three group
 * boxes of check boxes and radio buttons for what to print and at what size, header and title
 * options, and four buttons. The constructor calls InitializeComponent, which builds every
 * control, before any control can be read.
 */
#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace MetWeather 
{
	public class PrintSelect : Form 
	{
		
		private Button Print;
		private Button Preview;
		private Button Setup;
		private Button Cancel;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private GroupBox groupBox3;
		private CheckBox checkDcc;
		private CheckBox checkDw;
		private CheckBox checkDe;
		private CheckBox checkDf;
		private CheckBox checkDccIcons;
		private CheckBox checkDfIcons;
		private CheckBox checkIlr;
		private CheckBox checkIus;
		private CheckBox checkIgf;
		private CheckBox checkIht;
		private CheckBox checkIlt;
		private CheckBox checkIwo;
		private CheckBox checkIws;
		private CheckBox checkIp;
		private CheckBox checkIw;
		private CheckBox checkIlrEnhance;
		private CheckBox checkSCcc;
		private CheckBox checkSCcImagery;
		private CheckBox checkSCf;
		private RadioButton radioSCcImageryFULL;
		private RadioButton radioSCcImagerySHRINK;
		private RadioButton radioSCfImagerySHRINK;
		private RadioButton radioSCfImageryFULL;
		private CheckBox checkSCforecast;
		private RadioButton radioSCforecastSHRINK;
		private RadioButton radioSCforecastFULL;
		/// <summary>
		/// Each size pair sits in its own panel, so a pair's two buttons exclude only each other.
		/// </summary>
		private Panel panelSCcImagery;
		private Panel panelSCfImagery;
		private Panel panelSCforecast;
		private CheckBox checkCompact;
		private CheckBox checkBox1;
		private CheckBox checkRemember;
		private CheckBox checkTitles;
		private CheckBox checkHeader;
		/// <summary>
		/// These two radio buttons are the only ones placed directly on the form, so choosing one
		/// clears the other.
		/// </summary>
		private RadioButton radioHeaderFirstPage;
		private RadioButton radioHeaderAllPages;
		private System.ComponentModel.Container components;

		public PrintSelect() 
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// The component container is released only on an explicit dispose, before the base
			// form releases its controls.
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Layout is suspended while controls are created, placed and added, then resumed without
		/// forcing a pass. Only Cancel gets a dialog result, so closing through it returns Cancel.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (PrintSelect));
			this.Print = new System.Windows.Forms.Button();
			this.Preview = new System.Windows.Forms.Button();
			this.Setup = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkDfIcons = new System.Windows.Forms.CheckBox();
			this.checkDccIcons = new System.Windows.Forms.CheckBox();
			this.checkDf = new System.Windows.Forms.CheckBox();
			this.checkDe = new System.Windows.Forms.CheckBox();
			this.checkDw = new System.Windows.Forms.CheckBox();
			this.checkDcc = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkIlrEnhance = new System.Windows.Forms.CheckBox();
			this.checkIw = new System.Windows.Forms.CheckBox();
			this.checkIp = new System.Windows.Forms.CheckBox();
			this.checkIws = new System.Windows.Forms.CheckBox();
			this.checkIwo = new System.Windows.Forms.CheckBox();
			this.checkIlt = new System.Windows.Forms.CheckBox();
			this.checkIht = new System.Windows.Forms.CheckBox();
			this.checkIgf = new System.Windows.Forms.CheckBox();
			this.checkIus = new System.Windows.Forms.CheckBox();
			this.checkIlr = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkCompact = new System.Windows.Forms.CheckBox();
			this.radioSCforecastSHRINK = new System.Windows.Forms.RadioButton();
			this.radioSCforecastFULL = new System.Windows.Forms.RadioButton();
			this.panelSCcImagery = new System.Windows.Forms.Panel();
			this.panelSCfImagery = new System.Windows.Forms.Panel();
			this.panelSCforecast = new System.Windows.Forms.Panel();
			this.checkSCforecast = new System.Windows.Forms.CheckBox();
			this.radioSCfImagerySHRINK = new System.Windows.Forms.RadioButton();
			this.radioSCfImageryFULL = new System.Windows.Forms.RadioButton();
			this.radioSCcImagerySHRINK = new System.Windows.Forms.RadioButton();
			this.radioSCcImageryFULL = new System.Windows.Forms.RadioButton();
			this.checkSCf = new System.Windows.Forms.CheckBox();
			this.checkSCcImagery = new System.Windows.Forms.CheckBox();
			this.checkSCcc = new System.Windows.Forms.CheckBox();
			this.checkRemember = new System.Windows.Forms.CheckBox();
			this.checkTitles = new System.Windows.Forms.CheckBox();
			this.checkHeader = new System.Windows.Forms.CheckBox();
			this.radioHeaderFirstPage = new System.Windows.Forms.RadioButton();
			this.radioHeaderAllPages = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// Print
			// 
			this.Print.Location = new System.Drawing.Point(368, 552);
			this.Print.Name = "Print";
			this.Print.TabIndex = 0;
			this.Print.Text = "Print...";
			// 
			// Preview
			// 
			this.Preview.Location = new System.Drawing.Point(264, 552);
			this.Preview.Name = "Preview";
			this.Preview.Size = new System.Drawing.Size(88, 23);
			this.Preview.TabIndex = 1;
			this.Preview.Text = "Print Preview";
			// 
			// Setup
			// 
			this.Setup.Location = new System.Drawing.Point(168, 552);
			this.Setup.Name = "Setup";
			this.Setup.Size = new System.Drawing.Size(85, 23);
			this.Setup.TabIndex = 2;
			this.Setup.Text = "Print Setup...";
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(8, 552);
			this.Cancel.Name = "Cancel";
			this.Cancel.TabIndex = 3;
			this.Cancel.Text = "Cancel";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkDfIcons);
			this.groupBox1.Controls.Add(this.checkDccIcons);
			this.groupBox1.Controls.Add(this.checkDf);
			this.groupBox1.Controls.Add(this.checkDe);
			this.groupBox1.Controls.Add(this.checkDw);
			this.groupBox1.Controls.Add(this.checkDcc);
			this.groupBox1.Location = new System.Drawing.Point(16, 224);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(416, 128);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Data";
			// 
			// checkDfIcons
			// 
			this.checkDfIcons.Location = new System.Drawing.Point(184, 96);
			this.checkDfIcons.Name = "checkDfIcons";
			this.checkDfIcons.Size = new System.Drawing.Size(144, 16);
			this.checkDfIcons.TabIndex = 5;
			this.checkDfIcons.Text = "Print Icons";
			// 
			// checkDccIcons
			// 
			this.checkDccIcons.Location = new System.Drawing.Point(184, 24);
			this.checkDccIcons.Name = "checkDccIcons";
			this.checkDccIcons.Size = new System.Drawing.Size(144, 16);
			this.checkDccIcons.TabIndex = 4;
			this.checkDccIcons.Text = "Print Icon";
			// 
			// checkDf
			// 
			this.checkDf.Location = new System.Drawing.Point(24, 96);
			this.checkDf.Name = "checkDf";
			this.checkDf.Size = new System.Drawing.Size(144, 16);
			this.checkDf.TabIndex = 3;
			this.checkDf.Text = "Forecast Only";
			// 
			// checkDe
			// 
			this.checkDe.Location = new System.Drawing.Point(24, 72);
			this.checkDe.Name = "checkDe";
			this.checkDe.Size = new System.Drawing.Size(144, 16);
			this.checkDe.TabIndex = 2;
			this.checkDe.Text = "Extrema Only";
			// 
			// checkDw
			// 
			this.checkDw.Location = new System.Drawing.Point(24, 48);
			this.checkDw.Name = "checkDw";
			this.checkDw.Size = new System.Drawing.Size(144, 16);
			this.checkDw.TabIndex = 1;
			this.checkDw.Text = "N.W.S. Warnings";
			// 
			// checkDcc
			// 
			this.checkDcc.Location = new System.Drawing.Point(24, 24);
			this.checkDcc.Name = "checkDcc";
			this.checkDcc.Size = new System.Drawing.Size(144, 16);
			this.checkDcc.TabIndex = 0;
			this.checkDcc.Text = "Current Conditions Grid";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkIlrEnhance);
			this.groupBox2.Controls.Add(this.checkIw);
			this.groupBox2.Controls.Add(this.checkIp);
			this.groupBox2.Controls.Add(this.checkIws);
			this.groupBox2.Controls.Add(this.checkIwo);
			this.groupBox2.Controls.Add(this.checkIlt);
			this.groupBox2.Controls.Add(this.checkIht);
			this.groupBox2.Controls.Add(this.checkIgf);
			this.groupBox2.Controls.Add(this.checkIus);
			this.groupBox2.Controls.Add(this.checkIlr);
			this.groupBox2.Location = new System.Drawing.Point(16, 360);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(416, 152);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Imagery";
			// 
			// checkIlrEnhance
			// 
			this.checkIlrEnhance.Location = new System.Drawing.Point(192, 24);
			this.checkIlrEnhance.Name = "checkIlrEnhance";
			this.checkIlrEnhance.Size = new System.Drawing.Size(144, 16);
			this.checkIlrEnhance.TabIndex = 10;
			this.checkIlrEnhance.Text = "Enhance Local Radar";
			// 
			// checkIw
			// 
			this.checkIw.Location = new System.Drawing.Point(224, 72);
			this.checkIw.Name = "checkIw";
			this.checkIw.Size = new System.Drawing.Size(144, 16);
			this.checkIw.TabIndex = 9;
			this.checkIw.Text = "Wave Height";
			// 
			// checkIp
			// 
			this.checkIp.Location = new System.Drawing.Point(224, 48);
			this.checkIp.Name = "checkIp";
			this.checkIp.Size = new System.Drawing.Size(144, 16);
			this.checkIp.TabIndex = 8;
			this.checkIp.Text = "Precipitation";
			// 
			// checkIws
			// 
			this.checkIws.Location = new System.Drawing.Point(224, 120);
			this.checkIws.Name = "checkIws";
			this.checkIws.Size = new System.Drawing.Size(144, 16);
			this.checkIws.TabIndex = 7;
			this.checkIws.Text = "Wind Speed";
			// 
			// checkIwo
			// 
			this.checkIwo.Location = new System.Drawing.Point(224, 96);
			this.checkIwo.Name = "checkIwo";
			this.checkIwo.Size = new System.Drawing.Size(144, 16);
			this.checkIwo.TabIndex = 6;
			this.checkIwo.Text = "Weather Outlook";
			// 
			// checkIlt
			// 
			this.checkIlt.Location = new System.Drawing.Point(24, 120);
			this.checkIlt.Name = "checkIlt";
			this.checkIlt.Size = new System.Drawing.Size(144, 16);
			this.checkIlt.TabIndex = 5;
			this.checkIlt.Text = "Low Temperatures";
			// 
			// checkIht
			// 
			this.checkIht.Location = new System.Drawing.Point(24, 96);
			this.checkIht.Name = "checkIht";
			this.checkIht.Size = new System.Drawing.Size(144, 16);
			this.checkIht.TabIndex = 4;
			this.checkIht.Text = "High Temperatures";
			// 
			// checkIgf
			// 
			this.checkIgf.Location = new System.Drawing.Point(24, 72);
			this.checkIgf.Name = "checkIgf";
			this.checkIgf.Size = new System.Drawing.Size(144, 16);
			this.checkIgf.TabIndex = 3;
			this.checkIgf.Text = "Graphical Forecast";
			// 
			// checkIus
			// 
			this.checkIus.Location = new System.Drawing.Point(24, 48);
			this.checkIus.Name = "checkIus";
			this.checkIus.Size = new System.Drawing.Size(144, 16);
			this.checkIus.TabIndex = 2;
			this.checkIus.Text = "US Radar";
			// 
			// checkIlr
			// 
			this.checkIlr.Location = new System.Drawing.Point(24, 24);
			this.checkIlr.Name = "checkIlr";
			this.checkIlr.Size = new System.Drawing.Size(144, 16);
			this.checkIlr.TabIndex = 1;
			this.checkIlr.Text = "Local Radar....";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.checkBox1);
			this.groupBox3.Controls.Add(this.checkCompact);
			this.groupBox3.Controls.Add(this.panelSCforecast);
			this.groupBox3.Controls.Add(this.checkSCforecast);
			this.groupBox3.Controls.Add(this.panelSCfImagery);
			this.groupBox3.Controls.Add(this.panelSCcImagery);
			this.groupBox3.Controls.Add(this.checkSCf);
			this.groupBox3.Controls.Add(this.checkSCcImagery);
			this.groupBox3.Controls.Add(this.checkSCcc);
			this.groupBox3.Location = new System.Drawing.Point(16, 48);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(416, 168);
			this.groupBox3.TabIndex = 6;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Printing  Shortcuts";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(24, 144);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(192, 16);
			this.checkBox1.TabIndex = 12;
			this.checkBox1.Text = "Print Everything - Full Size";
			// 
			// checkCompact
			// 
			this.checkCompact.Location = new System.Drawing.Point(24, 120);
			this.checkCompact.Name = "checkCompact";
			this.checkCompact.Size = new System.Drawing.Size(336, 16);
			this.checkCompact.TabIndex = 11;
			this.checkCompact.Text = "Compact Summary (Everything on as few pages as possible)";
			// 
			// panelSCforecast
			// 
			this.panelSCforecast.Controls.Add(this.radioSCforecastSHRINK);
			this.panelSCforecast.Controls.Add(this.radioSCforecastFULL);
			this.panelSCforecast.Location = new System.Drawing.Point(216, 96);
			this.panelSCforecast.Size = new System.Drawing.Size(192, 16);
			// 
			// radioSCforecastSHRINK
			// 
			this.radioSCforecastSHRINK.Location = new System.Drawing.Point(0, 0);
			this.radioSCforecastSHRINK.Name = "radioSCforecastSHRINK";
			this.radioSCforecastSHRINK.Size = new System.Drawing.Size(120, 16);
			this.radioSCforecastSHRINK.TabIndex = 10;
			this.radioSCforecastSHRINK.Text = "Shrink - One Page";
			// 
			// radioSCforecastFULL
			// 
			this.radioSCforecastFULL.Location = new System.Drawing.Point(120, 0);
			this.radioSCforecastFULL.Name = "radioSCforecastFULL";
			this.radioSCforecastFULL.Size = new System.Drawing.Size(72, 16);
			this.radioSCforecastFULL.TabIndex = 9;
			this.radioSCforecastFULL.Text = "Full Size";
			// 
			// checkSCforecast
			// 
			this.checkSCforecast.Location = new System.Drawing.Point(24, 96);
			this.checkSCforecast.Name = "checkSCforecast";
			this.checkSCforecast.Size = new System.Drawing.Size(192, 16);
			this.checkSCforecast.TabIndex = 8;
			this.checkSCforecast.Text = "Forecast";
			// 
			// panelSCfImagery
			// 
			this.panelSCfImagery.Controls.Add(this.radioSCfImagerySHRINK);
			this.panelSCfImagery.Controls.Add(this.radioSCfImageryFULL);
			this.panelSCfImagery.Location = new System.Drawing.Point(216, 72);
			this.panelSCfImagery.Size = new System.Drawing.Size(192, 16);
			// 
			// radioSCfImagerySHRINK
			// 
			this.radioSCfImagerySHRINK.Location = new System.Drawing.Point(0, 0);
			this.radioSCfImagerySHRINK.Name = "radioSCfImagerySHRINK";
			this.radioSCfImagerySHRINK.Size = new System.Drawing.Size(120, 16);
			this.radioSCfImagerySHRINK.TabIndex = 7;
			this.radioSCfImagerySHRINK.Text = "Shrink - One Page";
			// 
			// radioSCfImageryFULL
			// 
			this.radioSCfImageryFULL.Location = new System.Drawing.Point(120, 0);
			this.radioSCfImageryFULL.Name = "radioSCfImageryFULL";
			this.radioSCfImageryFULL.Size = new System.Drawing.Size(72, 16);
			this.radioSCfImageryFULL.TabIndex = 6;
			this.radioSCfImageryFULL.Text = "Full Size";
			// 
			// panelSCcImagery
			// 
			this.panelSCcImagery.Controls.Add(this.radioSCcImagerySHRINK);
			this.panelSCcImagery.Controls.Add(this.radioSCcImageryFULL);
			this.panelSCcImagery.Location = new System.Drawing.Point(216, 48);
			this.panelSCcImagery.Size = new System.Drawing.Size(192, 16);
			// 
			// radioSCcImagerySHRINK
			// 
			this.radioSCcImagerySHRINK.Location = new System.Drawing.Point(0, 0);
			this.radioSCcImagerySHRINK.Name = "radioSCcImagerySHRINK";
			this.radioSCcImagerySHRINK.Size = new System.Drawing.Size(120, 16);
			this.radioSCcImagerySHRINK.TabIndex = 5;
			this.radioSCcImagerySHRINK.Text = "Shrink - One Page";
			// 
			// radioSCcImageryFULL
			// 
			this.radioSCcImageryFULL.Location = new System.Drawing.Point(120, 0);
			this.radioSCcImageryFULL.Name = "radioSCcImageryFULL";
			this.radioSCcImageryFULL.Size = new System.Drawing.Size(72, 16);
			this.radioSCcImageryFULL.TabIndex = 4;
			this.radioSCcImageryFULL.Text = "Full Size";
			// 
			// checkSCf
			// 
			this.checkSCf.Location = new System.Drawing.Point(24, 72);
			this.checkSCf.Name = "checkSCf";
			this.checkSCf.Size = new System.Drawing.Size(192, 16);
			this.checkSCf.TabIndex = 3;
			this.checkSCf.Text = "Forecast Imagery Only";
			// 
			// checkSCcImagery
			// 
			this.checkSCcImagery.Location = new System.Drawing.Point(24, 48);
			this.checkSCcImagery.Name = "checkSCcImagery";
			this.checkSCcImagery.Size = new System.Drawing.Size(192, 16);
			this.checkSCcImagery.TabIndex = 2;
			this.checkSCcImagery.Text = "Current Conditions Imagery Only";
			// 
			// checkSCcc
			// 
			this.checkSCcc.Location = new System.Drawing.Point(24, 24);
			this.checkSCcc.Name = "checkSCcc";
			this.checkSCcc.Size = new System.Drawing.Size(144, 16);
			this.checkSCcc.TabIndex = 1;
			this.checkSCcc.Text = "Current Conditions";
			// 
			// checkRemember
			// 
			this.checkRemember.Location = new System.Drawing.Point(40, 520);
			this.checkRemember.Name = "checkRemember";
			this.checkRemember.Size = new System.Drawing.Size(160, 16);
			this.checkRemember.TabIndex = 7;
			this.checkRemember.Text = "Remember these Settings";
			// 
			// checkTitles
			// 
			this.checkTitles.Location = new System.Drawing.Point(24, 16);
			this.checkTitles.Name = "checkTitles";
			this.checkTitles.Size = new System.Drawing.Size(80, 16);
			this.checkTitles.TabIndex = 8;
			this.checkTitles.Text = "Print Titles";
			// 
			// checkHeader
			// 
			this.checkHeader.Location = new System.Drawing.Point(104, 16);
			this.checkHeader.Name = "checkHeader";
			this.checkHeader.Size = new System.Drawing.Size(136, 16);
			this.checkHeader.TabIndex = 9;
			this.checkHeader.Text = "Print Location Header";
			// 
			// radioHeaderFirstPage
			// 
			this.radioHeaderFirstPage.Location = new System.Drawing.Point(248, 16);
			this.radioHeaderFirstPage.Name = "radioHeaderFirstPage";
			this.radioHeaderFirstPage.Size = new System.Drawing.Size(104, 16);
			this.radioHeaderFirstPage.TabIndex = 10;
			this.radioHeaderFirstPage.Text = "First Page Only";
			// 
			// radioHeaderAllPages
			// 
			this.radioHeaderAllPages.Location = new System.Drawing.Point(352, 16);
			this.radioHeaderAllPages.Name = "radioHeaderAllPages";
			this.radioHeaderAllPages.Size = new System.Drawing.Size(72, 16);
			this.radioHeaderAllPages.TabIndex = 11;
			this.radioHeaderAllPages.Text = "All Pages";
			// 
			// PrintSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(448, 581);
			this.Controls.Add(this.radioHeaderAllPages);
			this.Controls.Add(this.radioHeaderFirstPage);
			this.Controls.Add(this.checkHeader);
			this.Controls.Add(this.checkTitles);
			this.Controls.Add(this.checkRemember);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Setup);
			this.Controls.Add(this.Preview);
			this.Controls.Add(this.Print);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject ("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Print Options...";
			this.TopMost = true;
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

/*
 * Shows a small modal options window that edits the floating tab's settings, which are held in
 * static fields on TemperatureForm and FormTool. The constructor reads the current settings into
 * the controls and keeps a snapshot of them. Each control's handler writes its new value straight
 * into TemperatureForm while the window is open, and raises FormTool's repaint or resize flags. OK
 * raises the flags for whatever changed and closes. Cancel writes the snapshot back and raises
 * every flag so the tab redraws with the restored values.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SourceGrid2;
namespace MetWeather
{
	using Temperature;
	
	public class Form4Tool : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton radioGray;
		private System.Windows.Forms.RadioButton radioYellow;
		private System.Windows.Forms.Button Cancela;
		private System.Windows.Forms.Button OKa;

		private System.ComponentModel.Container components;
		private System.Windows.Forms.RadioButton radioWG;
		private System.Windows.Forms.RadioButton radioWS;
		private System.Windows.Forms.RadioButton radioBa;
		private System.Windows.Forms.RadioButton radioRH;
		private System.Windows.Forms.RadioButton radioDew;
		private System.Windows.Forms.RadioButton radioTemp;
		private System.Windows.Forms.RadioButton radioHI;
		private System.Windows.Forms.RadioButton radioWC;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// These four State fields hold the settings as they were when the window opened, and only
		/// Cancela_Click reads them back.
		/// </summary>
		private string colorState = "";
		private string dataState = "";
		/// <summary>
		/// Set by the colour and data handlers, and read by OKa_Click to decide which FormTool
		/// flags to raise again.
		/// </summary>
		private bool colorChange;
		private bool dataChange;
		/// <summary>
		/// These follow the checkboxes' current state, unlike radarState and cloudsState, which
		/// keep the opening value.
		/// </summary>
		private bool addRadar;
		private bool addClouds;
		private bool radarState;
		private bool cloudsState;

		private string m_imagePath = Application.StartupPath+@"\data";
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox checkRadar;
		private System.Windows.Forms.CheckBox checkClouds;
		/// <summary>
		/// InitializeComponent runs first, so the CheckedChanged handlers are already wired when
		/// the settings are loaded below.
		/// </summary>
		public Form4Tool()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The tooltip is created only when TemperatureForm.showToolTip is set. Otherwise the
			// controls have no hover help.
			if (TemperatureForm.showToolTip)
			{
				System.Windows.Forms.ToolTip showTip = new System.Windows.Forms.ToolTip(components = new System.ComponentModel.Container());
				showTip.AutoPopDelay = 50000; 
				showTip.InitialDelay = 250;
				showTip.ReshowDelay = 10;
				showTip.ShowAlways = true;
				showTip.SetToolTip(this.radioYellow, "Choose yellow as the background color of the Window Tab");
				showTip.SetToolTip(this.radioGray, "Choose gray as the background color of the Window Tab");
				showTip.SetToolTip(this.checkRadar, "Show the Current Local Radar (zoomed region from the main interface) in the Window Tab (Large tab only)");
				showTip.SetToolTip(this.checkClouds, "Show the Current Cloud Conditions in the Window Tab (Large tab only)");
				showTip.SetToolTip(this.radioTemp, "Show the Current, High, and Low Temperature\r\nin the Window Tab (Small tab only)");
				showTip.SetToolTip(this.radioDew, "Show the Current, High, and Low Dew Point\r\nin the Window Tab (Small tab only)");
				showTip.SetToolTip(this.radioRH, "Show the Current, High, and Low Relative Humidity\r\nin the Window Tab (Small tab only)");
				showTip.SetToolTip(this.radioBa, "Show the Current, High, and Low Barometric Pressure\r\nin the Window Tab (Small tab only)");
				showTip.SetToolTip(this.radioWS, "Show the Current, High, and Low Wind Speeds\r\nin the Window Tab (Small tab only)");
				showTip.SetToolTip(this.radioWG, "Show the Current, High, and Low Wind Gusts\r\nin the Window Tab (Small tab only)");
				showTip.SetToolTip(this.radioHI, "Show the Current, High, and Low Heat Index\r\nin the Window Tab (Small tab only)");
				showTip.SetToolTip(this.radioWC, "Show the Current, High, and Low Wind Chill\r\nin the Window Tab (Small tab only)");
				showTip.SetToolTip(this.Cancela, "Close this window without changing anything.");
				showTip.SetToolTip(this.OKa, "Apply these settings.");
			}
		
			// Only "Yellow" and "Gray" are matched. Any other value leaves both colour radios
			// clear.
			if(TemperatureForm.TemperatureLocColor!=null)
			{
				switch(TemperatureForm.TemperatureLocColor)
				{
					case "Yellow":
						// Setting Checked raises radioYellow_CheckedChanged, which writes the same
						// colour back and sets both colorChange flags.
						this.radioYellow.Checked = true;
						colorState = "Yellow";
						break;
					case "Gray":
						this.radioGray.Checked = true;
						colorState = "Gray";
						break;
				}
			}
			// Each code matches one radio and the tag its handler writes, for example "BP" for
			// radioBa. An unknown code leaves every data radio clear and dataState empty.
			switch(TemperatureForm.TemperatureLocSmData)
			{
				case "T":
					this.radioTemp.Checked = true;
					dataState = "T";
					break;
				case "DP":
					this.radioDew.Checked = true;
					dataState = "DP";
					break;
				case "RH":
					this.radioRH.Checked = true;
					dataState = "RH";
					break;
				case "BP":
					this.radioBa.Checked = true;
					dataState = "BP";
					break;
				case "WS":
					this.radioWS.Checked = true;
					dataState = "WS";
					break;
				case "WG":
					this.radioWG.Checked = true;
					dataState = "WG";
					break;
				case "HI":
					this.radioHI.Checked = true;
					dataState = "HI";
					break;
				case "WC":
					this.radioWC.Checked = true;
					dataState = "WC";
					break;
			}
			// Setting Checked to true raises checkClouds_CheckedChanged, which also sets
			// FormTool.sizeChange and paintClouds. Setting it to false on a box that is already
			// clear raises nothing.
			if (TemperatureForm.TemperatureLocClouds)
			{
				this.checkClouds.Checked = true;
				addClouds = true;
				cloudsState = true;
			}
			else
			{
				this.checkClouds.Checked = false;
				addClouds = false;
				cloudsState = false;
			}

			if (TemperatureForm.TemperatureLocRadar)
			{
				this.checkRadar.Checked = true;
				addRadar = true;
				radarState = true;
			}
			else
			{
				this.checkRadar.Checked = false;
				addRadar = false;
				radarState = false;
			}
		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// The code reacts only to key-down and system-key-down messages, so F1 opens help once
			// per press and not again on key-up.
			if(msg.Msg==0x100 || msg.Msg==0x104)
			{
				switch (keyData)
				{
					case Keys.F1: 
						Help.ShowHelp(this, TemperatureForm.helpPath, HelpNavigator.Topic, @"application_display_options___.htm");
						break;
				}	
			} 
			// The base call still runs for every key, F1 included, so normal keyboard handling is
			// kept.
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form4Tool));
			this.radioGray = new System.Windows.Forms.RadioButton();
			this.radioYellow = new System.Windows.Forms.RadioButton();
			this.Cancela = new System.Windows.Forms.Button();
			this.OKa = new System.Windows.Forms.Button();
			this.radioWG = new System.Windows.Forms.RadioButton();
			this.radioWS = new System.Windows.Forms.RadioButton();
			this.radioBa = new System.Windows.Forms.RadioButton();
			this.radioRH = new System.Windows.Forms.RadioButton();
			this.radioDew = new System.Windows.Forms.RadioButton();
			this.radioTemp = new System.Windows.Forms.RadioButton();
			this.radioHI = new System.Windows.Forms.RadioButton();
			this.radioWC = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.checkRadar = new System.Windows.Forms.CheckBox();
			this.checkClouds = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioGray
			// 
			this.radioGray.Location = new System.Drawing.Point(8, 48);
			this.radioGray.Name = "radioGray";
			this.radioGray.Size = new System.Drawing.Size(56, 16);
			this.radioGray.TabIndex = 15;
			this.radioGray.Text = "Gray";
			this.radioGray.CheckedChanged += new System.EventHandler(this.radioGray_CheckedChanged);
			// 
			// radioYellow
			// 
			this.radioYellow.Location = new System.Drawing.Point(8, 24);
			this.radioYellow.Name = "radioYellow";
			this.radioYellow.Size = new System.Drawing.Size(56, 16);
			this.radioYellow.TabIndex = 14;
			this.radioYellow.Text = "Yellow";
			this.radioYellow.CheckedChanged += new System.EventHandler(this.radioYellow_CheckedChanged);
			// 
			// Cancela
			// 
			this.Cancela.Location = new System.Drawing.Point(224, 248);
			this.Cancela.Name = "Cancela";
			this.Cancela.Size = new System.Drawing.Size(64, 23);
			this.Cancela.TabIndex = 17;
			this.Cancela.Text = "Cancel";
			this.Cancela.Click += new System.EventHandler(this.Cancela_Click);
			// 
			// OKa
			// 
			this.OKa.Location = new System.Drawing.Point(8, 248);
			this.OKa.Name = "OKa";
			this.OKa.Size = new System.Drawing.Size(64, 23);
			this.OKa.TabIndex = 16;
			this.OKa.Text = "OK";
			this.OKa.Click += new System.EventHandler(this.OKa_Click);
			// 
			// radioWG
			// 
			this.radioWG.Location = new System.Drawing.Point(8, 144);
			this.radioWG.Name = "radioWG";
			this.radioWG.Size = new System.Drawing.Size(96, 16);
			this.radioWG.TabIndex = 27;
			this.radioWG.Text = "Wind Gusts";
			this.radioWG.CheckedChanged += new System.EventHandler(this.radioWG_CheckedChanged);
			// 
			// radioWS
			// 
			this.radioWS.Location = new System.Drawing.Point(8, 120);
			this.radioWS.Name = "radioWS";
			this.radioWS.Size = new System.Drawing.Size(88, 16);
			this.radioWS.TabIndex = 26;
			this.radioWS.Text = "Wind Speed";
			this.radioWS.CheckedChanged += new System.EventHandler(this.radioWS_CheckedChanged);
			// 
			// radioBa
			// 
			this.radioBa.Location = new System.Drawing.Point(8, 96);
			this.radioBa.Name = "radioBa";
			this.radioBa.Size = new System.Drawing.Size(128, 16);
			this.radioBa.TabIndex = 25;
			this.radioBa.Text = "Barometric Pressure";
			this.radioBa.CheckedChanged += new System.EventHandler(this.radioBa_CheckedChanged);
			// 
			// radioRH
			// 
			this.radioRH.Location = new System.Drawing.Point(8, 72);
			this.radioRH.Name = "radioRH";
			this.radioRH.Size = new System.Drawing.Size(112, 16);
			this.radioRH.TabIndex = 24;
			this.radioRH.Text = "Relative Humidity";
			this.radioRH.CheckedChanged += new System.EventHandler(this.radioRH_CheckedChanged);
			// 
			// radioDew
			// 
			this.radioDew.Location = new System.Drawing.Point(8, 48);
			this.radioDew.Name = "radioDew";
			this.radioDew.Size = new System.Drawing.Size(80, 16);
			this.radioDew.TabIndex = 23;
			this.radioDew.Text = "Dew Point";
			this.radioDew.CheckedChanged += new System.EventHandler(this.radioDew_CheckedChanged);
			// 
			// radioTemp
			// 
			this.radioTemp.Location = new System.Drawing.Point(8, 24);
			this.radioTemp.Name = "radioTemp";
			this.radioTemp.Size = new System.Drawing.Size(88, 16);
			this.radioTemp.TabIndex = 22;
			this.radioTemp.Text = "Temperature";
			this.radioTemp.CheckedChanged += new System.EventHandler(this.radioTemp_CheckedChanged);
			// 
			// radioHI
			// 
			this.radioHI.Location = new System.Drawing.Point(8, 168);
			this.radioHI.Name = "radioHI";
			this.radioHI.Size = new System.Drawing.Size(96, 16);
			this.radioHI.TabIndex = 28;
			this.radioHI.Text = "Heat Index";
			this.radioHI.CheckedChanged += new System.EventHandler(this.radioHI_CheckedChanged);
			// 
			// radioWC
			// 
			this.radioWC.Location = new System.Drawing.Point(8, 192);
			this.radioWC.Name = "radioWC";
			this.radioWC.Size = new System.Drawing.Size(96, 16);
			this.radioWC.TabIndex = 29;
			this.radioWC.Text = "Wind Chill";
			this.radioWC.CheckedChanged += new System.EventHandler(this.radioWC_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.radioGray);
			this.groupBox1.Controls.Add(this.radioYellow);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(104, 80);
			this.groupBox1.TabIndex = 31;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Tab Color";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Location = new System.Drawing.Point(72, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 16);
			this.label2.TabIndex = 34;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(252)), ((System.Byte)(255)), ((System.Byte)(221)));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(72, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 16);
			this.label1.TabIndex = 33;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioRH);
			this.groupBox2.Controls.Add(this.radioWG);
			this.groupBox2.Controls.Add(this.radioDew);
			this.groupBox2.Controls.Add(this.radioWS);
			this.groupBox2.Controls.Add(this.radioBa);
			this.groupBox2.Controls.Add(this.radioHI);
			this.groupBox2.Controls.Add(this.radioTemp);
			this.groupBox2.Controls.Add(this.radioWC);
			this.groupBox2.Location = new System.Drawing.Point(128, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(144, 216);
			this.groupBox2.TabIndex = 32;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Small Tab Data";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.checkRadar);
			this.groupBox3.Controls.Add(this.checkClouds);
			this.groupBox3.Location = new System.Drawing.Point(16, 104);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(104, 128);
			this.groupBox3.TabIndex = 33;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Large Tab";
			// 
			// checkRadar
			// 
			this.checkRadar.Location = new System.Drawing.Point(8, 32);
			this.checkRadar.Name = "checkRadar";
			this.checkRadar.Size = new System.Drawing.Size(88, 16);
			this.checkRadar.TabIndex = 34;
			this.checkRadar.Text = "Show Radar";
			this.checkRadar.CheckedChanged += new System.EventHandler(this.checkRadar_CheckedChanged);
			// 
			// checkClouds
			// 
			this.checkClouds.Location = new System.Drawing.Point(8, 64);
			this.checkClouds.Name = "checkClouds";
			this.checkClouds.Size = new System.Drawing.Size(88, 32);
			this.checkClouds.TabIndex = 34;
			this.checkClouds.Text = "Show Cloud Icon";
			this.checkClouds.CheckedChanged += new System.EventHandler(this.checkClouds_CheckedChanged);
			// 
			// Form4Tool
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.Cancela);
			this.Controls.Add(this.OKa);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form4Tool";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Additional Tab Options [F1 for Help]";
			this.TopMost = true;
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The handlers have already stored the new settings in TemperatureForm, so OK only raises
		/// the FormTool flags again for the parts that changed. It never sets FormTool.sizeChange,
		/// which is left as the checkbox handlers set it.
		/// </summary>
		private void OKa_Click(object sender, System.EventArgs e)
		{
			if (colorChange)
			{
				FormTool.colorChange = true;
			}
			if (dataChange)
			{
				FormTool.dataChange = true;
			}
			// addRadar follows the checkbox, so a box that is ticked, whether at open or later,
			// requests radar painting again here.
			if (addRadar)
			{
				FormTool.paintRadar = true;
				FormTool.addRadar = true;
			}
			if (addClouds)
			{
				FormTool.paintClouds = true;
				FormTool.addClouds = true;
			}
			this.Close();

		}

		/// <summary>
		/// The snapshot taken in the constructor undoes every write the handlers made. All repaint
		/// and resize flags are raised because the code does not track which settings were touched.
		/// </summary>
		private void Cancela_Click(object sender, System.EventArgs e)
		{
			TemperatureForm.TemperatureLocColor = colorState;
			TemperatureForm.TemperatureLocSmData = dataState;
			TemperatureForm.TemperatureLocRadar = radarState;
			TemperatureForm.TemperatureLocClouds = cloudsState;
			FormTool.paintClouds = true;
			FormTool.paintRadar = true;
			FormTool.dataChange = true;
			FormTool.colorChange = true;
			FormTool.sizeChange = true;
			this.Close();	
		}

	
		/// <summary>
		/// The handler never reads Checked, so it also runs when this radio is cleared as Gray is
		/// chosen. radioGray_CheckedChanged then writes its own colour.
		/// </summary>
		private void radioYellow_CheckedChanged(object sender, System.EventArgs e)
		{
			TemperatureForm.TemperatureLocColor = "Yellow";
			FormTool.colorChange = true;
			colorChange = true;
		}

		private void radioGray_CheckedChanged(object sender, System.EventArgs e)
		{
			TemperatureForm.TemperatureLocColor = "Gray";
			FormTool.colorChange = true;
			colorChange = true;
		}


		/// <summary>
		/// The small-tab data code is always stored. A redraw is requested only when
		/// TemperatureLocSm is set, so otherwise OK raises no data flag.
		/// </summary>
		private void radioTemp_CheckedChanged(object sender, System.EventArgs e)
		{
			TemperatureForm.TemperatureLocSmData = "T";
			if (TemperatureForm.TemperatureLocSm)
			{
				FormTool.dataChange = true;
				dataChange = true;
			}
		}

		/// <summary>
		/// Same pattern as radioTemp_CheckedChanged: the tag "DP" is stored when the radio is
		/// checked or cleared.
		/// </summary>
		private void radioDew_CheckedChanged(object sender, System.EventArgs e)
		{
			TemperatureForm.TemperatureLocSmData = "DP";
			if (TemperatureForm.TemperatureLocSm)
			{
				FormTool.dataChange = true;
				dataChange = true;
			}
		}

		private void radioRH_CheckedChanged(object sender, System.EventArgs e)
		{
			TemperatureForm.TemperatureLocSmData = "RH";
			if (TemperatureForm.TemperatureLocSm)
			{
				FormTool.dataChange = true;
				dataChange = true;
			}
		}

		/// <summary>
		/// This one stores "BP", the tag the constructor maps back to radioBa.
		/// </summary>
		private void radioBa_CheckedChanged(object sender, System.EventArgs e)
		{
			TemperatureForm.TemperatureLocSmData = "BP";
			if (TemperatureForm.TemperatureLocSm)
			{
				FormTool.dataChange = true;
				dataChange = true;
			}
		}

		private void radioWS_CheckedChanged(object sender, System.EventArgs e)
		{
			TemperatureForm.TemperatureLocSmData = "WS";
			if (TemperatureForm.TemperatureLocSm)
			{
				FormTool.dataChange = true;
				dataChange = true;
			}
		}

		private void radioWG_CheckedChanged(object sender, System.EventArgs e)
		{
			TemperatureForm.TemperatureLocSmData = "WG";
			if (TemperatureForm.TemperatureLocSm)
			{
				FormTool.dataChange = true;
				dataChange = true;
			}
		}

		private void radioHI_CheckedChanged(object sender, System.EventArgs e)
		{
			TemperatureForm.TemperatureLocSmData = "HI";
			if (TemperatureForm.TemperatureLocSm)
			{
				FormTool.dataChange = true;
				dataChange = true;
			}
		}

		/// <summary>
		/// This one stores "WC", the last of the eight data codes.
		/// </summary>
		private void radioWC_CheckedChanged(object sender, System.EventArgs e)
		{
			TemperatureForm.TemperatureLocSmData = "WC";
			if (TemperatureForm.TemperatureLocSm)
			{
				FormTool.dataChange = true;
				dataChange = true;
			}
		}

		/// <summary>
		/// Either way the large tab's size changes, so sizeChange is raised in both branches. Only
		/// paintRadar follows the box.
		/// </summary>
		private void checkRadar_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.checkRadar.Checked)
			{
				TemperatureForm.TemperatureLocRadar = true;
				addRadar = true;
				FormTool.sizeChange = true;
				FormTool.paintRadar = true;
			}
			else
			{
				TemperatureForm.TemperatureLocRadar = false;
				addRadar = false;
				FormTool.sizeChange = true;
				FormTool.paintRadar = false;
			}
		}

		/// <summary>
		/// Mirrors checkRadar_CheckedChanged for the cloud icon. It updates TemperatureLocClouds,
		/// addClouds and paintClouds, and always raises sizeChange.
		/// </summary>
		private void checkClouds_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.checkClouds.Checked)
			{
				TemperatureForm.TemperatureLocClouds = true;
				addClouds = true;
				FormTool.sizeChange = true;
				FormTool.paintClouds = true;
			}
			else
			{
				TemperatureForm.TemperatureLocClouds = false;
				addClouds = false;
				FormTool.sizeChange = true;
				FormTool.paintClouds = false;
			}
		}
	}
}

/*
 * Implements the modal Display Options dialog, which edits display settings held in static fields
 * of Temperature.TemperatureForm. The constructor copies those settings into the controls and
 * snapshots them into private fields. Control handlers write some changes straight back to the
 * statics as the user clicks, and set flags telling FormTool what to redraw. OKa_Click writes the
 * remaining choices and raises refreshTool. Cancela_Click, and closing by the title bar, write
 * the snapshots back instead. F1 and Ctrl+Q are caught in ProcessCmdKey.
 */
#region Using directives

using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

#endregion

namespace MetWeather
{
	public class Form4 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Button OKa;
		private System.Windows.Forms.Button Cancela;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioGrid;
		private System.Windows.Forms.RadioButton radioLCD;
		private System.Windows.Forms.RadioButton radioOrange;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioWindow;
		private System.Windows.Forms.RadioButton radioTask;
		private System.Windows.Forms.TrackBar trackBar1;
		/// <summary>
		/// Opacity as a fraction from 0.30 to 1.00, updated only while the user drags the track
		/// bar.
		/// </summary>
		public static float opac;
		/// <summary>
		/// Set to true by OK or by any opacity change, so other code knows the Window Tab must be
		/// redrawn.
		/// </summary>
		public static bool refreshTool;
        /// <summary>
        /// The change flags below record which Window Tab settings changed, and OKa_Click passes
        /// them on to FormTool.
        /// </summary>
        bool opChange;
        bool dockChg;
        bool sizeChange;
        /// <summary>
        /// Snapshots of the settings taken in the constructor, so Cancela_Click can put them back.
        /// </summary>
        bool dockState;
        bool freeState;
        bool smState;
        bool taskState;
        int opState;
        private System.Windows.Forms.RadioButton radioTop;
        private System.Windows.Forms.RadioButton radioBot;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radioSm;
        private System.Windows.Forms.RadioButton radioLg;
        private System.Windows.Forms.Button buttonOptions;
		private System.ComponentModel.Container components = null;

		public Form4()
		{
			InitializeComponent();
            

            
            
			// The tooltips are created only when the main form has tooltips switched on.
			if (Temperature.TemperatureForm.showToolTip)
			{
				ToolTip ToolTip1 = new ToolTip(components = new System.ComponentModel.Container());
				ToolTip1.AutoPopDelay = 50000;
				ToolTip1.InitialDelay = 250;
				ToolTip1.ReshowDelay = 10;
				ToolTip1.ShowAlways = true;

				ToolTip1.SetToolTip(this.radioGrid, "Select to show data in a grid format in the main interface");
				ToolTip1.SetToolTip(this.radioLCD, "Select to show data in an LCD Panel in the main interface");
				ToolTip1.SetToolTip(this.radioOrange, "Select to show data in a Orange LCD Panel in the main interface");

				ToolTip1.SetToolTip(this.radioTask, "Select to show the current temperature in the Windows TaskBar (Tray)\r\n" +
					"This also disables the \"Floating\" Window Tab on the right side of your screen.");
				ToolTip1.SetToolTip(this.radioWindow, "Select to show the \"Floating\" Window Tab on the right side of your screen.\r\n" +
					"Additional options for the Window Tab are on the right, or you may access those options\r\n" +
					"by right-clicking on the Window Tab itself.");

				ToolTip1.SetToolTip(this.radioTop, "Select to dock the Window Tab to the right side of your screen.\r\n" +
					"You can drag the Window Tab anywhere vertically, but remains \"glued\" to the right side at all times");
                ToolTip1.SetToolTip(this.radioBot, "Select to un-dock the Window Tab, allowing\r\n" +
                    "you to drag the Window Tab anywhere on the screen.");
				

                ToolTip1.SetToolTip(this.radioSm, "Select to display the small Window Tab, showing a data element\r\n" +
                    "of your choosing (available by clicking the \"More...\" button on the right).");

                ToolTip1.SetToolTip(this.radioLg, "Select to display the Large Window Tab, showing all current values,\r\n" +
                    "and, optionally, the Current Local Radar Image and Current Cloud\r\n" +
                    "Conditions (more options by clicking the \"More...\" button on the right).");

                ToolTip1.SetToolTip(this.trackBar1, "Adjust the Opacity (\"see-through-ness\") of the Window Tab.\r\n" +
					"Higher numbers make the Window Tab more opaque, lower values less opaque.");
                ToolTip1.SetToolTip(this.buttonOptions, "More Window Tab Options.");
				ToolTip1.SetToolTip(this.Cancela, "Close this window without changing anything.");
				ToolTip1.SetToolTip(this.OKa, "Apply the new settings.");
				
			}

			// Sizes each preview picture to its image, replacing the designer size.
			pictureBox1.Size = pictureBox1.Image.Size;
			pictureBox2.Size = pictureBox2.Image.Size;
			pictureBox3.Size = pictureBox3.Image.Size; 
			
			// Each code selects one face. If DataFace holds any other value, no face button is
			// checked.
			if (Temperature.TemperatureForm.DataFace == "G")
			{
				radioGrid.Checked = true;
			}

			if (Temperature.TemperatureForm.DataFace == "L")
			{
				radioLCD.Checked = true;
			}

			if (Temperature.TemperatureForm.DataFace == "O")
			{
				radioOrange.Checked = true;
			}

            // Setting Checked raises the CheckedChanged handlers wired in InitializeComponent, so
            // those handlers also write the shared statics while the form is being built.
            if (Temperature.TemperatureForm.TemperatureLocDock)
            {
                radioTop.Checked = true;
                radioBot.Checked = false;
                dockState = true;
            }

            if (Temperature.TemperatureForm.TemperatureLocFree)
            {
                radioBot.Checked = true;
                radioTop.Checked = false;
                freeState = true;
            }

            if (Temperature.TemperatureForm.TemperatureLocSm)
            {
                radioSm.Checked = true;
                radioLg.Checked = false;
                smState = true;
            }
            else
            {
                radioSm.Checked = false;
                radioLg.Checked = true;
                smState = false;
            }

            // Opacity is stored as a string with a dot, parsed with the invariant culture. The track bar accepts
            // only 30 to 100. For example, "0.2" is below 0.30 and shows 60, while "0.85" becomes
            // 85. This assignment also raises trackBar1_ValueChanged.
            if (float.Parse(Temperature.TemperatureForm.TemperatureLocOpacity, System.Globalization.CultureInfo.InvariantCulture) < 0.30)
            {
                trackBar1.Value = 60;
                opState = trackBar1.Value;
            }
            else
            {
                trackBar1.Value = (int)Math.Round(float.Parse(Temperature.TemperatureForm.TemperatureLocOpacity, System.Globalization.CultureInfo.InvariantCulture) * 100);
                opState = trackBar1.Value;
            }
            
			label1.Text = "Opacity: " + trackBar1.Value.ToString() + "%";

			// TemperatureLoc true means the Window Tab is shown. When it is false, the tray is
			// used and every tab option is disabled.
			if (Temperature.TemperatureForm.TemperatureLoc)
			{
				radioWindow.Checked = true;
                radioTop.Enabled = true;
                radioBot.Enabled = true;
                buttonOptions.Enabled = true;
                radioSm.Enabled = true;
                radioLg.Enabled = true;
				label1.Enabled = true;
				trackBar1.Enabled = true;
                taskState = false;
			}
			else
			{
				radioTask.Checked = true;
                radioTop.Enabled = false;
                radioBot.Enabled = false;
                radioSm.Enabled = false;
                radioLg.Enabled = false;
				buttonOptions.Enabled = false;
				label1.Enabled = false;
				trackBar1.Enabled = false;
                taskState = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		protected override  bool ProcessCmdKey(ref Message msg,Keys keyData)
		{
			// 0x100 and 0x104 are the Windows key-down and system-key-down messages, so each key
			// press is handled once and key-up messages are ignored.
			if (msg.Msg == 0x100 || msg.Msg == 0x104)
			{
				switch (keyData)
				{
					case	Keys.F1:
						if (File.Exists(Temperature.TemperatureForm.helpPath) == true)
						{
							// Opens the display options topic in the compiled help file. The help
							// call runs only after File.Exists confirms the file is present.
							Help.ShowHelp(this, Temperature.TemperatureForm.helpPath, HelpNavigator.Topic, "application_display_options___.htm");
						}
						else
						{
							MessageBox.Show("The Help file \"MetWeather.chm\" is either missing or corrupt.\r\nReinstalling MetWeather may be needed to restore this file");
						}
						break;

					case Keys.Control | Keys.Q:
						// Ctrl+Q takes the same restore-and-close path as the Cancel button. The
						// null EventArgs is never read there.
						Cancela_Click(this, null);
						break;

					default:
						break;
				}
			}
				
			// The key is always passed on to the base class, even when it was handled here.
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form4));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.OKa = new System.Windows.Forms.Button();
            this.Cancela = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioOrange = new System.Windows.Forms.RadioButton();
            this.radioLCD = new System.Windows.Forms.RadioButton();
            this.radioGrid = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.radioTask = new System.Windows.Forms.RadioButton();
            this.radioWindow = new System.Windows.Forms.RadioButton();
            this.buttonOptions = new System.Windows.Forms.Button();
            this.radioBot = new System.Windows.Forms.RadioButton();
            this.radioTop = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioLg = new System.Windows.Forms.RadioButton();
            this.radioSm = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(176, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 72);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(176, 96);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(184, 72);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(176, 176);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(184, 72);
            this.pictureBox3.TabIndex = 2;
            this.pictureBox3.TabStop = false;
            // 
            // OKa
            // 
            this.OKa.Location = new System.Drawing.Point(8, 376);
            this.OKa.Name = "OKa";
            this.OKa.Size = new System.Drawing.Size(64, 23);
            this.OKa.TabIndex = 3;
            this.OKa.Text = "OK";
            this.OKa.Click += new System.EventHandler(this.OKa_Click);
            // 
            // Cancela
            // 
            this.Cancela.Location = new System.Drawing.Point(304, 376);
            this.Cancela.Name = "Cancela";
            this.Cancela.Size = new System.Drawing.Size(64, 23);
            this.Cancela.TabIndex = 4;
            this.Cancela.Text = "Cancel";
            this.Cancela.Click += new System.EventHandler(this.Cancela_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioOrange);
            this.groupBox1.Controls.Add(this.radioLCD);
            this.groupBox1.Controls.Add(this.radioGrid);
            this.groupBox1.Location = new System.Drawing.Point(13, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(146, 236);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // radioOrange
            // 
            this.radioOrange.Location = new System.Drawing.Point(24, 186);
            this.radioOrange.Name = "radioOrange";
            this.radioOrange.TabIndex = 2;
            this.radioOrange.Text = "Orange LCD";
            // 
            // radioLCD
            // 
            this.radioLCD.Location = new System.Drawing.Point(24, 108);
            this.radioLCD.Name = "radioLCD";
            this.radioLCD.TabIndex = 1;
            this.radioLCD.Text = "LCD";
            // 
            // radioGrid
            // 
            this.radioGrid.Location = new System.Drawing.Point(24, 28);
            this.radioGrid.Name = "radioGrid";
            this.radioGrid.TabIndex = 0;
            this.radioGrid.Text = "Grid";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.trackBar1);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.radioTask);
            this.groupBox2.Controls.Add(this.radioWindow);
            this.groupBox2.Controls.Add(this.buttonOptions);
            this.groupBox2.Location = new System.Drawing.Point(14, 256);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(346, 104);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Desktop Data Display";
            // 
            // trackBar1
            // 
            this.trackBar1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.trackBar1.Location = new System.Drawing.Point(256, 24);
            this.trackBar1.Maximum = 100;
            this.trackBar1.Minimum = 30;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(88, 42);
            this.trackBar1.TabIndex = 2;
            this.trackBar1.Value = 50;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(248, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "Opacity:";
            // 
            // radioTask
            // 
            this.radioTask.Location = new System.Drawing.Point(16, 24);
            this.radioTask.Name = "radioTask";
            this.radioTask.Size = new System.Drawing.Size(80, 16);
            this.radioTask.TabIndex = 1;
            this.radioTask.Text = "Tray";
            this.radioTask.CheckedChanged += new System.EventHandler(this.radioTask_CheckedChanged);
            // 
            // radioWindow
            // 
            this.radioWindow.Location = new System.Drawing.Point(16, 58);
            this.radioWindow.Name = "radioWindow";
            this.radioWindow.Size = new System.Drawing.Size(88, 16);
            this.radioWindow.TabIndex = 0;
            this.radioWindow.Text = "Window Tab";
            this.radioWindow.CheckedChanged += new System.EventHandler(this.radioWindow_CheckedChanged);
            // 
            // buttonOptions
            // 
            this.buttonOptions.Location = new System.Drawing.Point(272, 74);
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.Size = new System.Drawing.Size(56, 24);
            this.buttonOptions.TabIndex = 13;
            this.buttonOptions.Text = "More...";
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // radioBot
            // 
            this.radioBot.Location = new System.Drawing.Point(56, 10);
            this.radioBot.Name = "radioBot";
            this.radioBot.Size = new System.Drawing.Size(48, 16);
            this.radioBot.TabIndex = 4;
            this.radioBot.Text = "Free";
            this.radioBot.CheckedChanged += new System.EventHandler(this.radioBot_CheckedChanged);
            // 
            // radioTop
            // 
            this.radioTop.Location = new System.Drawing.Point(8, 10);
            this.radioTop.Name = "radioTop";
            this.radioTop.Size = new System.Drawing.Size(48, 16);
            this.radioTop.TabIndex = 3;
            this.radioTop.Text = "Dock";
            this.radioTop.CheckedChanged += new System.EventHandler(this.radioTop_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.radioBot);
            this.groupBox3.Controls.Add(this.radioTop);
            this.groupBox3.Location = new System.Drawing.Point(128, 290);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(128, 32);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioLg);
            this.groupBox4.Controls.Add(this.radioSm);
            this.groupBox4.Location = new System.Drawing.Point(128, 322);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(128, 32);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            // 
            // radioLg
            // 
            this.radioLg.Location = new System.Drawing.Point(64, 10);
            this.radioLg.Name = "radioLg";
            this.radioLg.Size = new System.Drawing.Size(56, 16);
            this.radioLg.TabIndex = 14;
            this.radioLg.Text = "Large";
            this.radioLg.CheckedChanged += new System.EventHandler(this.radioLg_CheckedChanged);
            // 
            // radioSm
            // 
            this.radioSm.Location = new System.Drawing.Point(8, 10);
            this.radioSm.Name = "radioSm";
            this.radioSm.Size = new System.Drawing.Size(56, 16);
            this.radioSm.TabIndex = 13;
            this.radioSm.Text = "Small";
            this.radioSm.CheckedChanged += new System.EventHandler(this.radioSm_CheckedChanged);
            // 
            // Form4
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(376, 407);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Cancela);
            this.Controls.Add(this.OKa);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form4";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Display Options [F1 for Help]";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		
		private void Cancela_Click(object sender, System.EventArgs e)
		{
            // Restores the constructor snapshots to the controls; OnClosing, which Close below
            // raises, puts them back into the statics. This undoes the writes the handlers made
            // while the dialog was open.
            radioTop.Checked = dockState;
            radioBot.Checked = freeState;

            radioTask.Checked = taskState;

            radioSm.Checked = smState;
            radioLg.Checked = !smState;

            // If opState differs from the current value, this raises trackBar1_ValueChanged, which
            // sets the opacity flags again.
            trackBar1.Value = opState;
			
			// The preview images are released and a collection is forced before the form closes.
			pictureBox1.Dispose();
			pictureBox2.Dispose();
			pictureBox3.Dispose();
			GC.Collect();
			GC.WaitForPendingFinalizers();
			this.Close();

		}

		/// <summary>
		/// Closing other than by OK, by Cancel or the title bar, puts the snapshots back into the
		/// statics.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (DialogResult != DialogResult.OK)
			{
				Temperature.TemperatureForm.TemperatureLocDock = dockState;
				Temperature.TemperatureForm.TemperatureLocFree = freeState;
				Temperature.TemperatureForm.TemperatureLoc = !taskState;
				Temperature.TemperatureForm.TemperatureLocSm = smState;
				Temperature.TemperatureForm.TemperatureLocOpacity = Math.Round(opState / 100.0, 2).ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			base.OnClosing(e);
		}

		private void OKa_Click(object sender, System.EventArgs e)
		{
            // If no face button is checked, DataFace keeps its old value.
            if (radioGrid.Checked)
			{
				Temperature.TemperatureForm.DataFace = "G";
			}

			if (radioLCD.Checked)
			{
				Temperature.TemperatureForm.DataFace = "L";
			}

			if (radioOrange.Checked)
			{
				Temperature.TemperatureForm.DataFace = "O";
			}

			if (radioWindow.Checked)
			{
				Temperature.TemperatureForm.TemperatureLoc = true;
			}
			
			if (radioTask.Checked)
			{
				Temperature.TemperatureForm.TemperatureLoc = false;
			}

            // Both dock flags are rewritten from the buttons here, so the saved pair always
            // matches whichever of Dock or Free is checked.
            if (radioTop.Checked)
            {
                Temperature.TemperatureForm.TemperatureLocDock = true;
                Temperature.TemperatureForm.TemperatureLocFree = false;
            }

            if (radioBot.Checked)
            {
                Temperature.TemperatureForm.TemperatureLocFree = true;
                Temperature.TemperatureForm.TemperatureLocDock = false;

            }
			
			// Each local change flag is passed to the matching static flag on FormTool. Any of
			// them also sets refreshTool.
			if (opChange)
			{
				FormTool.opacityChange = true;
				refreshTool = true;
			}

         
            if (dockChg)
            {
                FormTool.dockChange = true;
                refreshTool = true;
            }

            if (sizeChange)
            {
                FormTool.sizeChange = true;
                refreshTool = true;
            }

            // Stores the final track bar position as a two-decimal fraction string, for example 60
            // becomes "0.6".
            Temperature.TemperatureForm.TemperatureLocOpacity = Math.Round(trackBar1.Value / 100.0, 2).ToString(System.Globalization.CultureInfo.InvariantCulture);



            // DialogResult is set before Close, so a caller using ShowDialog receives OK. Cancel
            // leaves the default result.
            DialogResult = DialogResult.OK;
			pictureBox1.Dispose();
			pictureBox2.Dispose();
			pictureBox3.Dispose();
			GC.Collect();
			GC.WaitForPendingFinalizers();
			this.Close();
			
		}

		private void trackBar1_Scroll(object sender, System.EventArgs e)
		{
			// Converts the position to a fraction, for example 75 becomes 0.75, then back to a
			// whole percent for the label.
			opac = trackBar1.Value / 100f;
			double db = Math.Round((double)opac * 100);
			label1.Text = "Opacity: " + db.ToString() + "%";
		}

		/// <summary>
		/// Runs on every change to Value, including assignments made in code. So the constructor
		/// and Cancel also write the opacity string and raise the refresh flags.
		/// </summary>
		private void trackBar1_ValueChanged(object sender, System.EventArgs e)
		{
			Temperature.TemperatureForm.TemperatureLocOpacity = Math.Round(trackBar1.Value / 100.0, 2).ToString(System.Globalization.CultureInfo.InvariantCulture);
			FormTool.opacityChange = true;
			refreshTool = true;
		}

		/// <summary>
		/// radioWindow and radioTask share groupBox2, so checking either one unchecks the other.
		/// That makes this handler cover both choices, and the radioTask handler does nothing.
		/// </summary>
		private void radioWindow_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioWindow.Checked)
			{
                radioTop.Enabled = true;
                radioBot.Enabled = true;
                radioSm.Enabled = true;
                radioLg.Enabled = true;
				buttonOptions.Enabled = true;
				trackBar1.Enabled = true;
				label1.Enabled = true;
				Temperature.TemperatureForm.TemperatureLoc = true;

			}
			else
			{
                radioTop.Enabled = false;
                radioBot.Enabled = false;
                radioSm.Enabled = false;
                radioLg.Enabled = false;
				buttonOptions.Enabled = false;
				trackBar1.Enabled = false;
				label1.Enabled = false;
				Temperature.TemperatureForm.TemperatureLoc = false;
			}
				
		}

		private void radioTask_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

        /// <summary>
        /// Runs when the button is checked and also when it is unchecked. Either way it writes the
        /// docked state.
        /// </summary>
        private void radioTop_CheckedChanged(object sender, System.EventArgs e)
        {
            
            Temperature.TemperatureForm.TemperatureLocDock = true;
            Temperature.TemperatureForm.TemperatureLocFree = false;
            dockChg = true;
        }

        private void radioBot_CheckedChanged(object sender, System.EventArgs e)
        {
            
            Temperature.TemperatureForm.TemperatureLocDock = false;
            Temperature.TemperatureForm.TemperatureLocFree = true;
            dockChg = true;
        }

        /// <summary>
        /// Runs on both check and uncheck, and always marks the size as changed on FormTool and
        /// locally.
        /// </summary>
        private void radioSm_CheckedChanged(object sender, System.EventArgs e)
        {
            
            Temperature.TemperatureForm.TemperatureLocSm = true;
            FormTool.sizeChange = true;
            sizeChange = true;
        }

        private void radioLg_CheckedChanged(object sender, System.EventArgs e)
        {
            
            Temperature.TemperatureForm.TemperatureLocSm = false;
            FormTool.sizeChange = true;
            sizeChange = true;
        }

        private void buttonOptions_Click(object sender, System.EventArgs e)
        {
            // Opens the further Window Tab options modally. This method returns only after that
            // dialog closes.
            Form4Tool options = new Form4Tool();
            options.ShowDialog();
            
        }
		
	}
}

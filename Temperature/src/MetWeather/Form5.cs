/*
 * Shows one image handed over by TemperatureForm.CurrentRadar, in one of two layouts chosen by the
 * static imgName, which must be set before the form is built. In "Local" mode a single radar image
 * gets a red selection rectangle and an enhancement checkbox that reruns an HSL filter on a copy
 * of the image. In "US" mode ten clickable thumbnails each load the newest .jpg from a subfolder
 * of data\USAux into the main picture box. selectedImg, heading and stamp are shared state: click
 * handlers set them, Form5_Paint reads them to draw the highlight frame and banner, and
 * printDocument1_PrintPage prints them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using MetWeather.Mathrgb;
namespace MetWeather
{
	/// <summary>
	/// Every control position is an absolute pixel coordinate, and the paint code repeats those
	/// coordinates by hand. Moving a thumbnail in InitializeComponent means also moving its frame
	/// in Form5_Paint, its caption box in DrawLabels and the refresh rectangle.
	/// </summary>
	public class Form5 : Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Holds the unfiltered CurrentRadar image. It is assigned only in the constructor, so the
		/// enhancement toggle and US_Click can always rebuild or restore the display from it.
		/// </summary>
		private Image img;
		/// <summary>
		/// Static, so every Form5 instance reads the same value. The constructor, Dispose,
		/// ProcessCmdKey and all paint handlers branch on "Local" or "US" at the moment they run.
		/// </summary>
		public static string imgName;
		/// <summary>
		/// Starts as "US" so the radar thumbnail is framed on first paint. It must match one of the
		/// case labels in Form5_Paint, or no frame and no captions are drawn.
		/// </summary>
		private string selectedImg = "US";
		private System.Windows.Forms.CheckBox checkEnh;
		/// <summary>
		/// Zone label appended to stamp; it comes either from LoopImageTZ or from the trimmed tz,
		/// depending on the offset.
		/// </summary>
		private string timeZone = "";
		/// <summary>
		/// Built once in the constructor and never refreshed. The title bar, every heading change
		/// and the printout all show the time the form was opened.
		/// </summary>
		private string stamp = "";
		/// <summary>
		/// The caption drawn in the US banner and printed as the page title.
		/// printDocument1_PrintPage also compares it with a literal string to choose the image
		/// scale.
		/// </summary>
		private string heading = "";
		/// <summary>
		/// Thumbnail strip of 103x84 images. Each thumbnail's Paint handler draws one fixed index
		/// from it, 0 through 9.
		/// </summary>
		private System.Windows.Forms.ImageList imageUSth;
		private System.Windows.Forms.PictureBox HT;
		private System.Windows.Forms.PictureBox LT;
		private System.Windows.Forms.PictureBox Fore;
		private System.Windows.Forms.PictureBox Weather;
		private System.Windows.Forms.PictureBox Wind;
		private System.Windows.Forms.PictureBox PerAmount;
		private System.Windows.Forms.PictureBox Wave;
		private System.Windows.Forms.PictureBox US;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button PrintSet;
		private System.Windows.Forms.Button PrintP;
		private System.Windows.Forms.Button Print;
		private PrintPreviewDialog printPreviewDialog1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private PrintDialog printDialog1;
		private PageSetupDialog pageSetupDialog1;
		private System.Windows.Forms.ImageList imageListIcons32;
		/// <summary>
		/// One filter instance is reused across toggles. checkEnh_CheckedChanged overwrites its
		/// Hue, Saturation and Luminance on every change.
		/// </summary>
		private HSLFiltering filter = new HSLFiltering();
		/// <summary>
		/// These range objects are mutated in place and then reassigned to the filter, so their
		/// starting values matter only until the first toggle.
		/// </summary>
		private Mathrgb.Range hue = new Mathrgb.Range(0, 359);
		private Mathrgb.RangeD saturation = new Mathrgb.RangeD(0.0, 1.0);
		private Mathrgb.RangeD luminance = new Mathrgb.RangeD(0.0, 1.0);
		
		/// <summary>
		/// Covers x 10 to 630 and y 505 to 755. That spans both thumbnail rows, their caption boxes
		/// at y 507 and 625, and the orange frames, so invalidating it repaints the old and new
		/// highlight after a click.
		/// </summary>
		private Rectangle refresh = new System.Drawing.Rectangle(10,505,620,250);
		private System.Windows.Forms.PictureBox AQ;
        private System.Windows.Forms.PictureBox UV;

		public Form5()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Double buffering with all painting in WM_PAINT keeps the frequent redraws of frames
			// and banner from flickering. Drawing done through CreateGraphics in DrawLabels goes
			// straight to the screen instead.
			this.SetStyle(ControlStyles.DoubleBuffer | 
				ControlStyles.UserPaint | 
				ControlStyles.AllPaintingInWmPaint, 
				true);

			// Set once here; the enhancement toggle changes only the three ranges and reapplies
			// the filter.
			filter.FillOutsideRange = false;

			// Hidden by default. Only pictureBox1_Paint in Local mode makes it visible, so the US
			// layout never shows it.
			checkEnh.Visible = false;
			// With no image the constructor disposes the picture box and closes the form before
			// either layout is set up.
			if(Temperature.TemperatureForm.CurrentRadar != null)
			{
				this.img =  Temperature.TemperatureForm.CurrentRadar;
				this.pictureBox1.Image = img;
				// A zero offset uses LoopImageTZ as the zone label; any other offset uses tz with
				// surrounding whitespace removed.
				if(Temperature.TemperatureForm.offset == 0.00)
				{timeZone = Temperature.TemperatureForm.LoopImageTZ;}
				else
				{timeZone = Temperature.TemperatureForm.tz.Trim();}

				stamp = "";
				// The time is DateTime.Now shifted by offset hours. For example, 19:00 local with
				// offset -5 gives "14:00:00" plus the zone in 24-hour mode.
				if(Temperature.TemperatureForm.Hour24Format)
				{
					stamp = System.DateTime.Now.AddHours(Temperature.TemperatureForm.offset).ToString("HH:mm:ss") + " " + timeZone;
				}
				else
				{
					// Without 24-hour mode the full DateTime.ToString() is used, which includes
					// the date and follows the current culture's format.
					stamp = System.DateTime.Now.AddHours(Temperature.TemperatureForm.offset).ToString() + " " + timeZone;
				}
				// Local layout: shrinks the form, lays the buttons along y 575 under a 600x550
				// picture, and hides all ten thumbnails. The heading keeps RadCity but not the
				// stamp, because it is printed next to the date and stamp separately.
				if(imgName == "Local")
				{
					this.Text = "Current Local Radar Image: " + Temperature.TemperatureForm.RadCity +"  "+ stamp;
					heading = "Current Local Radar Image: " + Temperature.TemperatureForm.RadCity;
					// Smaller than the designer's 614x783, which only the US layout keeps.
					this.ClientSize = new System.Drawing.Size(612, 648);

					this.pictureBox1.Size = new System.Drawing.Size(600, 550);
					// Normal mode draws the image unscaled from the top-left corner. This is the
					// corner the red rectangle in pictureBox1_Paint is positioned against.
					this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
					this.pictureBox1.Location = new System.Drawing.Point(7,00);
					button1.Location = new System.Drawing.Point(564,575);
					checkEnh.Location = new System.Drawing.Point(192,585);
					Print.Location = new System.Drawing.Point(128,575);
					PrintP.Location = new System.Drawing.Point(80,575);
					PrintSet.Location = new System.Drawing.Point(38,575);
					Fore.Visible = false;
					HT.Visible = false;
					LT.Visible = false;
					UV.Visible = false;
					AQ.Visible = false;
					Weather.Visible = false;
					US.Visible = false;
					Wind.Visible = false;
					PerAmount.Visible = false;
					Wave.Visible = false; 
				

                    // Tooltips are created only when the main form's showToolTip flag is set. Each
                    // layout builds its own ToolTip with its own texts.
                    if (Temperature.TemperatureForm.showToolTip)
                    {
						System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();
						// 50,000 ms, so a tip stays up for 50 seconds.
						ToolTip1.AutoPopDelay = 10000+40000;
						ToolTip1.InitialDelay = 250;
						ToolTip1.ReshowDelay = 10;
						ToolTip1.ShowAlways = true;
						ToolTip1.SetToolTip(this.pictureBox1, "The Current Local Radar Image.");
						ToolTip1.SetToolTip(this.Print, "Print");
						ToolTip1.SetToolTip(this.PrintP, "Print Preview");
						ToolTip1.SetToolTip(this.PrintSet, "Print Setup");
						ToolTip1.SetToolTip(this.checkEnh, "Remove the lowest moisture values (blue colors) from \"Not Detected\"(ND), to 15 dbz.\r\nThis enhancment shows only the more significant precipitation.");
						ToolTip1.SetToolTip(this.button1, "Close this window.");
					}
				}
				
				
				// US layout keeps the designer sizes, with the thumbnails in two rows below the
				// image and the banner at the bottom.
				if(imgName == "US")
				{
					this.Text = "Current US Radar Image" + "  " + stamp;
					heading = "Current US Radar Image";
					// Alpha 150 makes the gray background partly transparent behind the image.
					pictureBox1.BackColor = System.Drawing.Color.FromArgb(150, 192, 192, 192);
                    if (Temperature.TemperatureForm.showToolTip)
                    {
						System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();
						ToolTip1.AutoPopDelay = 10000+40000;
						ToolTip1.InitialDelay = 250;
						ToolTip1.ReshowDelay = 10;
						ToolTip1.ShowAlways = true;
						ToolTip1.SetToolTip(this.pictureBox1, "The Current U.S. Image selected below.");
						ToolTip1.SetToolTip(this.Print, "Print");
						ToolTip1.SetToolTip(this.PrintP, "Print Preview");
						ToolTip1.SetToolTip(this.PrintSet, "Print Setup");
						ToolTip1.SetToolTip(this.button1, "Close this window.");
					}
					
				}
				
			}//endif != null
			else
			{
				// Taken only when CurrentRadar is null, so no layout-specific text, size or
				// tooltip is applied.
				pictureBox1.Dispose();
				this.Close();
			}

		}//endcons not null

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is non-null only after InitializeComponent ran. It owns the two
			// ImageLists created with it.
			if( disposing && components != null )
			{
				pictureBox1.Dispose();
				// Thumbnails are disposed explicitly only in US mode. In Local mode they remain in
				// Controls and are disposed with the form by base.Dispose.
				if(imgName == "US")
				{
					Fore.Dispose();
					AQ.Dispose();
					UV.Dispose();
					HT.Dispose();
					LT.Dispose();
					Weather.Dispose();
					US.Dispose();
					Wind.Dispose();
					PerAmount.Dispose();
					Wave.Dispose();
				}
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData){
			if(msg.Msg == 0x100 || msg.Msg == 0x104) { // if it is key pressed or key pressed alt [WM_KEYDOWN + WM_SYSKEYDOWN]
				// Ctrl+P opens the print dialog, Ctrl+Q runs the close handler, and F1 opens a
				// help topic chosen by layout.
				switch(keyData){
					case System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P:
						// null EventArgs is passed because the handlers never read e.
						this.Print_Click(this, null);
						break;
					case System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q:
						this.button1_Click(this,null);
						break;
					case System.Windows.Forms.Keys.F1:
						// Any imgName other than "US", including unexpected values, gets the
						// local-radar help topic.
						if(imgName != "US")
							System.Windows.Forms.Help.ShowHelp((System.Windows.Forms.Control)this,Temperature.TemperatureForm.helpPath,System.Windows.Forms.HelpNavigator.Topic,"local_radar_features.htm");
						else
							System.Windows.Forms.Help.ShowHelp((System.Windows.Forms.Control)this,Temperature.TemperatureForm.helpPath,System.Windows.Forms.HelpNavigator.Topic,"us_radar_display_features.htm");
						break;
					default:
						break;
				}
			}
			// The base is always called, even after a shortcut was handled, so its return value
			// decides whether the key counts as processed.
			return base.ProcessCmdKey (ref msg, keyData);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form5));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.button1 = new System.Windows.Forms.Button();
			this.imageListIcons32 = new System.Windows.Forms.ImageList(this.components);
			this.checkEnh = new System.Windows.Forms.CheckBox();
			this.imageUSth = new System.Windows.Forms.ImageList(this.components);
			this.HT = new System.Windows.Forms.PictureBox();
			this.LT = new System.Windows.Forms.PictureBox();
			this.Fore = new System.Windows.Forms.PictureBox();
			this.Weather = new System.Windows.Forms.PictureBox();
			this.US = new System.Windows.Forms.PictureBox();
			this.Wind = new System.Windows.Forms.PictureBox();
			this.PerAmount = new System.Windows.Forms.PictureBox();
			this.Wave = new System.Windows.Forms.PictureBox();
			this.PrintSet = new System.Windows.Forms.Button();
			this.PrintP = new System.Windows.Forms.Button();
			this.Print = new System.Windows.Forms.Button();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
			this.AQ = new System.Windows.Forms.PictureBox();
			this.UV = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Size = new System.Drawing.Size(600, 550);
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// button1
			// 
			this.button1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.button1.ImageIndex = 1;
			this.button1.ImageList = this.imageListIcons32;
			this.button1.Location = new System.Drawing.Point(568, 742);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(38, 38);
			this.button1.TabIndex = 1;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// imageListIcons32
			// 
			this.imageListIcons32.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListIcons32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListIcons32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons32.ImageStream")));
			this.imageListIcons32.TransparentColor = System.Drawing.Color.White;
			// 
			// checkEnh
			// 
			this.checkEnh.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(232)), ((System.Byte)(232)));
			this.checkEnh.Location = new System.Drawing.Point(192, 750);
			this.checkEnh.Name = "checkEnh";
			this.checkEnh.Size = new System.Drawing.Size(312, 16);
			this.checkEnh.TabIndex = 2;
			this.checkEnh.Text = "Enhanced (remove lightest moisture amounts from radar)";
			this.checkEnh.CheckedChanged += new System.EventHandler(this.checkEnh_CheckedChanged);
			// 
			// imageUSth
			// 
			this.imageUSth.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageUSth.ImageSize = new System.Drawing.Size(103, 84);
			this.imageUSth.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageUSth.ImageStream")));
			this.imageUSth.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// HT
			// 
			this.HT.BackColor = System.Drawing.Color.Transparent;
			this.HT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.HT.Location = new System.Drawing.Point(256, 522);
			this.HT.Name = "HT";
			this.HT.Size = new System.Drawing.Size(103, 84);
			this.HT.TabIndex = 3;
			this.HT.TabStop = false;
			this.HT.MouseEnter += new System.EventHandler(this.HT_MouseEnter);
			this.HT.MouseLeave += new System.EventHandler(this.HT_MouseLeave);
			this.HT.Paint += new System.Windows.Forms.PaintEventHandler(this.HT_Paint);
			this.HT.Click += new System.EventHandler(this.HT_Click);
			// 
			// LT
			// 
			this.LT.BackColor = System.Drawing.Color.Transparent;
			this.LT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LT.Location = new System.Drawing.Point(376, 522);
			this.LT.Name = "LT";
			this.LT.Size = new System.Drawing.Size(103, 84);
			this.LT.TabIndex = 4;
			this.LT.TabStop = false;
			this.LT.MouseEnter += new System.EventHandler(this.LT_MouseEnter);
			this.LT.MouseLeave += new System.EventHandler(this.LT_MouseLeave);
			this.LT.Paint += new System.Windows.Forms.PaintEventHandler(this.LT_Paint);
			this.LT.Click += new System.EventHandler(this.LT_Click);
			// 
			// Fore
			// 
			this.Fore.BackColor = System.Drawing.Color.Transparent;
			this.Fore.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Fore.Location = new System.Drawing.Point(16, 522);
			this.Fore.Name = "Fore";
			this.Fore.Size = new System.Drawing.Size(103, 84);
			this.Fore.TabIndex = 5;
			this.Fore.TabStop = false;
			this.Fore.MouseEnter += new System.EventHandler(this.Fore_MouseEnter);
			this.Fore.MouseLeave += new System.EventHandler(this.Fore_MouseLeave);
			this.Fore.Paint += new System.Windows.Forms.PaintEventHandler(this.Fore_Paint);
			this.Fore.Click += new System.EventHandler(this.Fore_Click);
			// 
			// Weather
			// 
			this.Weather.BackColor = System.Drawing.Color.Transparent;
			this.Weather.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Weather.Location = new System.Drawing.Point(496, 522);
			this.Weather.Name = "Weather";
			this.Weather.Size = new System.Drawing.Size(103, 84);
			this.Weather.TabIndex = 6;
			this.Weather.TabStop = false;
			this.Weather.MouseEnter += new System.EventHandler(this.Weather_MouseEnter);
			this.Weather.MouseLeave += new System.EventHandler(this.Weather_MouseLeave);
			this.Weather.Paint += new System.Windows.Forms.PaintEventHandler(this.Weather_Paint);
			this.Weather.Click += new System.EventHandler(this.Weather_Click);
			// 
			// US
			// 
			this.US.BackColor = System.Drawing.Color.Transparent;
			this.US.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.US.Location = new System.Drawing.Point(16, 640);
			this.US.Name = "US";
			this.US.Size = new System.Drawing.Size(103, 84);
			this.US.TabIndex = 7;
			this.US.TabStop = false;
			this.US.MouseEnter += new System.EventHandler(this.US_MouseEnter);
			this.US.MouseLeave += new System.EventHandler(this.US_MouseLeave);
			this.US.Paint += new System.Windows.Forms.PaintEventHandler(this.US_Paint);
			this.US.Click += new System.EventHandler(this.US_Click);
			// 
			// Wind
			// 
			this.Wind.BackColor = System.Drawing.Color.Transparent;
			this.Wind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Wind.Location = new System.Drawing.Point(256, 640);
			this.Wind.Name = "Wind";
			this.Wind.Size = new System.Drawing.Size(103, 84);
			this.Wind.TabIndex = 8;
			this.Wind.TabStop = false;
			this.Wind.MouseEnter += new System.EventHandler(this.Wind_MouseEnter);
			this.Wind.MouseLeave += new System.EventHandler(this.Wind_MouseLeave);
			this.Wind.Paint += new System.Windows.Forms.PaintEventHandler(this.Wind_Paint);
			this.Wind.Click += new System.EventHandler(this.Wind_Click);
			// 
			// PerAmount
			// 
			this.PerAmount.BackColor = System.Drawing.Color.Transparent;
			this.PerAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PerAmount.Location = new System.Drawing.Point(376, 640);
			this.PerAmount.Name = "PerAmount";
			this.PerAmount.Size = new System.Drawing.Size(103, 84);
			this.PerAmount.TabIndex = 9;
			this.PerAmount.TabStop = false;
			this.PerAmount.MouseEnter += new System.EventHandler(this.PerAmount_MouseEnter);
			this.PerAmount.MouseLeave += new System.EventHandler(this.PerAmount_MouseLeave);
			this.PerAmount.Paint += new System.Windows.Forms.PaintEventHandler(this.PerAmount_Paint);
			this.PerAmount.Click += new System.EventHandler(this.PerAmount_Click);
			// 
			// Wave
			// 
			this.Wave.BackColor = System.Drawing.Color.Transparent;
			this.Wave.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Wave.Location = new System.Drawing.Point(496, 640);
			this.Wave.Name = "Wave";
			this.Wave.Size = new System.Drawing.Size(103, 84);
			this.Wave.TabIndex = 10;
			this.Wave.TabStop = false;
			this.Wave.MouseEnter += new System.EventHandler(this.Wave_MouseEnter);
			this.Wave.MouseLeave += new System.EventHandler(this.Wave_MouseLeave);
			this.Wave.Paint += new System.Windows.Forms.PaintEventHandler(this.Wave_Paint);
			this.Wave.Click += new System.EventHandler(this.Wave_Click);
			// 
			// PrintSet
			// 
			this.PrintSet.Image = ((System.Drawing.Image)(resources.GetObject("PrintSet.Image")));
			this.PrintSet.Location = new System.Drawing.Point(38, 745);
			this.PrintSet.Name = "PrintSet";
			this.PrintSet.Size = new System.Drawing.Size(33, 33);
			this.PrintSet.TabIndex = 46;
			this.PrintSet.Click += new System.EventHandler(this.PrintSet_Click);
			// 
			// PrintP
			// 
			this.PrintP.Image = ((System.Drawing.Image)(resources.GetObject("PrintP.Image")));
			this.PrintP.Location = new System.Drawing.Point(80, 745);
			this.PrintP.Name = "PrintP";
			this.PrintP.Size = new System.Drawing.Size(33, 33);
			this.PrintP.TabIndex = 45;
			this.PrintP.Click += new System.EventHandler(this.PrintP_Click);
			// 
			// Print
			// 
			this.Print.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Print.BackgroundImage")));
			this.Print.Image = ((System.Drawing.Image)(resources.GetObject("Print.Image")));
			this.Print.Location = new System.Drawing.Point(128, 745);
			this.Print.Name = "Print";
			this.Print.Size = new System.Drawing.Size(33, 33);
			this.Print.TabIndex = 44;
			this.Print.Click += new System.EventHandler(this.Print_Click);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Document = this.printDocument1;
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Location = new System.Drawing.Point(122, 17);
			this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog1.Visible = false;
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// printDialog1
			// 
			this.printDialog1.Document = this.printDocument1;
			// 
			// pageSetupDialog1
			// 
			this.pageSetupDialog1.Document = this.printDocument1;
			// 
			// AQ
			// 
			this.AQ.BackColor = System.Drawing.Color.Transparent;
			this.AQ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.AQ.Location = new System.Drawing.Point(136, 522);
			this.AQ.Name = "AQ";
			this.AQ.Size = new System.Drawing.Size(103, 84);
			this.AQ.TabIndex = 47;
			this.AQ.TabStop = false;
			this.AQ.MouseEnter += new System.EventHandler(this.AQ_MouseEnter);
			this.AQ.MouseLeave += new System.EventHandler(this.AQ_MouseLeave);
			this.AQ.Paint += new System.Windows.Forms.PaintEventHandler(this.AQ_Paint);
			this.AQ.Click += new System.EventHandler(this.AQ_Click);
			// 
			// UV
			// 
			this.UV.BackColor = System.Drawing.Color.Transparent;
			this.UV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.UV.Location = new System.Drawing.Point(136, 640);
			this.UV.Name = "UV";
			this.UV.Size = new System.Drawing.Size(103, 84);
			this.UV.TabIndex = 48;
			this.UV.TabStop = false;
			this.UV.MouseEnter += new System.EventHandler(this.UV_MouseEnter);
			this.UV.MouseLeave += new System.EventHandler(this.UV_MouseLeave);
			this.UV.Paint += new System.Windows.Forms.PaintEventHandler(this.UV_Paint);
			this.UV.Click += new System.EventHandler(this.UV_Click);
			// 
			// Form5
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(614, 783);
			this.Controls.Add(this.UV);
			this.Controls.Add(this.AQ);
			this.Controls.Add(this.PrintSet);
			this.Controls.Add(this.PrintP);
			this.Controls.Add(this.Print);
			this.Controls.Add(this.Wave);
			this.Controls.Add(this.PerAmount);
			this.Controls.Add(this.Wind);
			this.Controls.Add(this.US);
			this.Controls.Add(this.Weather);
			this.Controls.Add(this.Fore);
			this.Controls.Add(this.LT);
			this.Controls.Add(this.HT);
			this.Controls.Add(this.checkEnh);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form5";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Current Radar Image [F1 for Help]";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form5_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reached both from the close button and from Ctrl+Q through ProcessCmdKey.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			pictureBox1.Dispose();
			this.Close();
		}

		/// <summary>
		/// Draws a black-bordered 103x13 caption box above each thumbnail, skipping the one named
		/// by selected, so the highlighted thumbnail shows no caption. It is called from
		/// Form5_Paint after the frame is drawn. Top-row captions sit at y 507 over thumbnails at y
		/// 522, and bottom-row captions at y 625 over thumbnails at y 640.
		/// </summary>
		private void DrawLabels(string selected)
		{
			// Draws through a Graphics object created on the form, outside the PaintEventArgs
			// surface that Form5_Paint received.
			Graphics g = this.CreateGraphics();
			if(imgName == "US")
			{
				// Every block repeats the same pattern with its own x, y and text. The x values
				// 16, 136, 256, 376 and 496 match the thumbnail columns.
				if(selected != "Fore")
				{
					SolidBrush rect1brush = new SolidBrush(Color.FromArgb(0,0,0));
					Pen rect1pen = new Pen(rect1brush, 1.00F);
					Font rectfont = new Font("Arial", 8);
					RectangleF text = new RectangleF(16f, 507f, 103f, 13f);
					g.DrawRectangle(rect1pen, 16,507,103,13);
					g.DrawString("Graphical Forecast",rectfont,rect1brush,text);
					rect1brush.Dispose();
					rect1pen.Dispose();
					rectfont.Dispose();
				}
				if(selected != "AQ")
				{
					SolidBrush rect6brush = new SolidBrush(Color.FromArgb(0,0,0));
					Pen rect6pen = new Pen(rect6brush, 1.00F);
					Font rectfont = new Font("Arial", 8);
					RectangleF text = new RectangleF(136f, 507f, 103f, 13f);
					g.DrawRectangle(rect6pen, 136,507,103,13);
					g.DrawString("Air Quaility",rectfont,rect6brush,text);
					rect6brush.Dispose();
					rect6pen.Dispose();
					rectfont.Dispose();
				}
				if(selected != "UV")
				{
					SolidBrush rect11brush = new SolidBrush(Color.FromArgb(0,0,0));
					Pen rect11pen = new Pen(rect11brush, 1.00F);
					Font rectfont = new Font("Arial", 8);
					RectangleF text = new RectangleF(136f, 625f, 103f, 13f);
					g.DrawRectangle(rect11pen, 136,625,103,13);
					g.DrawString("UV Index",rectfont,rect11brush,text);
					rect11brush.Dispose();
					rect11pen.Dispose();
					rectfont.Dispose();
				}

				if(selected != "HT")
				{
					SolidBrush rect2brush = new SolidBrush(Color.FromArgb(0,0,0));
					Pen rect2pen = new Pen(rect2brush, 1.00F);
					Font rectfont = new Font("Arial", 8);
					RectangleF text = new RectangleF(256f, 507f, 103f, 13f);
					g.DrawRectangle(rect2pen, 256,507,103,13);
					g.DrawString("High Temps",rectfont,rect2brush,text);
					rect2brush.Dispose();
					rect2pen.Dispose();
					rectfont.Dispose();
				}
				if(selected != "LT")
				{
					SolidBrush rect3brush = new SolidBrush(Color.FromArgb(0,0,0));
					Pen rect3pen = new Pen(rect3brush, 1.00F);
					Font rectfont = new Font("Arial", 8);
					RectangleF text = new RectangleF(376f, 507f, 103f, 13f);
					g.DrawRectangle(rect3pen, 376,507,103,13);
					g.DrawString("Low Temps",rectfont,rect3brush,text);
					rect3brush.Dispose();
					rect3pen.Dispose();
					rectfont.Dispose();
				}
				if(selected != "Weather")
				{
					SolidBrush rect4brush = new SolidBrush(Color.FromArgb(0,0,0));
					Pen rect4pen = new Pen(rect4brush, 1.00F);
					Font rectfont = new Font("Arial", 8);
					RectangleF text = new RectangleF(496f, 507f, 103f, 13f);
					g.DrawRectangle(rect4pen, 496,507,103,13);
					g.DrawString("Weather",rectfont,rect4brush,text);
					rect4brush.Dispose();
					rect4pen.Dispose();
					rectfont.Dispose();
				}

				if(selected != "US")
				{
					SolidBrush rect5brush = new SolidBrush(Color.FromArgb(0,0,0));
					Pen rect5pen = new Pen(rect5brush, 1.00F);
					Font rectfont = new Font("Arial", 8);
					RectangleF text = new RectangleF(16f, 625f, 103f, 13f);
					g.DrawRectangle(rect5pen, 16,625,103,13);
					g.DrawString("US Radar",rectfont,rect5brush,text);
					rect5brush.Dispose();
					rect5pen.Dispose();
					rectfont.Dispose();
				}

				if(selected != "Wind")
				{
					SolidBrush rect6brush = new SolidBrush(Color.FromArgb(0,0,0));
					Pen rect6pen = new Pen(rect6brush, 1.00F);
					Font rectfont = new Font("Arial", 8);
					RectangleF text = new RectangleF(256f, 625f, 103f, 13f);
					g.DrawRectangle(rect6pen, 256,625,103,13);
					g.DrawString("Wind Speed",rectfont,rect6brush,text);
					rect6brush.Dispose();
					rect6pen.Dispose();
					rectfont.Dispose();
				}
				if(selected != "PerAmount")
				{
					SolidBrush rect7brush = new SolidBrush(Color.FromArgb(0,0,0));
					Pen rect7pen = new Pen(rect7brush, 1.00F);
					Font rectfont = new Font("Arial", 8);
					RectangleF text = new RectangleF(376f, 625f, 103f, 13f);
					g.DrawRectangle(rect7pen, 376,625,103,13);
					g.DrawString("Precipitation",rectfont,rect7brush,text);
					rect7brush.Dispose();
					rect7pen.Dispose();
					rectfont.Dispose();
				}
				if(selected != "Wave")
				{
					SolidBrush rect8brush = new SolidBrush(Color.FromArgb(0,0,0));
					Pen rect8pen = new Pen(rect8brush, 1.00F);
					Font rectfont = new Font("Arial", 8);
					RectangleF text = new RectangleF(496f, 625f, 103f, 13f);
					g.DrawRectangle(rect8pen, 496,625,103,13);
					g.DrawString("Waves",rectfont,rect8brush,text);
					rect8brush.Dispose();
					rect8pen.Dispose();
					rectfont.Dispose();
				}

				// This Graphics is disposed only inside the US branch.
				g.Dispose();
			}//endif

		}

		/// <summary>
		/// In US mode, frames the selected thumbnail, redraws the captions and paints the banner
		/// with the heading. In Local mode, draws only an empty banner behind the buttons.
		/// </summary>
		private void Form5_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			if(imgName == "US")
			{	
				// Each case draws a 4-pixel orange frame 2 pixels outside its thumbnail. For HT at
				// 256,522, size 103x84, the frame is 254,520, size 107x88. Each case also resets
				// pictureBox1 to 620x500. Fore, AQ and UV leave SizeMode as their click handlers
				// set it; the other cases force CenterImage.
				switch(selectedImg)
				{
					case "Fore":
						pictureBox1.Size = new System.Drawing.Size(620,500);
						SolidBrush rect1brush = new SolidBrush(Color.FromArgb(242, 121, 0));
						Pen rect1pen = new Pen(rect1brush, 4.00F);
						g.DrawRectangle(rect1pen, 14,520,107,88);
						DrawLabels("Fore");
						rect1brush.Dispose();
						rect1pen.Dispose();
						break;
					case "AQ":
						pictureBox1.Size = new System.Drawing.Size(620,500);
						SolidBrush rect6brush = new SolidBrush(Color.FromArgb(242, 121, 0));
						Pen rect6pen = new Pen(rect6brush, 4.00F);
						g.DrawRectangle(rect6pen, 134,520,107,88);
						DrawLabels("AQ");
						rect6brush.Dispose();
						rect6pen.Dispose();
						break;
					case "UV":
						pictureBox1.Size = new System.Drawing.Size(620,500);
						SolidBrush rect11brush = new SolidBrush(Color.FromArgb(242, 121, 0));
						Pen rect11pen = new Pen(rect11brush, 4.00F);
						g.DrawRectangle(rect11pen, 134,638,107,88);
						DrawLabels("UV");
						rect11brush.Dispose();
						rect11pen.Dispose();
						break;
					case "HT":
						pictureBox1.Size = new System.Drawing.Size(620,500);
						pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
						SolidBrush rect2brush = new SolidBrush(Color.FromArgb(242, 121, 0));
						Pen rect2pen = new Pen(rect2brush, 4.00F);
						g.DrawRectangle(rect2pen, 254,520,107,88);
						DrawLabels("HT");
						rect2brush.Dispose();
						rect2pen.Dispose();
						break;
					case "LT":
						pictureBox1.Size = new System.Drawing.Size(620,500);
						pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
						SolidBrush rect3brush = new SolidBrush(Color.FromArgb(242, 121, 0));
						Pen rect3pen = new Pen(rect3brush, 4.00F);
						g.DrawRectangle(rect3pen, 374,520,107,88);
						DrawLabels("LT");
						rect3brush.Dispose();
						rect3pen.Dispose();
						break;
					case "Weather":
						pictureBox1.Size = new System.Drawing.Size(620,500);
						pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
						SolidBrush rect4brush = new SolidBrush(Color.FromArgb(242, 121, 0));
						Pen rect4pen = new Pen(rect4brush, 4.00F);
						g.DrawRectangle(rect4pen, 494,520,107,88);
						DrawLabels("Weather");
						rect4brush.Dispose();
						rect4pen.Dispose();
						break;
					case "US":
						pictureBox1.Size = new System.Drawing.Size(620,500);
						pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
						SolidBrush rect5brush = new SolidBrush(Color.FromArgb(242, 121, 0));
						Pen rect5pen = new Pen(rect5brush, 4.00F);
						g.DrawRectangle(rect5pen, 14,638,107,88);
						DrawLabels("US");
						rect5brush.Dispose();
						rect5pen.Dispose();
						break;
					case "Wind":
						pictureBox1.Size = new System.Drawing.Size(620,500);
						pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
						SolidBrush rect9brush = new SolidBrush(Color.FromArgb(242, 121, 0));
						Pen rect9pen = new Pen(rect9brush, 4.00F);
						g.DrawRectangle(rect9pen, 254,638,107,88);
						DrawLabels("Wind");
						rect9brush.Dispose();
						rect9pen.Dispose();
						break;
					case "PerAmount":
						pictureBox1.Size = new System.Drawing.Size(620,500);
						pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
						SolidBrush rect7brush = new SolidBrush(Color.FromArgb(242, 121, 0));
						Pen rect7pen = new Pen(rect7brush, 4.00F);
						g.DrawRectangle(rect7pen, 374,638,107,88);
						DrawLabels("PerAmount");
						rect7brush.Dispose();
						rect7pen.Dispose();
						break;
					case "Wave":
						pictureBox1.Size = new System.Drawing.Size(620,500);
						pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
						SolidBrush rect8brush = new SolidBrush(Color.FromArgb(242, 121, 0));
						Pen rect8pen = new Pen(rect8brush, 4.00F);
						g.DrawRectangle(rect8pen, 494,638,107,88);
						DrawLabels("Wave");
						rect8brush.Dispose();
						rect8pen.Dispose();
						break;
					// An unrecognised selectedImg draws no frame and no captions, but the banner
					// below is still painted.
					default:
						break;
				}
				// Translucent fill (alpha 100) over a 4-pixel gray outline; see DrawRoundRect for
				// how the two overlap.
				Pen titlepen = new Pen(Color.FromArgb(192,192,192), 4.00F);
				Font titlefont = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
				SolidBrush titlebrush = new SolidBrush(Color.FromArgb(100, 211, 211,211));
				// The banner runs from y 742 to 780, just inside the 783-pixel client height. The
				// heading text rectangle at 175,753 is the same one the click handlers invalidate.
				DrawRoundRect(g, titlepen, 12, 742, 540, 38, 8, true, titlebrush);
				g.DrawString(heading, titlefont, Brushes.Black, 
					new Rectangle(175,753,500,20));
				titlepen.Dispose();
				titlebrush.Dispose();
				titlefont.Dispose();
			}//endif imgName

			else
			{//local
				// The Local banner sits at 6,560, size 540x70, behind the buttons placed at y 575.
				// No heading text is drawn here.
				Pen titlepen = new Pen(Color.FromArgb(192,192,192), 4.00F);
				Font titlefont = new Font("Microsoft Sans Serif", 10);
				SolidBrush titlebrush = new SolidBrush(Color.FromArgb(100, 211, 211,211));
				DrawRoundRect(g, titlepen, 6, 560, 540, 70, 8, true, titlebrush);
				titlepen.Dispose();
				titlebrush.Dispose();
				titlefont.Dispose();
			}//endelse

		}

		/// <summary>
		/// Builds a closed rounded-rectangle path clockwise from the top edge, with each corner a
		/// 90-degree arc in a 2*radius square. Where a line stops short of the next arc's start,
		/// GraphicsPath joins them with a straight segment. For X=12, Y=742, width 540, radius 8,
		/// the top line ends at x 536 and the top-right arc starts at x 544.
		/// </summary>
		public void DrawRoundRect(Graphics g, Pen p, float X, float Y, float width, float height, float radius, bool fill, SolidBrush b)
		{
			//create a gpath object
			GraphicsPath gp = new GraphicsPath();

			//add lines and arcs to the gpath
			gp.AddLine(X + radius, Y, X + width - (radius * 2), Y);
			// Sweeping 90 degrees from 270 runs from the top of the arc's box to its right side,
			// turning the top edge into the right edge.
			gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
			gp.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
			gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
			gp.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
			gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
			gp.AddLine(X, Y + height - (radius * 2), X, Y + radius);
			gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
			gp.CloseFigure();

			// The outline is drawn first and the fill after it, so with fill true the brush covers
			// the inner half of the pen's width.
			g.DrawPath(p, gp);
			if(fill) {g.FillPath(b, gp);}
			gp.Dispose();
		}

		/// <summary>
		/// Only in Local mode: shows the enhancement checkbox and draws a red rectangle sized and
		/// centred from TemperatureForm's rectXsize, rectYsize, _mouseX and _mouseY.
		/// </summary>
		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			if(imgName == "Local")
			{
				checkEnh.Visible = true;
				float zoom = Temperature.TemperatureForm.zoom;
				// Scales the control into 106 by 96 units. With the Local 600x550 box, one unit is
				// about 5.66 by 5.73 pixels.
				float pBxXsize = pictureBox1.Width/106f;
				float pBxYsize = pictureBox1.Height/96f;
				float tempXsize = Temperature.TemperatureForm.rectXsize*pBxXsize;
				float tempYsize = Temperature.TemperatureForm.rectYsize*pBxYsize;
				// Centres the rectangle on the scaled point. For example, _mouseX 53 with
				// rectXsize 10 gives a width of about 56.6 and rectX of about 300 - 28.3 = 271.7.
				float rectX = Temperature.TemperatureForm._mouseX * pBxXsize-tempXsize/2;
				float rectY = Temperature.TemperatureForm._mouseY * pBxYsize-tempYsize/2;
				Pen rectPen = new Pen(Brushes.Red,2);
				// Shifts the rectangle right and up by zoom, then up and left by the 2-pixel pen
				// width. With zoom 0 the example above is drawn at x of about 269.7.
				g.DrawRectangle(rectPen,rectX+zoom-rectPen.Width,rectY-zoom-rectPen.Width,tempXsize,tempYsize);
				rectPen.Dispose();
			}
		}

		/// <summary>
		/// Each toggle builds a fresh Bitmap from the untouched img and runs the filter on it.
		/// Switching back and forth therefore never stacks filter passes on an already filtered
		/// image.
		/// </summary>
		private void checkEnh_CheckedChanged(object sender, EventArgs e)
		{
			if(checkEnh.Checked)
			{
				// Checked uses hue 170 to 260 with full saturation and luminance ranges.
				hue.Max = 260;
				hue.Min = 170; //Blue ND to Cyan colors
				saturation.Min = 0.0;
				saturation.Max = 1.0;
				luminance.Min = 0.0;
				luminance.Max = 1.0;
				filter.Hue = hue;
				filter.Saturation = saturation;
				filter.Luminance = luminance;
				// The filter output replaces the displayed image; img itself is never changed.
				Bitmap b = new Bitmap(img);
				pictureBox1.Image = filter.Apply(b) as Image;
				pictureBox1.Invalidate();
			}
			else
			{
				// Unchecked uses the whole hue circle with saturation and luminance both pinned to
				// 1.0, applied to another fresh copy of img.
				hue.Max = 359;
				hue.Min = 0;
				saturation.Min = 1.0;
				saturation.Max = 1.0;
				luminance.Min = 1.0;
				luminance.Max = 1.0;
				filter.Hue = hue;
				filter.Saturation = saturation; 
				filter.Luminance = luminance;
				Bitmap b1 = new Bitmap(img);
				pictureBox1.Image = filter.Apply(b1) as Image;
				pictureBox1.Invalidate();
			}
		}//end enhanced radar

		/// <summary>
		/// Returns true only when StartupPath\data\USAux\location exists and holds at least one
		/// .jpg. On false the current picture stays, and the click handler leaves the title and
		/// heading alone.
		/// </summary>
		private bool LoadImage(string location)
		{
			string tempdir = System.Windows.Forms.Application.StartupPath;
			tempdir = tempdir + "\\data\\USAux\\"+ location;
			if( !Directory.Exists( tempdir ) )
			{
				return false;
			}
			// FileNew returns an empty string when the folder has no .jpg files.
			string pic = FileNew(tempdir);
			if (pic != "")
			{
				// Clearing first detaches the old image before the new bitmap is assigned.
				pictureBox1.Image = null;
				pictureBox1.Image = LoadBitmap(pic) as Image;
				pictureBox1.Invalidate();
				return true; 
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Copies the file's pixels into a new bitmap of the same size and disposes the file-backed
		/// one. The returned image no longer holds the file open, so the file can be replaced while
		/// it is shown.
		/// </summary>
		public static System.Drawing.Bitmap LoadBitmap(string fileName)
		{
			//open source bitmap
			Bitmap bitmap = new Bitmap(fileName);
			//create empty bitmap
			Bitmap bitmapTemp = new Bitmap(bitmap.Width, bitmap.Height);
			//get graphics of the new bitmap
			Graphics graph = Graphics.FromImage(bitmapTemp);
			//copy image to the new location
			graph.DrawImage(bitmap, 0, 0);
			//cleanup
			graph.Dispose();
			bitmap.Dispose();
			//return new bitmap
			return bitmapTemp;
		}

		/// <summary>
		/// Returns the path of the most recently written .jpg directly in strDir, or an empty
		/// string if there is none. Ties keep the earlier entry because the comparison is strict.
		/// For example, a.jpg at 10:00 and b.jpg at 11:00 gives b.jpg.
		/// </summary>
		private string FileNew(string strDir)
		{
			string[] strName;
			System.DateTime tmGet, tmCmp;
			string strResult = "";
			strName = Directory.GetFiles(strDir, "*.jpg");
			
			if(strName.Length > 0)
			{
				// Seeds the comparison with the first entry. Revisiting it in the loop changes
				// nothing, because equal times fail the > test.
				tmCmp = File.GetLastWriteTime(strName[0]);
				strResult = strName[0];
			
				foreach(string strFile in strName)
				{
					tmGet=File.GetLastWriteTime(strFile);
					if(tmGet > tmCmp)
					{
						tmCmp = tmGet;
						strResult = strFile;
					}
				}
				return strResult;
			}
			else
				return "";

		}
		/// <summary>
		/// SizeMode and selectedImg change even when loading fails, so the frame can move to a
		/// thumbnail whose image was not loaded. Fore stretches its image into the box and reads
		/// from the USFore folder.
		/// </summary>
		private void Fore_Click(object sender, System.EventArgs e)
		{
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			selectedImg = "Fore";
			bool success = LoadImage("USFore");
			Rectangle rect = new Rectangle(175,753,500,20);
			if(success)
			{	
				// Repaints the thumbnail area so the orange frame moves, then repaints the heading
				// strip after heading is updated.
				this.Invalidate(refresh);
				this.Text = "Current US Graphical Forecast" + "  " + stamp;
				heading = "Current US Graphical Forecast";
				this.Invalidate(rect);
			}
		}

		/// <summary>
		/// Centres the image and reads from the "Air" folder.
		/// </summary>
		private void AQ_Click(object sender, System.EventArgs e)
		{
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			selectedImg = "AQ";
			bool success = LoadImage("Air");
			Rectangle rect = new Rectangle(175,753,500,20);
			if(success)
			{	this.Invalidate(refresh);
				this.Text = "Daily US Air Quality Forecast" + "  " + stamp;
				heading = "Daily US Air Quality Forecast";
				this.Invalidate(rect);
			}			
		}

		/// <summary>
		/// Like Fore, this stretches its image instead of centring it.
		/// </summary>
		private void UV_Click(object sender, System.EventArgs e)
		{
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			selectedImg = "UV";
			bool success = LoadImage("UV");
			Rectangle rect = new Rectangle(175,753,500,20);
			if(success)
			{	this.Invalidate(refresh);
				this.Text = "Daily US UV Index Forecast" + "  " + stamp;
				heading = "Daily US UV Index Forecast";
				this.Invalidate(rect);
			}			
		}

		/// <summary>
		/// High temperatures, read from the HT folder and centred.
		/// </summary>
		private void HT_Click(object sender, System.EventArgs e)
		{
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			selectedImg = "HT";
			bool success = LoadImage("HT");
			Rectangle rect = new Rectangle(175,753,500,20);
			if(success)
			{	this.Invalidate(refresh);
				this.Text = "Current US Predicted High Temperatures (°F)" + "  " + stamp;
				heading = "Current US Predicted High Temperatures (°F)";
				this.Invalidate(rect);
			}
		}

		/// <summary>
		/// Low temperatures, read from the LT folder and centred.
		/// </summary>
		private void LT_Click(object sender, System.EventArgs e)
		{
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			selectedImg = "LT";
			bool success = LoadImage("LT");
			Rectangle rect = new Rectangle(175,753,500,20);
			if(success)
			{	this.Invalidate(refresh);
				this.Text = "Current US Predicted Low Temperatures (°F)" + "  " + stamp;
				heading = "Current US Predicted Low Temperatures (°F)";
				this.Invalidate(rect);
			}
		}

		/// <summary>
		/// Reads from the Weather folder.
		/// </summary>
		private void Weather_Click(object sender, System.EventArgs e)
		{
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			selectedImg = "Weather";
			bool success = LoadImage("Weather");
			Rectangle rect = new Rectangle(175,753,500,20);
			if(success)
			{	this.Invalidate(refresh);
				this.Text = "Current US Predicted Predominate Weather" + "  " + stamp;
				heading = "Current US Predicted Predominate Weather";
				this.Invalidate(rect);
			}
		}

		/// <summary>
		/// Does not read from disk; it restores the original radar image, which also drops any
		/// filtered copy shown.
		/// </summary>
		private void US_Click(object sender, System.EventArgs e)
		{
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			selectedImg = "US";
			pictureBox1.Image = img;
			pictureBox1.Invalidate();
			Rectangle rect = new Rectangle(175,753,500,20);
			// Always true when the form was built successfully, because the constructor closes the
			// form when img would be null.
			if(img != null)
			{	
				this.Invalidate(refresh);
				this.Text = "Current US Radar Image" + "  " + stamp;
				heading = "Current US Radar Image";
				this.Invalidate(rect);
			}
		}

		/// <summary>
		/// Reads from the Wind folder.
		/// </summary>
		private void Wind_Click(object sender, System.EventArgs e)
		{
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			selectedImg = "Wind";
			bool success = LoadImage("Wind");
			Rectangle rect = new Rectangle(175,753,500,20);
			if(success)
			{
				this.Invalidate(refresh);
				this.Text = "Current US Predicted Wind Speed & Direction (Knots)" + "  " + stamp;
				heading = "Current US Predicted Wind Speed & Direction (Knots)";
				this.Invalidate(rect);
			}
		}

		/// <summary>
		/// The folder name "PerAmt" differs from the control and selectedImg name "PerAmount".
		/// </summary>
		private void PerAmount_Click(object sender, System.EventArgs e)
		{
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			selectedImg = "PerAmount";
			bool success = LoadImage("PerAmt");
			Rectangle rect = new Rectangle(175,753,500,20);
			if(success)
			{
				this.Invalidate(refresh);
				this.Text = "Current US Probable 12 Hour Precipitation Amounts (%)" + "  " + stamp;
				heading = "Current US Probable 12 Hour Precipitation Amounts (%)";
				this.Invalidate(rect);
			}
		}

		/// <summary>
		/// Reads from the Wave folder.
		/// </summary>
		private void Wave_Click(object sender, System.EventArgs e)
		{
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			selectedImg = "Wave";
			bool success = LoadImage("Wave");
			Rectangle rect = new Rectangle(175,753,500,20);
			if(success)
			{
				this.Invalidate(refresh);
				this.Text = "Current US Predicted Coastal Wave Height (Feet)" + "  " + stamp;
				heading = "Current US Predicted Coastal Wave Height (Feet)";
				this.Invalidate(rect);
			}
		}

		/// <summary>
		/// Each thumbnail draws a fixed image index and draws nothing outside US mode: Fore 0, HT
		/// 1, LT 2, Weather 3, US 4, Wind 5, PerAmount 6, Wave 7, AQ 8, UV 9.
		/// </summary>
		private void Fore_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(imgName == "US")
			{
				Graphics g = e.Graphics;
				this.imageUSth.Draw(g, 0, 0, 103, 84, 0);
			}
		}

		/// <summary>
		/// Index 8 of imageUSth.
		/// </summary>
		private void AQ_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(imgName == "US")
			{
				Graphics g = e.Graphics;
				this.imageUSth.Draw(g, 0, 0, 103, 84, 8);
			}		
		}

		/// <summary>
		/// Index 9 of imageUSth.
		/// </summary>
		private void UV_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(imgName == "US")
			{
				Graphics g = e.Graphics;
				this.imageUSth.Draw(g, 0, 0, 103, 84, 9);
			}		
		}

		private void HT_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(imgName == "US")
			{
				Graphics g = e.Graphics;
				this.imageUSth.Draw(g, 0, 0, 103, 84, 1);
			}
		}

		private void LT_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(imgName == "US")
			{
				Graphics g = e.Graphics;
				this.imageUSth.Draw(g, 0, 0, 103, 84, 2);
			}		
		}

		private void Weather_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(imgName == "US")
			{
				Graphics g = e.Graphics;
				this.imageUSth.Draw(g, 0, 0, 103, 84, 3);
			}
		}

		private void US_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(imgName == "US")
			{
				Graphics g = e.Graphics;
				this.imageUSth.Draw(g, 0, 0, 103, 84, 4);
			}
		}

		private void Wind_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(imgName == "US")
			{
				Graphics g = e.Graphics;
				this.imageUSth.Draw(g, 0, 0, 103, 84, 5);
			}
		}

		private void PerAmount_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(imgName == "US")
			{
				Graphics g = e.Graphics;
				this.imageUSth.Draw(g, 0, 0, 103, 84, 6);
			}
		}

		private void Wave_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{	
			if(imgName == "US")
			{
				Graphics g = e.Graphics;
				this.imageUSth.Draw(g, 0, 0, 103, 84, 7);
			}
		}

		/// <summary>
		/// The enter and leave handlers set the form's own Cursor, giving a hand over any thumbnail
		/// and the default arrow after leaving it.
		/// </summary>
		private void Fore_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void Fore_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		private void AQ_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void AQ_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		private void UV_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void UV_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		private void HT_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void HT_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		private void LT_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void LT_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		private void Weather_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void Weather_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		private void US_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void US_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		private void Wind_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void Wind_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		private void PerAmount_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void PerAmount_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		private void Wave_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void Wave_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Needs rc at least 2*depth wide and high, depth above zero for the bitmap, and maxOpacity
		/// from 0 to 255 for Color.FromArgb. Corners copy depth-by-depth quarters of the gradient
		/// bitmap, and sides stretch its one-pixel middle row or column. For depth 5 and rc
		/// 0,0,100,50, the bitmap is 10x10 and the centre fill is 5,5,90,40.
		/// </summary>
		public void RectangleDropShadow(Graphics tg, Rectangle rc, Color shadowColor, int depth, int maxOpacity)
		{
			// Create a glow around the edge of a rectangle:
			//	1) Create a (2*depth)x(2*depth) buffer for the drop shadow
			//	2) Draw the shadow into the buffer with a circular alpha gradient
			//	3) Draw the buffer into either side and corner of rc maintaining the constant width
			//	4) Draw a color filled rect in the center of the shadow
			// tg: Graphics object to render the drop shadow in to
			// rc: Rectangle to which we must apply the shadow
			// shadowColor: The color of the shadow required
			// depth: Thickness of the shadow around the rectangle
			// maxOpacity: Maximum opacity value of the gradient rendering

			Color innerColor = Color.FromArgb(maxOpacity, shadowColor);
			// Alpha 0 at the edge of the circle fades the shadow out completely.
			Color outerColor = Color.FromArgb(0, shadowColor);

			// Create a circle path with a diameter of 2*depth
			GraphicsPath gp = new GraphicsPath(); 
			// The circle fills the whole 2*depth square, so the square's corners outside it stay
			// transparent.
			gp.AddEllipse(0,0, 2*depth, 2*depth);

			// Fill with a gradient reflecting the opacity settings
			PathGradientBrush pgb = new PathGradientBrush(gp);
			// Centre colour at the circle's centre and surround colour on its boundary give a
			// radial fade from maxOpacity to nothing.
			pgb.CenterColor = innerColor;
			pgb.SurroundColors = new Color[] {outerColor};

			// Create a (2*depth)x(2*depth) bitmap with the effect
			Bitmap bmp = new Bitmap(2*depth, 2*depth);
			Graphics gg = Graphics.FromImage(bmp);
			gg.FillEllipse(pgb, 0, 0, 2*depth, 2*depth);
			gg.Dispose();

			// Cleanup
			pgb.Dispose();

			// Draw the inside shadow fill
			SolidBrush shadowFill = new SolidBrush(Color.FromArgb(maxOpacity, shadowColor));
			// The solid centre leaves a border of width depth on every side for the gradient
			// pieces.
			tg.FillRectangle(shadowFill,
				rc.Left+depth,
				rc.Top+depth,
				rc.Width - (2*depth),
				rc.Height - (2*depth));
			shadowFill.Dispose();

			// Draw the shadow bitmaps around the perimeter of the rectangle
			//             depth   width                depth
			//           ********  *************************  ********
			// height    *      *  *                         *      *
			//           *      *  *                         *      *
			//           *      *  *                         *      *
			//           ********  *************************  ********
			//            depth    width-(2*depth)            depth
			//
			// We draw 8 bitmaps
			// 1) TL corner
			// 2) Top side
			// 3) TR corner
			// 4) Right side
			// 5) BR corner
			// 6) Bottom side
			// 7) BL corner
			// 8) Left side
			tg.DrawImage( bmp, new Rectangle(rc.Left,rc.Top,depth,depth),                                  
				0, 0, depth, depth, GraphicsUnit.Pixel );

			// Source column x = depth, width 1, is stretched across the whole top side.
			tg.DrawImage( bmp, new Rectangle(rc.Left+depth,rc.Top,rc.Width-(2*depth),depth),                                  
				depth, 0, 1, depth, GraphicsUnit.Pixel );

			// The right half of the top row of the bitmap forms the top-right corner.
			tg.DrawImage( bmp, new Rectangle(rc.Right-depth,rc.Top,depth,depth),                                
				depth, 0, depth, depth, GraphicsUnit.Pixel );

			// Source row y = depth, height 1, is stretched down the right side.
			tg.DrawImage( bmp, new Rectangle(rc.Right-depth, rc.Top+depth, depth, rc.Height-(2*depth)), 
				depth, depth, depth, 1, GraphicsUnit.Pixel );

			tg.DrawImage( bmp, new Rectangle(rc.Right-depth, rc.Bottom-depth, depth, depth), 
				depth, depth, depth, depth, GraphicsUnit.Pixel );

			tg.DrawImage( bmp, new Rectangle(rc.Left+depth,rc.Bottom-depth, rc.Width-(2*depth), depth),                                  
				depth, depth, 1, depth, GraphicsUnit.Pixel );

			tg.DrawImage( bmp, new Rectangle(rc.Left, rc.Bottom-depth, depth, depth),
				0, depth, depth, depth, GraphicsUnit.Pixel );

			// The left side reuses the one-pixel middle row from the bitmap's left half.
			tg.DrawImage( bmp, new Rectangle(rc.Left, rc.Top+depth, depth, rc.Height-(2*depth)),
				0, depth, depth, 1, GraphicsUnit.Pixel );

			// Cleanup
			bmp.Dispose();
		}

		#region PrintCode

		/// <summary>
		/// printDialog1, pageSetupDialog1 and printPreviewDialog1 all share printDocument1, so
		/// printing here raises printDocument1_PrintPage.
		/// </summary>
		private void Print_Click(object sender, System.EventArgs e)
		{
			if(printDialog1.ShowDialog()==DialogResult.OK)
				printDocument1.Print();
		}

		/// <summary>
		/// Rebinds the preview to printDocument1 before showing it, so preview and print go through
		/// the same PrintPage handler.
		/// </summary>
		private void PrintP_Click(object sender, System.EventArgs e)
		{
			printPreviewDialog1.Document = printDocument1;
			// A 640x480 window at 20,20, shown at 100% zoom.
			printPreviewDialog1.SetBounds(20, 20, 640, 480);
			printPreviewDialog1.PrintPreviewControl.Zoom = 1.00;
			printPreviewDialog1.ShowDialog();
		}

		/// <summary>
		/// Copies the chosen margins into PrinterSettings.DefaultPageSettings, which is where
		/// printDocument1_PrintPage reads them.
		/// </summary>
		private void PrintSet_Click(object sender, System.EventArgs e)
		{
			if(pageSetupDialog1.ShowDialog()==DialogResult.OK)
			{
				// Only the four margins are copied; other page setup choices are not transferred
				// here.
				printDocument1.PrinterSettings.DefaultPageSettings.Margins.Right = pageSetupDialog1.PageSettings.Margins.Right;
				printDocument1.PrinterSettings.DefaultPageSettings.Margins.Left = pageSetupDialog1.PageSettings.Margins.Left;
				printDocument1.PrinterSettings.DefaultPageSettings.Margins.Top = pageSetupDialog1.PageSettings.Margins.Top;
				printDocument1.PrinterSettings.DefaultPageSettings.Margins.Bottom = pageSetupDialog1.PageSettings.Margins.Bottom;
			}
		}

		/// <summary>
		/// Prints one page: heading, date plus the stamp captured at form opening, two horizontal
		/// rules, then the displayed image centred horizontally. In Local mode the red selection
		/// rectangle is added. HasMorePages is never set, so there is only one page.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			printDocument1.DocumentName = "MetWeather v1.1 Image";
			// Paper width and margins are in hundredths of an inch, the same units the page
			// graphics use by default.
			int pageWidth = printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Width ;
			int leftBorder = printDocument1.PrinterSettings.DefaultPageSettings.Margins.Left;
			int rightBorder = printDocument1.PrinterSettings.DefaultPageSettings.Margins.Right;
			int topBorder = printDocument1.PrinterSettings.DefaultPageSettings.Margins.Top;
			e.Graphics.DrawString(heading,new System.Drawing.Font("Arial",14 ,FontStyle.Bold),Brushes.Firebrick,leftBorder,topBorder+15);
			// The date comes from the current local clock, while stamp still holds the offset time
			// from when the form was built.
			e.Graphics.DrawString(System.DateTime.Now.ToLongDateString()+" at "+stamp,new System.Drawing.Font("Arial",12 ,FontStyle.Bold),Brushes.Black,leftBorder,topBorder+40);
			Pen p = new Pen(Color.Gray,1);
			Pen p2 = new Pen(Color.MidnightBlue,2);
			// A blue rule at top+90 and a thin gray one at top+94, spanning from the left margin
			// to the paper width minus the right margin.
			e.Graphics.DrawLine(p2,leftBorder,topBorder+90,(pageWidth-rightBorder),topBorder+90);
			e.Graphics.DrawLine(p,leftBorder,topBorder+94,(pageWidth-rightBorder),topBorder+94);
			// Shrinking depends on heading matching this exact literal from Fore_Click; editing
			// either string stops the reduction.
			float shrink = 1.0f;
			if(heading == "Current US Graphical Forecast")
			{
				shrink = 1.50f;
			}
			// One image pixel prints as one hundredth of an inch. For example, a 600-pixel image
			// on 850-wide paper prints 6 inches wide at x = (850 - 600) / 2 = 125. A 900-pixel
			// forecast divided by 1.5 gives the same result.
			e.Graphics.DrawImage(pictureBox1.Image,(pageWidth-pictureBox1.Image.Width/shrink)/2 ,topBorder+120 ,pictureBox1.Image.Width/shrink ,pictureBox1.Image.Height/shrink);

			// Repeats the overlay math from pictureBox1_Paint, still scaled by pictureBox1's
			// on-screen size.
			if(imgName == "Local")
			{	
				float zoom = Temperature.TemperatureForm.zoom;
				float pBxXsize = pictureBox1.Width/106f;
				float pBxYsize = pictureBox1.Height/96f;
				float tempXsize = Temperature.TemperatureForm.rectXsize*pBxXsize;
				float tempYsize = Temperature.TemperatureForm.rectYsize*pBxYsize;
				float rectX = Temperature.TemperatureForm._mouseX * pBxXsize-tempXsize/2;
				float rectY = Temperature.TemperatureForm._mouseY * pBxYsize-tempYsize/2;
				Pen rectPen = new Pen(Brushes.Red,2);
				// Adds the printed image's left edge and top (topBorder+120) so the rectangle
				// lines up with the printed image instead of the window.
				e.Graphics.DrawRectangle(rectPen,rectX+zoom+(pageWidth-pictureBox1.Image.Width/shrink)/2-rectPen.Width,rectY-zoom+topBorder+120-rectPen.Width,tempXsize,tempYsize);
				rectPen.Dispose();
			}
			p.Dispose();
			p2.Dispose();
		}
		#endregion
	}
}

/*
 * Shows a local weather forecast read from a forecast.xml file and lets the user print it. The
 * constructor calls LoadForecast, which reads the XML once. The first Day element and the Data
 * text after it fill the top panel label and the four icon boxes, while warnings and later days go
 * into the rich text box. After reading, icons are shifted left over empty boxes. Form8_Paint
 * draws the frame, county title and date around these controls. Printing runs BeginPrint, then
 * PrintPage once per page (the today panel on page one, the rich text paged through m_nFirstChar
 * and pgCount), then EndPrint.
 */
namespace MetWeather
{
	using RichTextExLib;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using Drawing = System.Drawing;
	using System.Drawing.Printing;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using System.Xml;
    using System.Drawing.Text;

	public class Form8 : Form
	{
		private Button OK;
		private IContainer components = null;
        private ImageList forecastIcons;
        private RichTextBoxEx richForcast;
        private PictureBox sky1;
        private Label day1;
        private PictureBox cond1;
        private Label data;
        /// <summary>
        /// Set at the end of LoadForecast, and again on each paint, from whether the matching
        /// string below is empty; true means that slot received an icon tag from the XML.
        /// </summary>
        private bool skyVis;
        private bool actionVis;
        private bool atmVis;
        private bool conditionVis;
        /// <summary>
        /// Each holds the XML tag name and icon index, joined by a bar, of the last icon tag read
        /// for its slot, such as "GSky1|3"; an empty string means the file had no icon for that
        /// slot.
        /// </summary>
        string sky = "";
        string action = "";
        string atm = "";
        string condition = "";
        private int skyIdx = -1;
        private int actionIdx = -1;
        private int atmIdx = -1;
        private int condIdx = -1;
        /// <summary>
        /// Once a Data text containing "&amp;&amp;" is seen this becomes true and stays true, so
        /// that text and every later Data text are dropped.
        /// </summary>
        private bool exData = false;
        /// <summary>
        /// Text of the last date element; shown in the top title strip and on printed page one.
        /// </summary>
        private string dateF = "";
        /// <summary>
        /// Copied from TemperatureForm.ForecastC; Form8_Paint splits it at the first colon.
        /// </summary>
        private string county = "";
        private bool D = false;

        private Image skyImage, atmImage, actionImage, condImage;
        private PictureBox action1;
        private Button PrintP;
        private Button Print;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private Button PrintSet;
        private ImageList forecastIconsN;
        /// <summary>
        /// Number of the page being printed; BeginPrint resets it to 1 and PrintPage increments it
        /// when more text remains.
        /// </summary>
        private int pgCount = 1;
		private ImageList imageListIcons32;
        /// <summary>
        /// Index in richForcast of the first character not yet printed; each FormatRange call
        /// returns the next value.
        /// </summary>
        private int m_nFirstChar;
        private PictureBox atm1;

		public Form8()
		{
			InitializeComponent();
            // Tooltips are attached only when the main form's flag is set; the long AutoPopDelay
            // keeps the text up while the pointer rests on a control.
            if (Temperature.TemperatureForm.showToolTip)
            {
                ToolTip tip = new ToolTip();
                tip.AutoPopDelay = 50000;
                tip.InitialDelay = 250;
                tip.ReshowDelay = 10;
                tip.ShowAlways = true;
                tip.SetToolTip(this.day1, "Indicates what which part of the current day the forecast pertains to.");
                tip.SetToolTip(this.data, "Today's current forecast.");
                tip.SetToolTip(this.Print, "Print\r\nUnavailable unless loop is paused.");
                tip.SetToolTip(this.PrintP, "Print Preview\r\nUnavailable unless loop is paused.");
                tip.SetToolTip(this.PrintSet, "Print Setup\r\nUnavailable unless loop is paused.");
                tip.SetToolTip(this.richForcast, "The most recent 7-day forecast for this location, starting after today's forecast.\r\nCurrent National Weather Service Warnings are shown at the top of this section (if any warnings are currently issued");
                tip.SetToolTip(this.OK, "Close this window.");
            }
            // county is set before the first paint, and LoadForecast fills all controls here, so
            // the form has its content before it is shown.
            county = Temperature.TemperatureForm.ForecastC;
            LoadForecast();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
                    // On an explicit dispose with a component container present, the rich text box
                    // and the four picture boxes are released directly before the container.
                    this.richForcast.Dispose();
                    this.sky1.Dispose();
                    this.atm1.Dispose();
                    this.action1.Dispose();
                    this.cond1.Dispose();
					
                    components.Dispose();	
				}
			}
			base.Dispose(disposing);
		}

		protected override bool ProcessCmdKey(ref Message msg,  Keys keyData)
		{
			// 0x100 and 0x104 are the Win32 key-down and system-key-down messages; F1 opens the
			// forecast help topic, and the key is still passed to the base class.
			if(msg.Msg == 0x100 || msg.Msg == 0x104) 
			{
				switch (keyData) 
				{
					case Keys.F1: 
						Help.ShowHelp(this, Temperature.TemperatureForm.helpPath, HelpNavigator.Topic, "forecast_features.htm"); 
						
						break; 
				}
			}
			
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form8));
			this.OK = new System.Windows.Forms.Button();
			this.imageListIcons32 = new System.Windows.Forms.ImageList(this.components);
			this.richForcast = new RichTextExLib.RichTextBoxEx();
			this.forecastIcons = new System.Windows.Forms.ImageList(this.components);
			this.action1 = new System.Windows.Forms.PictureBox();
			this.cond1 = new System.Windows.Forms.PictureBox();
			this.sky1 = new System.Windows.Forms.PictureBox();
			this.day1 = new System.Windows.Forms.Label();
			this.data = new System.Windows.Forms.Label();
			this.atm1 = new System.Windows.Forms.PictureBox();
			this.PrintP = new System.Windows.Forms.Button();
			this.Print = new System.Windows.Forms.Button();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
			this.PrintSet = new System.Windows.Forms.Button();
			this.forecastIconsN = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.action1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cond1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sky1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.atm1)).BeginInit();
			this.SuspendLayout();
			// 
			// OK
			// 
			this.OK.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.OK.ImageIndex = 1;
			this.OK.ImageList = this.imageListIcons32;
			this.OK.Location = new System.Drawing.Point(605, 753);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(38, 38);
			this.OK.TabIndex = 0;
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// imageListIcons32
			// 
			this.imageListIcons32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons32.ImageStream")));
			this.imageListIcons32.TransparentColor = System.Drawing.Color.White;
			this.imageListIcons32.Images.SetKeyName(0, "");
			this.imageListIcons32.Images.SetKeyName(1, "");
			// 
			// richForcast
			// 
			this.richForcast.BackColor = System.Drawing.Color.WhiteSmoke;
			this.richForcast.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richForcast.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.richForcast.Location = new System.Drawing.Point(6, 272);
			this.richForcast.Name = "richForcast";
			this.richForcast.ReadOnly = true;
			this.richForcast.Size = new System.Drawing.Size(640, 472);
			this.richForcast.TabIndex = 2;
			this.richForcast.Text = "";
			// 
			// forecastIcons
			// 
			this.forecastIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("forecastIcons.ImageStream")));
			this.forecastIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.forecastIcons.Images.SetKeyName(0, "");
			this.forecastIcons.Images.SetKeyName(1, "");
			this.forecastIcons.Images.SetKeyName(2, "");
			this.forecastIcons.Images.SetKeyName(3, "");
			this.forecastIcons.Images.SetKeyName(4, "");
			this.forecastIcons.Images.SetKeyName(5, "");
			this.forecastIcons.Images.SetKeyName(6, "");
			this.forecastIcons.Images.SetKeyName(7, "");
			this.forecastIcons.Images.SetKeyName(8, "");
			this.forecastIcons.Images.SetKeyName(9, "");
			this.forecastIcons.Images.SetKeyName(10, "");
			this.forecastIcons.Images.SetKeyName(11, "");
			this.forecastIcons.Images.SetKeyName(12, "");
			this.forecastIcons.Images.SetKeyName(13, "");
			this.forecastIcons.Images.SetKeyName(14, "");
			this.forecastIcons.Images.SetKeyName(15, "");
			this.forecastIcons.Images.SetKeyName(16, "");
			this.forecastIcons.Images.SetKeyName(17, "");
			this.forecastIcons.Images.SetKeyName(18, "");
			this.forecastIcons.Images.SetKeyName(19, "");
			this.forecastIcons.Images.SetKeyName(20, "");
			this.forecastIcons.Images.SetKeyName(21, "");
			this.forecastIcons.Images.SetKeyName(22, "");
			this.forecastIcons.Images.SetKeyName(23, "");
			this.forecastIcons.Images.SetKeyName(24, "");
			this.forecastIcons.Images.SetKeyName(25, "");
			this.forecastIcons.Images.SetKeyName(26, "");
			this.forecastIcons.Images.SetKeyName(27, "");
			this.forecastIcons.Images.SetKeyName(28, "");
			// 
			// action1
			// 
			this.action1.Location = new System.Drawing.Point(192, 96);
			this.action1.Name = "action1";
			this.action1.Size = new System.Drawing.Size(75, 79);
			this.action1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.action1.TabIndex = 3;
			this.action1.TabStop = false;
			// 
			// cond1
			// 
			this.cond1.Location = new System.Drawing.Point(280, 96);
			this.cond1.Name = "cond1";
			this.cond1.Size = new System.Drawing.Size(75, 79);
			this.cond1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.cond1.TabIndex = 27;
			this.cond1.TabStop = false;
			// 
			// sky1
			// 
			this.sky1.Location = new System.Drawing.Point(16, 96);
			this.sky1.Name = "sky1";
			this.sky1.Size = new System.Drawing.Size(75, 79);
			this.sky1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.sky1.TabIndex = 26;
			this.sky1.TabStop = false;
			// 
			// day1
			// 
			this.day1.Location = new System.Drawing.Point(10, 45);
			this.day1.Name = "day1";
			this.day1.Size = new System.Drawing.Size(480, 40);
			this.day1.TabIndex = 37;
			this.day1.Paint += new System.Windows.Forms.PaintEventHandler(this.day1_Paint);
			// 
			// data
			// 
			this.data.Location = new System.Drawing.Point(16, 184);
			this.data.Name = "data";
			this.data.Size = new System.Drawing.Size(624, 80);
			this.data.TabIndex = 38;
			this.data.Paint += new System.Windows.Forms.PaintEventHandler(this.data_Paint);
			// 
			// atm1
			// 
			this.atm1.Location = new System.Drawing.Point(104, 96);
			this.atm1.Name = "atm1";
			this.atm1.Size = new System.Drawing.Size(75, 79);
			this.atm1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.atm1.TabIndex = 40;
			this.atm1.TabStop = false;
			// 
			// PrintP
			// 
			this.PrintP.Image = ((System.Drawing.Image)(resources.GetObject("PrintP.Image")));
			this.PrintP.Location = new System.Drawing.Point(56, 755);
			this.PrintP.Name = "PrintP";
			this.PrintP.Size = new System.Drawing.Size(33, 33);
			this.PrintP.TabIndex = 42;
			this.PrintP.Click += new System.EventHandler(this.PrintP_Click);
			// 
			// Print
			// 
			this.Print.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Print.BackgroundImage")));
			this.Print.Image = ((System.Drawing.Image)(resources.GetObject("Print.Image")));
			this.Print.Location = new System.Drawing.Point(104, 755);
			this.Print.Name = "Print";
			this.Print.Size = new System.Drawing.Size(33, 33);
			this.Print.TabIndex = 41;
			this.Print.Click += new System.EventHandler(this.Print_Click);
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			this.printDocument1.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_EndPrint);
			this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Document = this.printDocument1;
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.Visible = false;
			// 
			// printDialog1
			// 
			this.printDialog1.AllowSomePages = true;
			this.printDialog1.Document = this.printDocument1;
			// 
			// pageSetupDialog1
			// 
			this.pageSetupDialog1.Document = this.printDocument1;
			// 
			// PrintSet
			// 
			this.PrintSet.Image = ((System.Drawing.Image)(resources.GetObject("PrintSet.Image")));
			this.PrintSet.Location = new System.Drawing.Point(16, 755);
			this.PrintSet.Name = "PrintSet";
			this.PrintSet.Size = new System.Drawing.Size(33, 33);
			this.PrintSet.TabIndex = 43;
			this.PrintSet.Click += new System.EventHandler(this.PrintSet_Click);
			// 
			// forecastIconsN
			// 
			this.forecastIconsN.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("forecastIconsN.ImageStream")));
			this.forecastIconsN.TransparentColor = System.Drawing.Color.Transparent;
			this.forecastIconsN.Images.SetKeyName(0, "");
			this.forecastIconsN.Images.SetKeyName(1, "");
			this.forecastIconsN.Images.SetKeyName(2, "");
			this.forecastIconsN.Images.SetKeyName(3, "");
			this.forecastIconsN.Images.SetKeyName(4, "");
			this.forecastIconsN.Images.SetKeyName(5, "");
			this.forecastIconsN.Images.SetKeyName(6, "");
			this.forecastIconsN.Images.SetKeyName(7, "");
			this.forecastIconsN.Images.SetKeyName(8, "");
			this.forecastIconsN.Images.SetKeyName(9, "");
			this.forecastIconsN.Images.SetKeyName(10, "");
			this.forecastIconsN.Images.SetKeyName(11, "");
			this.forecastIconsN.Images.SetKeyName(12, "");
			this.forecastIconsN.Images.SetKeyName(13, "");
			this.forecastIconsN.Images.SetKeyName(14, "");
			this.forecastIconsN.Images.SetKeyName(15, "");
			this.forecastIconsN.Images.SetKeyName(16, "");
			this.forecastIconsN.Images.SetKeyName(17, "");
			this.forecastIconsN.Images.SetKeyName(18, "");
			this.forecastIconsN.Images.SetKeyName(19, "");
			this.forecastIconsN.Images.SetKeyName(20, "");
			this.forecastIconsN.Images.SetKeyName(21, "");
			this.forecastIconsN.Images.SetKeyName(22, "");
			this.forecastIconsN.Images.SetKeyName(23, "");
			this.forecastIconsN.Images.SetKeyName(24, "");
			// 
			// Form8
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(650, 799);
			this.Controls.Add(this.PrintSet);
			this.Controls.Add(this.PrintP);
			this.Controls.Add(this.Print);
			this.Controls.Add(this.atm1);
			this.Controls.Add(this.data);
			this.Controls.Add(this.day1);
			this.Controls.Add(this.cond1);
			this.Controls.Add(this.sky1);
			this.Controls.Add(this.action1);
			this.Controls.Add(this.richForcast);
			this.Controls.Add(this.OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form8";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Forecast [F1 for Help]";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form8_Paint);
			this.Load += new System.EventHandler(this.Form8_Load);
			((System.ComponentModel.ISupportInitialize)(this.action1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cond1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sky1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.atm1)).EndInit();
			this.ResumeLayout(false);

		}

		private void Form8_Load(object sender, EventArgs e)
		{
		
			// Replaces the title set in InitializeComponent once the form loads.
			this.Text = "Local Forecast [F1 for Help]";
		}

		private void OK_Click(object sender, EventArgs e)
		{
            // Releases the forecast text box and icon boxes before closing the window.
            this.richForcast.Dispose();
            this.sky1.Dispose();
            this.atm1.Dispose();
            this.action1.Dispose();
            this.cond1.Dispose();
			Close();
		}
        private void LoadForecast()
        {
            // Defaults for the day label; a Day element later raises its size to 14 points and a
            // Night1 element recolors it.
            day1.Font = new Font("Arial", 10.0f, FontStyle.Bold);
            day1.ForeColor = Color.MidnightBlue;
            XmlTextReader reader = null;
            string appPath = "";

            // The forecast file is read from a fixed path under the machine-wide application data
            // folder.
            appPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            appPath += @"\Jennings\Metar\forecast.xml";

            // The brackets form a character class, so regex4 matches a dot, a run of the listed
            // letters or bars, then three dots: ".MONDAY..." matches, while ".MONDAY NIGHT..."
            // does not because the space is outside the class.
            Regex regex4 = new Regex("\\.[MONDAY|TUESDAY|WEDNESDAY|THURSDAY|FRIDAY|SATURDAY|SUNDAY]+\\.\\.\\.", RegexOptions.Compiled | RegexOptions.CultureInvariant);
            // regex5 adds a run of whitespace or the letters N, I, G, H, T before the three dots,
            // so ".MONDAY NIGHT..." and ".TONIGHT..." match but ".MONDAY..." does not.
            Regex regex5 = new Regex("\\.[MONDAY|TUESDAY|WEDNESDAY|THURSDAY|FRIDAY|SATURDAY|SUNDAY]+[\\sNIGHT]+\\.\\.\\.", RegexOptions.Compiled | RegexOptions.CultureInvariant);

            try
            {
                reader = new XmlTextReader(appPath);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                string nodeName = null;
                Match m1;
                Match m5;
                // cnt counts Day elements, and only the first goes to the top panel; daySel says
                // whether Data text currently belongs to that first day.
                int cnt = 1;
                bool daySel = false;

                // Element nodes only record their name; each Text node is then handled by the name
                // of the most recently opened element.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        nodeName = reader.Name;
                    }
                    else
                    {
                       if (reader.NodeType == XmlNodeType.Text)
                        {
                            switch (nodeName)
                            {
                                case "date":
                                    dateF = reader.Value;
                                    break;
                                case "Warning":
                                    // The font and color are set at the insertion point first so
                                    // the appended warning text takes that style.
                                    richForcast.SelectionFont = new Font("Arial", 10.0f,FontStyle.Bold);
                                    richForcast.SelectionColor = Color.Red;
                                    string warnText = "";
                                    warnText = reader.Value;
                                    richForcast.AppendText("\n" + warnText + "\n");
                                    break;
                                case "Day":
                                    // Day headings default to green, become orange when regex4
                                    // matches and dark blue when regex5 matches; if both matched,
                                    // the later assignment would win.
                                    richForcast.AppendText("\n");
                                    richForcast.SelectionFont = new Font("Arial", 12f, FontStyle.Bold);
                                    richForcast.SelectionColor = Color.FromArgb(0, 128, 0);

                                    m1 = regex4.Match(reader.Value);
                                    m5 = regex5.Match(reader.Value);

                                    if (m1.Success)
                                    {
                                        richForcast.SelectionColor = Color.FromArgb(227, 112, 17);
                                    }
                                    if (m5.Success)
                                    {
                                        richForcast.SelectionColor = Color.DarkBlue;
                                    }
                                    // The day label grows to 14 points whenever any Day appears,
                                    // even when the heading goes to the rich text box.
                                    day1.Font = new Font("Arial", 14f, FontStyle.Bold);

                                    string dayName = "";
                                    // Dots are stripped, so ".TONIGHT..." becomes "TONIGHT"; the
                                    // first heading fills day1, and later ones are appended as a
                                    // line in richForcast.
                                    dayName = reader.Value.Replace(".", "");
                                    if (cnt > 1)
                                    {
                                        richForcast.AppendText(dayName + "\n");
                                        daySel = false;
                                    }
                                    else
                                    {
                                        day1.Text = dayName;
                                        daySel = true;
                                    }
                                    cnt++;
                                    break;
                                case "Data":
                                    string dataText = "";
                                    int endMark;
                                    // Text containing "&&" switches exData on before this text is
                                    // used, so the text holding the marker is itself dropped; "$$"
                                    // is removed from kept text.
                                    endMark = reader.Value.IndexOf("&&", 0, reader.Value.Length);
                                    if (endMark != -1)
                                    {
                                        exData = true;
                                    }
                                    if (exData)
                                        break;
                                    else
                                        dataText = reader.Value.Replace("$$", "");

                                    // Data after the first Day builds up in the data label; data
                                    // after later Days goes into richForcast in plain black, each
                                    // piece followed by a space.
                                    if (daySel == false)
                                    {
                                        richForcast.SelectionFont = new Font("Arial", 10.0f);
                                        richForcast.SelectionColor = Color.Black;
                                        richForcast.AppendText(dataText + " ");
                                    }
                                    else
                                    {
                                        data.Font = new Font("Arial", 10.0f);
                                        data.ForeColor = Color.Black;
                                        data.Text += dataText + " ";
                                    }
                                    break;
                                case "Night1":
                                    // Night1 colors the day label dark blue for "true" and orange
                                    // for any other value.
                                    if (reader.Value == "true")
                                        day1.ForeColor = Color.DarkBlue;
                                    else
                                        day1.ForeColor = Color.FromArgb(227, 112, 17);
                                    break;
                                // Tags without N index forecastIcons, and tags with N index
                                // forecastIconsN; a non-numeric or out-of-range index throws,
                                // which the catch below logs, ending the read at that point.
                                case "GSky1":
                                    sky = "GSky1|" + reader.Value;
                                    sky1.Image = forecastIcons.Images[Int32.Parse(reader.Value)];
                                    break;
                                case "GSkyN1":
                                    sky = "GSkyN1|" + reader.Value;
                                    sky1.Image = forecastIconsN.Images[Int32.Parse(reader.Value)];
                                    break;
                                case "GAction1":
                                    action = "GAction1|" + reader.Value;
                                    action1.Image = forecastIcons.Images[Int32.Parse(reader.Value)];
                                    break;
                                case "GActionN1":
                                    action = "GActionN1|" + reader.Value;
                                    action1.Image = forecastIconsN.Images[Int32.Parse(reader.Value)];
                                    break;
                                case "GAtm1":
                                    atm = "GAtm1|" + reader.Value;
                                    atm1.Image = forecastIcons.Images[Int32.Parse(reader.Value)];
                                    break;
                                case "GAtmN1":
                                    atm = "GAtmN1|" + reader.Value;
                                    atm1.Image = forecastIconsN.Images[Int32.Parse(reader.Value)];
                                    break;
                                case "GCond1":
                                    condition = "GCond1|" + reader.Value;
                                    cond1.Image = forecastIcons.Images[Int32.Parse(reader.Value)];
                                    break;
                                case "GCondN1":
                                    condition = "GCondN1|" + reader.Value;
                                    cond1.Image = forecastIconsN.Images[Int32.Parse(reader.Value)];
                                    break;
                            }
                        }
                    }

                }
            }
            catch (Exception xp)
            {
                // Any failure, including a missing file, is logged, and the method goes on with
                // whatever was already loaded.
                LogFile.MetLogStream.MetLog(xp.ToString());
            }

            // Placed after the catch so the reader is closed both after a full read and after a
            // logged failure.
            if (reader != null)
            {
                reader.Close();
            }

            // The flags come from the tag strings rather than from the picture boxes, because the
            // images are moved between boxes below.
            if (sky == "")
                skyVis = false;
            else
                skyVis = true;

            if (atm == "")
                atmVis = false;
            else
                atmVis = true;

            if (action == "")
                actionVis = false;
            else
                actionVis = true;

            if (condition == "")
                conditionVis = false;
            else
                conditionVis = true;

            // The boxes sit left to right as sky, atm, action, cond, and each case below moves
            // images left over empty slots; for example, with only sky and cond present, the cond
            // image moves into atm1 and cond1 is cleared, so the icons sit at x 16 and 104.
            if (skyVis == true && atmVis == false && actionVis == true && conditionVis == true)
            {
                atm1.Image = action1.Image;
                action1.Image = cond1.Image;
                cond1.Image = null;
            }

            if (skyVis == true && atmVis == true && actionVis == false && conditionVis == true)
            {
                action1.Image = cond1.Image;
                cond1.Image = null;
            }

            if (skyVis == true && atmVis == false && actionVis == false && conditionVis == true)
            {
                atm1.Image = cond1.Image;
                cond1.Image = null;
            }

            if (skyVis == true && atmVis == false && actionVis == true && conditionVis == false)
            {
                atm1.Image = action1.Image;
                action1.Image = null;
            }

            if (skyVis == false && atmVis == true && actionVis == true && conditionVis == true)
            {
                sky1.Image = atm1.Image;
                atm1.Image = action1.Image;
                action1.Image = cond1.Image;
                cond1.Image = null;
            }

            if (skyVis == false && atmVis == false && actionVis == true && conditionVis == true)
            {
                sky1.Image = action1.Image;
                atm1.Image = cond1.Image;
                action1.Image = null;
                cond1.Image = null;
            }

            if (skyVis == false && atmVis == false && actionVis == false && conditionVis == true)
            {
                sky1.Image = cond1.Image;
                cond1.Image = null;
            }

          if(skyVis == false && atmVis == true && actionVis == false && conditionVis == true)
            {
                sky1.Image = atm1.Image;
                atm1.Image = cond1.Image;
                cond1.Image = null;
            }

       	    // Repaints the boxes with their moved images.
       	    sky1.Invalidate();
            atm1.Invalidate();
            action1.Invalidate();
            cond1.Invalidate();
        }

        /// <summary>
        /// Draws the top panel frame: double rules at y 40/44 and 265/269 joined by side lines at x
        /// 8 and 640, enclosing the panel controls laid out between y 45 and 264.
        /// </summary>
        private void Form8_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            
            Pen P2 = new Pen(Color.Gray, 1.0f);
            Pen P3 = new Pen(Color.MidnightBlue, 2.0f);
          
            g.DrawLine(P3, 8, (40 + 225), 640, (40 + 225));
            g.DrawLine(P2, 8, (40 + 229), 640, (40 + 229));


            g.DrawLine(P3, 8, 40, 640, 40);
            g.DrawLine(P2, 8, 44, 640, 44);

            g.DrawLine(P2, 8, 40, 8, 269);
            g.DrawLine(P2, 640, 40, 640, 269);
           
            if (sky == "")
                skyVis = false;
            else
                skyVis = true;

            if (atm == "")
                atmVis = false;
            else
                atmVis = true;

            if (action == "")
                actionVis = false;
            else
                actionVis = true;

            if (condition == "")
                conditionVis = false;
            else
                conditionVis = true;

            Pen P4 = new Pen(Color.FromArgb(192, 192, 192), 4.0f);
            SolidBrush frameBrush = new SolidBrush(Color.FromArgb(100, 211, 211, 211));

            Font titleFont = new Font("Microsoft Sans Serif", 11.00f, FontStyle.Bold);
            Font countyFont = new Font("Microsoft Sans Serif", 9.00f);

            // The county text is split at its first colon and trimmed around it: "Alpha : Beta
            // text" gives "Alpha" for the title and "Beta text" for the bottom frame; with no
            // colon, the whole text goes in the title and the bottom frame text is empty.
            int s1 = county.IndexOf(":", 0, county.Length);
            string cName = "";
            string cName2 = county;
            if (s1 != -1)
            {
                cName2 = county.Substring(0, s1);
                cName = county.Substring(s1 + 1, (county.Length - s1) - 1);
                cName = cName.TrimStart();
                cName2 = cName2.TrimEnd();
            }

            // Draws two half-transparent rounded frames, one behind the buttons at the bottom and
            // one behind the title strip at the top.
            DrawRoundRect(g, P4, 9.0f, 750.0f, 580.0f, 45.0f, 8, true, frameBrush);
            DrawRoundRect(g, P4, 9.0f, 3.0f, 630.0f, 32.0f, 8, true, frameBrush);

            StringFormat f = new StringFormat();
            f.Alignment = StringAlignment.Center;
            f.LineAlignment = StringAlignment.Center;
            f.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            f.Trimming = StringTrimming.Word;

            // The title is centered in the top strip, for example "Alpha County:  " followed by
            // dateF.
            g.DrawString(cName2 + " County:  " + dateF, titleFont, Brushes.Black, new Rectangle(6, 4, 630, 29), f);

            f.Alignment = StringAlignment.Near;
            f.LineAlignment = StringAlignment.Near;

            g.DrawString(cName, countyFont, Brushes.Black, new Rectangle(155, 757, 450, 44), f);

            // The pens, brushes, fonts and format are created on each paint and released here.
            P4.Dispose();
            frameBrush.Dispose();
            P2.Dispose();
            P3.Dispose();
            titleFont.Dispose();
            countyFont.Dispose();
            f.Dispose();
        }

        /// <summary>
        /// Builds the outline from four edge lines and four quarter arcs, each arc in a square of
        /// side 2×radius at a corner; GraphicsPath joins consecutive segments with straight lines.
        /// For X 9, Y 3, width 630, height 32 and radius 8, the top-right arc sits in the 16-unit
        /// square at (623, 3). The outline is drawn before the fill, so the fill covers the inner
        /// half of the stroke.
        /// </summary>
        public void DrawRoundRect(Graphics g, Pen p, float X, float Y,float width,float height,float radius,bool fill,
                                 SolidBrush b)
        {
            System.Drawing.Drawing2D.GraphicsPath gp = 
                new System.Drawing.Drawing2D.GraphicsPath();
	        
            gp.AddLine(X + radius, Y, X + width - (radius * 2), Y); 
            gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
            gp.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
            gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
            gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddLine(X, Y + height - (radius * 2), X, Y + radius);
            gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();
            g.DrawPath(p, gp);
	        
	        if(fill)
		        g.FillPath(b, gp);
	        gp.Dispose();
        }

        private void Print_Click(object sender, EventArgs e)
        {
            // The print dialog offers pages 1 to pgCount, which holds the last page number from
            // the previous print or preview run.
            printDocument1.PrinterSettings.FromPage = 1;
            printDocument1.PrinterSettings.ToPage = pgCount;
            if (printDialog1.ShowDialog() == DialogResult.OK)
                printDocument1.Print();
        }

        private void PrintP_Click(object sender, EventArgs e)
        {
            // BeginPrint resets pgCount and m_nFirstChar again when the preview renders its pages.
            printPreviewDialog1.Document = printDocument1;
            printPreviewDialog1.SetBounds(20, 20, 640, 480);
            printPreviewDialog1.PrintPreviewControl.Zoom = 1.0;
            pgCount = 1;
            printPreviewDialog1.ShowDialog();
        }

        private void printDocument1_PrintPage(object sender,
            System.Drawing.Printing.PrintPageEventArgs e)
        {

            printDocument1.DocumentName = "MetWeather v1.1 Forecast";

            // Page metrics come from the printer's default page settings, which PrintSet_Click
            // updates with the chosen margins; the values are in hundredths of an inch.
            int w = printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Width;
            int mLeft = printDocument1.PrinterSettings.DefaultPageSettings.Margins.Left;
            int mRight = printDocument1.PrinterSettings.DefaultPageSettings.Margins.Right;
            int mTop = printDocument1.PrinterSettings.DefaultPageSettings.Margins.Top;
            int mBot = printDocument1.PrinterSettings.DefaultPageSettings.Margins.Bottom;
            int ht = printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Height;

            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            // From page two on, the page number is drawn at x equal to the paper width minus both
            // margins, for example 850 − 100 − 100 = 650.
            if (pgCount > 1)
            {
                e.Graphics.DrawString("Page " + pgCount.ToString(), new Drawing.Font("Arial", 10.0f, Drawing.FontStyle.Regular), Brushes.Black, w - mRight - mLeft, mTop + 20);
                printDocument1.PrinterSettings.ToPage = pgCount;
            }

            Drawing.Pen P1 = new Drawing.Pen(Brushes.Brown, 1);
            e.Graphics.DrawString(Temperature.TemperatureForm.fullCityName, new Drawing.Font("Arial", 14f, Drawing.FontStyle.Bold), Brushes.Firebrick, mLeft, mTop + 15);
            e.Graphics.DrawString("Current Regional Forecast", new Drawing.Font("Arial", 12.0f, Drawing.FontStyle.Bold), Brushes.Black, mLeft, mTop + 40);
            e.Graphics.DrawString(dateF, new Drawing.Font("Arial", 10.0f, Drawing.FontStyle.Regular), Brushes.DarkOliveGreen, mLeft, mTop + 60);

            Pen P2 = new Pen(Color.Gray, 1.0f);
            Pen P3 = new Pen(Color.MidnightBlue, 2.0f);

            e.Graphics.DrawLine(P3, mLeft, mTop + (50 + 40), (w - mRight), mTop + (50 + 40));
            e.Graphics.DrawLine(P2, mLeft, mTop + (50 + 44), (w - mRight), mTop + (50 + 44));

            // Only page one carries the today panel: the day label, the icons at x 105, 185, 265
            // and 345 (with no left margin added), and the data text in a box 160 high at mTop +
            // 230.
            if (pgCount == 1)
            {
                e.Graphics.DrawLine(P3, mLeft, mTop + (269 + 50), (w - mRight), mTop + (269 + 50));
                e.Graphics.DrawLine(P2, mLeft, mTop + (269 + 54), (w - mRight), mTop + (269 + 54));

                SolidBrush fBr = new SolidBrush(day1.ForeColor);

                e.Graphics.DrawString(day1.Text, day1.Font, fBr, mLeft, mTop + (50 + 40));

                int s = 90 + 15;
                int a = s + 80;
                int m = a + 80;
                int t = m + 80;

                if (D)
                {
                    if (sky1.Image != null)
                        e.Graphics.DrawImage(sky1.Image, s, mTop + 140, 75, 79);
                    if (atm1.Image != null)
                        e.Graphics.DrawImage(atm1.Image, a, mTop + 140, 75, 79);
                    if (action1.Image != null)
                        e.Graphics.DrawImage(action1.Image, m, mTop + 140, 75, 79);
                    if (cond1.Image != null)
                        e.Graphics.DrawImage(cond1.Image, t, mTop + 140, 75, 79);
                }
                else
                {
                    if (sky1.Image != null)
                        e.Graphics.DrawImage(sky1.Image, s, mTop + 140, 75, 79);
                    if (atm1.Image != null)
                        e.Graphics.DrawImage(atm1.Image, a, mTop + 140, 75, 79);
                    if (action1.Image != null)
                        e.Graphics.DrawImage(action1.Image, m, mTop + 140, 75, 79);
                    if (cond1.Image != null)
                        e.Graphics.DrawImage(cond1.Image, t, mTop + 140, 75, 79);
                }

                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Near;
                sf.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
                sf.Trimming = StringTrimming.Word;
                RectangleF rect1 = new RectangleF(mLeft + 5, mTop + (50 + 180), w - mLeft - mRight, 160);

                e.Graphics.DrawString(data.Text, data.Font, Brushes.Black, rect1, sf);

                fBr.Dispose();
            }
            // FormatRange renders richForcast from m_nFirstChar to the end and returns the index
            // after the last character that fit; the final flag is true on later pages and false
            // on page one.
            if (pgCount > 1)
                m_nFirstChar = richForcast.FormatRange(false, e, m_nFirstChar, richForcast.TextLength, true);
            else
                m_nFirstChar = richForcast.FormatRange(false, e, m_nFirstChar, richForcast.TextLength, false);

            // Text that remains requests another page, and pgCount then numbers that page.
            if (m_nFirstChar < richForcast.TextLength)
            {
                e.HasMorePages = true;
                pgCount++;
            }
            else
                e.HasMorePages = false;
            P3.Dispose();
            P2.Dispose();
            P1.Dispose();
        }

        private void printDocument1_BeginPrint(object sender,
            System.Drawing.Printing.PrintEventArgs e)
        {
            // Each print or preview run starts from the first character and page one.
            m_nFirstChar = 0;
            pgCount = 1;
        }

        private void printDocument1_EndPrint(object sender,
            System.Drawing.Printing.PrintEventArgs e)
        {
            // Runs once after the last page so the rich text box can end its range formatting.
            richForcast.FormatRangeDone();
        }
 
        private void PrintSet_Click(object sender, EventArgs e)
        {
            // Copies only the four margins from the chosen page settings into the document's
            // default settings, which PrintPage reads.
            if (pageSetupDialog1.ShowDialog() == DialogResult.OK)
            {
                printDocument1.PrinterSettings.DefaultPageSettings.Margins.Right = pageSetupDialog1.PageSettings.Margins.Right;
                printDocument1.PrinterSettings.DefaultPageSettings.Margins.Left = pageSetupDialog1.PageSettings.Margins.Left;
                printDocument1.PrinterSettings.DefaultPageSettings.Margins.Top = pageSetupDialog1.PageSettings.Margins.Top;
                printDocument1.PrinterSettings.DefaultPageSettings.Margins.Bottom = pageSetupDialog1.PageSettings.Margins.Bottom;
                pgCount = 1;
            }
        }

        private void day1_Paint(object sender, PaintEventArgs e)
        {
            // Both labels use ClearType grid fitting for their own painting.
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        }

        private void data_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        }

}
}

using System;
using System.IO.IsolatedStorage;
using System.Drawing; 
using System.ComponentModel; 
using System.Windows.Forms; 
using GradientControls;
using Microsoft.Win32;
using System.Threading;
using System.Drawing.Drawing2D; 
using SourceGrid2;

namespace Temperature
{
	public partial class TemperatureForm : System.Windows.Forms.Form
	{
        #region Windows Form Designer generated code
        private void InitializeComponent()
	{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemperatureForm));
            this.zipcodeBox = new System.Windows.Forms.TextBox();
            this.updateButton = new System.Windows.Forms.Button();
            this.imageListIcons32 = new System.Windows.Forms.ImageList(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.FindMetar = new System.Windows.Forms.Button();
            this.imageListIcons48 = new System.Windows.Forms.ImageList(this.components);
            this.CityLocation = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.MetTime = new System.Windows.Forms.Label();
            this.imgCtrl = new System.Windows.Forms.PictureBox();
            this.imgCtrlZoom = new System.Windows.Forms.PictureBox();
            this.zoomPercent = new System.Windows.Forms.Label();
            this.Animate = new System.Windows.Forms.Button();
            this.imageListIconsLoop = new System.Windows.Forms.ImageList(this.components);
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.LCDBg = new System.Windows.Forms.PictureBox();
            this.OrangeBG = new System.Windows.Forms.PictureBox();
            this.DigitBG = new System.Windows.Forms.ImageList(this.components);
            this.DigitSm = new System.Windows.Forms.ImageList(this.components);
            this.ODigitBG = new System.Windows.Forms.ImageList(this.components);
            this.ODigitSm = new System.Windows.Forms.ImageList(this.components);
            this.imgCrtlNation = new System.Windows.Forms.PictureBox();
            this.NatLoop = new System.Windows.Forms.Button();
            this.CloudsD = new System.Windows.Forms.ImageList(this.components);
            this.CloudsN = new System.Windows.Forms.ImageList(this.components);
            this.IconClouds = new System.Windows.Forms.PictureBox();
            this.extrema = new System.Windows.Forms.Button();
            this.forcast = new System.Windows.Forms.Button();
            this.warning = new System.Windows.Forms.Label();
            this.forecastIcons = new System.Windows.Forms.ImageList(this.components);
            this.forecastIconsN = new System.Windows.Forms.ImageList(this.components);
            this.zoomLevelA = new GradientControls.ColorTrackBar();
            this.zoomLabel = new System.Windows.Forms.Label();
            this.imageWarnIcon = new System.Windows.Forms.ImageList(this.components);
            this.Options = new System.Windows.Forms.Button();
            this.Topmost = new System.Windows.Forms.CheckBox();
            this.Interface = new System.Windows.Forms.Button();
            this.RadarCB = new System.Windows.Forms.CheckBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuThis = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuIndex = new System.Windows.Forms.MenuItem();
            this.menuContents = new System.Windows.Forms.MenuItem();
            this.menuQS = new System.Windows.Forms.MenuItem();
            this.menuTutorial = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuWeb = new System.Windows.Forms.MenuItem();
            this.menuForum = new System.Windows.Forms.MenuItem();
            this.menuWebHelp = new System.Windows.Forms.MenuItem();
            this.menuDonate = new System.Windows.Forms.MenuItem();
            this.aboutButton = new System.Windows.Forms.Button();
            this.PrintSet = new System.Windows.Forms.Button();
            this.printD = new System.Windows.Forms.Button();
            this.PPreview = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Donate = new System.Windows.Forms.Button();
            this.grid1 = new Metar.Grid();
            ((System.ComponentModel.ISupportInitialize)(this.imgCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCtrlZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LCDBg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrangeBG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCrtlNation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconClouds)).BeginInit();
            this.SuspendLayout();
            // 
            // zipcodeBox
            // 
            this.zipcodeBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.zipcodeBox.Location = new System.Drawing.Point(0, 480);
            this.zipcodeBox.Name = "zipcodeBox";
            this.zipcodeBox.ReadOnly = true;
            this.zipcodeBox.Size = new System.Drawing.Size(16, 20);
            this.zipcodeBox.TabIndex = 1;
            this.zipcodeBox.Visible = false;
            // 
            // updateButton
            // 
            this.updateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.updateButton.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.updateButton.ImageIndex = 0;
            this.updateButton.ImageList = this.imageListIcons32;
            this.updateButton.Location = new System.Drawing.Point(305, 400);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(38, 38);
            this.updateButton.TabIndex = 2;
            this.updateButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.updateButton.Click += new System.EventHandler(this.updateNowButton_Click);
            // 
            // imageListIcons32
            // 
            this.imageListIcons32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons32.ImageStream")));
            this.imageListIcons32.TransparentColor = System.Drawing.Color.White;
            this.imageListIcons32.Images.SetKeyName(0, "");
            this.imageListIcons32.Images.SetKeyName(1, "");
            this.imageListIcons32.Images.SetKeyName(2, "");
            this.imageListIcons32.Images.SetKeyName(3, "");
            this.imageListIcons32.Images.SetKeyName(4, "help2dn.bmp");
            this.imageListIcons32.Images.SetKeyName(5, "");
            this.imageListIcons32.Images.SetKeyName(6, "");
            this.imageListIcons32.Images.SetKeyName(7, "");
            this.imageListIcons32.Images.SetKeyName(8, "");
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "MetWeather v1.1";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_MouseDoubleClick);
            this.notifyIcon1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseUp);
            // 
            // timer1
            // 
            this.timer1.Interval = 1200000;
            this.timer1.Tick += new System.EventHandler(this.OnTimerEvent);
            // 
            // FindMetar
            // 
            this.FindMetar.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.FindMetar.ImageIndex = 0;
            this.FindMetar.ImageList = this.imageListIcons48;
            this.FindMetar.Location = new System.Drawing.Point(284, 27);
            this.FindMetar.Name = "FindMetar";
            this.FindMetar.Size = new System.Drawing.Size(52, 52);
            this.FindMetar.TabIndex = 21;
            this.FindMetar.Click += new System.EventHandler(this.FindMetar_Click);
            // 
            // imageListIcons48
            // 
            this.imageListIcons48.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons48.ImageStream")));
            this.imageListIcons48.TransparentColor = System.Drawing.Color.White;
            this.imageListIcons48.Images.SetKeyName(0, "");
            this.imageListIcons48.Images.SetKeyName(1, "");
            this.imageListIcons48.Images.SetKeyName(2, "");
            this.imageListIcons48.Images.SetKeyName(3, "");
            // 
            // CityLocation
            // 
            this.CityLocation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CityLocation.ForeColor = System.Drawing.Color.Firebrick;
            this.CityLocation.Location = new System.Drawing.Point(8, 2);
            this.CityLocation.Name = "CityLocation";
            this.CityLocation.Size = new System.Drawing.Size(328, 16);
            this.CityLocation.TabIndex = 22;
            this.CityLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CityLocation.Paint += new System.Windows.Forms.PaintEventHandler(this.CityLocation_Paint);
            // 
            // button1
            // 
            this.button1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.button1.ImageIndex = 5;
            this.button1.ImageList = this.imageListIcons32;
            this.button1.Location = new System.Drawing.Point(305, 448);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(38, 38);
            this.button1.TabIndex = 23;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // MetTime
            // 
            this.MetTime.Location = new System.Drawing.Point(8, 18);
            this.MetTime.Name = "MetTime";
            this.MetTime.Size = new System.Drawing.Size(248, 14);
            this.MetTime.TabIndex = 24;
            this.MetTime.Paint += new System.Windows.Forms.PaintEventHandler(this.MetTime_Paint);
            // 
            // imgCtrl
            // 
            this.imgCtrl.BackColor = System.Drawing.Color.Black;
            this.imgCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgCtrl.Location = new System.Drawing.Point(16, 256);
            this.imgCtrl.Name = "imgCtrl";
            this.imgCtrl.Size = new System.Drawing.Size(106, 96);
            this.imgCtrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgCtrl.TabIndex = 26;
            this.imgCtrl.TabStop = false;
            this.imgCtrl.DoubleClick += new System.EventHandler(this.imgCtrl_DoubleClick);
            this.imgCtrl.MouseLeave += new System.EventHandler(this.imgCtrl_MouseLeave);
            this.imgCtrl.Click += new System.EventHandler(this.imgCtrl_Click);
            this.imgCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgCtrl_MouseDown);
            this.imgCtrl.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.imgCtrl_HelpRequested);
            this.imgCtrl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imgCtrl_MouseMove);
            this.imgCtrl.Paint += new System.Windows.Forms.PaintEventHandler(this.imgCtrl_Paint);
            this.imgCtrl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imgCtrl_MouseUp);
            this.imgCtrl.MouseEnter += new System.EventHandler(this.imgCtrl_MouseEnter);
            // 
            // imgCtrlZoom
            // 
            this.imgCtrlZoom.BackColor = System.Drawing.Color.Black;
            this.imgCtrlZoom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgCtrlZoom.Location = new System.Drawing.Point(128, 256);
            this.imgCtrlZoom.Name = "imgCtrlZoom";
            this.imgCtrlZoom.Size = new System.Drawing.Size(106, 96);
            this.imgCtrlZoom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgCtrlZoom.TabIndex = 27;
            this.imgCtrlZoom.TabStop = false;
            this.imgCtrlZoom.MouseLeave += new System.EventHandler(this.imgCtrlZoom_MouseLeave);
            this.imgCtrlZoom.Click += new System.EventHandler(this.imgCtrlZoom_Click);
            this.imgCtrlZoom.Paint += new System.Windows.Forms.PaintEventHandler(this.imgCtrlZoom_Paint);
            this.imgCtrlZoom.MouseEnter += new System.EventHandler(this.imgCtrlZoom_MouseEnter);
            // 
            // zoomPercent
            // 
            this.zoomPercent.BackColor = System.Drawing.Color.Transparent;
            this.zoomPercent.Location = new System.Drawing.Point(184, 357);
            this.zoomPercent.Name = "zoomPercent";
            this.zoomPercent.Size = new System.Drawing.Size(40, 17);
            this.zoomPercent.TabIndex = 29;
            this.zoomPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.zoomPercent.Paint += new System.Windows.Forms.PaintEventHandler(this.zoomPercent_Paint);
            // 
            // Animate
            // 
            this.Animate.ImageIndex = 1;
            this.Animate.ImageList = this.imageListIconsLoop;
            this.Animate.Location = new System.Drawing.Point(373, 262);
            this.Animate.Name = "Animate";
            this.Animate.Size = new System.Drawing.Size(67, 48);
            this.Animate.TabIndex = 30;
            this.Animate.Click += new System.EventHandler(this.Animate_Click);
            // 
            // imageListIconsLoop
            // 
            this.imageListIconsLoop.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIconsLoop.ImageStream")));
            this.imageListIconsLoop.TransparentColor = System.Drawing.Color.White;
            this.imageListIconsLoop.Images.SetKeyName(0, "");
            this.imageListIconsLoop.Images.SetKeyName(1, "");
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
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
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            // 
            // LCDBg
            // 
            this.LCDBg.Image = ((System.Drawing.Image)(resources.GetObject("LCDBg.Image")));
            this.LCDBg.Location = new System.Drawing.Point(14, 90);
            this.LCDBg.Name = "LCDBg";
            this.LCDBg.Size = new System.Drawing.Size(368, 136);
            this.LCDBg.TabIndex = 33;
            this.LCDBg.TabStop = false;
            this.LCDBg.Visible = false;
            this.LCDBg.Paint += new System.Windows.Forms.PaintEventHandler(this.LCDBg_Paint);
            // 
            // OrangeBG
            // 
            this.OrangeBG.Image = ((System.Drawing.Image)(resources.GetObject("OrangeBG.Image")));
            this.OrangeBG.Location = new System.Drawing.Point(14, 90);
            this.OrangeBG.Name = "OrangeBG";
            this.OrangeBG.Size = new System.Drawing.Size(368, 136);
            this.OrangeBG.TabIndex = 34;
            this.OrangeBG.TabStop = false;
            this.OrangeBG.Visible = false;
            this.OrangeBG.Paint += new System.Windows.Forms.PaintEventHandler(this.OrangeBG_Paint);
            // 
            // DigitBG
            // 
            this.DigitBG.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DigitBG.ImageStream")));
            this.DigitBG.TransparentColor = System.Drawing.Color.Transparent;
            this.DigitBG.Images.SetKeyName(0, "");
            this.DigitBG.Images.SetKeyName(1, "");
            this.DigitBG.Images.SetKeyName(2, "");
            this.DigitBG.Images.SetKeyName(3, "");
            this.DigitBG.Images.SetKeyName(4, "");
            this.DigitBG.Images.SetKeyName(5, "");
            this.DigitBG.Images.SetKeyName(6, "");
            this.DigitBG.Images.SetKeyName(7, "");
            this.DigitBG.Images.SetKeyName(8, "");
            this.DigitBG.Images.SetKeyName(9, "");
            this.DigitBG.Images.SetKeyName(10, "");
            // 
            // DigitSm
            // 
            this.DigitSm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DigitSm.ImageStream")));
            this.DigitSm.TransparentColor = System.Drawing.Color.Transparent;
            this.DigitSm.Images.SetKeyName(0, "");
            this.DigitSm.Images.SetKeyName(1, "");
            this.DigitSm.Images.SetKeyName(2, "");
            this.DigitSm.Images.SetKeyName(3, "");
            this.DigitSm.Images.SetKeyName(4, "");
            this.DigitSm.Images.SetKeyName(5, "");
            this.DigitSm.Images.SetKeyName(6, "");
            this.DigitSm.Images.SetKeyName(7, "");
            this.DigitSm.Images.SetKeyName(8, "");
            this.DigitSm.Images.SetKeyName(9, "");
            this.DigitSm.Images.SetKeyName(10, "");
            // 
            // ODigitBG
            // 
            this.ODigitBG.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ODigitBG.ImageStream")));
            this.ODigitBG.TransparentColor = System.Drawing.Color.Transparent;
            this.ODigitBG.Images.SetKeyName(0, "");
            this.ODigitBG.Images.SetKeyName(1, "");
            this.ODigitBG.Images.SetKeyName(2, "");
            this.ODigitBG.Images.SetKeyName(3, "");
            this.ODigitBG.Images.SetKeyName(4, "");
            this.ODigitBG.Images.SetKeyName(5, "");
            this.ODigitBG.Images.SetKeyName(6, "");
            this.ODigitBG.Images.SetKeyName(7, "");
            this.ODigitBG.Images.SetKeyName(8, "");
            this.ODigitBG.Images.SetKeyName(9, "");
            this.ODigitBG.Images.SetKeyName(10, "");
            // 
            // ODigitSm
            // 
            this.ODigitSm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ODigitSm.ImageStream")));
            this.ODigitSm.TransparentColor = System.Drawing.Color.Transparent;
            this.ODigitSm.Images.SetKeyName(0, "");
            this.ODigitSm.Images.SetKeyName(1, "");
            this.ODigitSm.Images.SetKeyName(2, "");
            this.ODigitSm.Images.SetKeyName(3, "");
            this.ODigitSm.Images.SetKeyName(4, "");
            this.ODigitSm.Images.SetKeyName(5, "");
            this.ODigitSm.Images.SetKeyName(6, "");
            this.ODigitSm.Images.SetKeyName(7, "");
            this.ODigitSm.Images.SetKeyName(8, "");
            this.ODigitSm.Images.SetKeyName(9, "");
            this.ODigitSm.Images.SetKeyName(10, "");
            // 
            // imgCrtlNation
            // 
            this.imgCrtlNation.BackColor = System.Drawing.Color.Black;
            this.imgCrtlNation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgCrtlNation.Location = new System.Drawing.Point(240, 256);
            this.imgCrtlNation.Name = "imgCrtlNation";
            this.imgCrtlNation.Size = new System.Drawing.Size(119, 56);
            this.imgCrtlNation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgCrtlNation.TabIndex = 35;
            this.imgCrtlNation.TabStop = false;
            this.imgCrtlNation.MouseLeave += new System.EventHandler(this.imgCrtlNation_MouseLeave);
            this.imgCrtlNation.Click += new System.EventHandler(this.imgCrtlNation_Click);
            this.imgCrtlNation.MouseEnter += new System.EventHandler(this.imgCrtlNation_MouseEnter);
            // 
            // NatLoop
            // 
            this.NatLoop.ImageIndex = 0;
            this.NatLoop.ImageList = this.imageListIconsLoop;
            this.NatLoop.Location = new System.Drawing.Point(373, 314);
            this.NatLoop.Name = "NatLoop";
            this.NatLoop.Size = new System.Drawing.Size(67, 48);
            this.NatLoop.TabIndex = 36;
            this.NatLoop.Click += new System.EventHandler(this.NatLoop_Click);
            // 
            // CloudsD
            // 
            this.CloudsD.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CloudsD.ImageStream")));
            this.CloudsD.TransparentColor = System.Drawing.Color.Transparent;
            this.CloudsD.Images.SetKeyName(0, "Clear.png");
            this.CloudsD.Images.SetKeyName(1, "A.png");
            this.CloudsD.Images.SetKeyName(2, "C.png");
            this.CloudsD.Images.SetKeyName(3, "D.png");
            this.CloudsD.Images.SetKeyName(4, "E.png");
            // 
            // CloudsN
            // 
            this.CloudsN.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CloudsN.ImageStream")));
            this.CloudsN.TransparentColor = System.Drawing.Color.Transparent;
            this.CloudsN.Images.SetKeyName(0, "Clear.png");
            this.CloudsN.Images.SetKeyName(1, "Partly_Cloudy.png");
            this.CloudsN.Images.SetKeyName(2, "C.png");
            this.CloudsN.Images.SetKeyName(3, "D.png");
            this.CloudsN.Images.SetKeyName(4, "E.png");
            // 
            // IconClouds
            // 
            this.IconClouds.Location = new System.Drawing.Point(360, 4);
            this.IconClouds.Name = "IconClouds";
            this.IconClouds.Size = new System.Drawing.Size(75, 75);
            this.IconClouds.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.IconClouds.TabIndex = 37;
            this.IconClouds.TabStop = false;
            this.IconClouds.Paint += new System.Windows.Forms.PaintEventHandler(this.IconClouds_Paint);
            // 
            // extrema
            // 
            this.extrema.ImageIndex = 3;
            this.extrema.ImageList = this.imageListIcons48;
            this.extrema.Location = new System.Drawing.Point(382, 436);
            this.extrema.Name = "extrema";
            this.extrema.Size = new System.Drawing.Size(50, 50);
            this.extrema.TabIndex = 38;
            this.extrema.Click += new System.EventHandler(this.extrema_Click);
            // 
            // forcast
            // 
            this.forcast.ImageIndex = 2;
            this.forcast.ImageList = this.imageListIcons48;
            this.forcast.Location = new System.Drawing.Point(382, 374);
            this.forcast.Name = "forcast";
            this.forcast.Size = new System.Drawing.Size(50, 50);
            this.forcast.TabIndex = 39;
            this.forcast.Click += new System.EventHandler(this.forcast_Click);
            // 
            // warning
            // 
            this.warning.BackColor = System.Drawing.Color.Transparent;
            this.warning.Location = new System.Drawing.Point(8, 229);
            this.warning.Name = "warning";
            this.warning.Size = new System.Drawing.Size(440, 24);
            this.warning.TabIndex = 40;
            this.warning.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.warning.MouseLeave += new System.EventHandler(this.warning_MouseLeave);
            this.warning.Click += new System.EventHandler(this.warning_Click);
            this.warning.MouseEnter += new System.EventHandler(this.warning_MouseEnter);
            this.warning.Paint += new System.Windows.Forms.PaintEventHandler(this.warning_Paint);
            // 
            // forecastIcons
            // 
            this.forecastIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("forecastIcons.ImageStream")));
            this.forecastIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.forecastIcons.Images.SetKeyName(0, "1_28x28.gif");
            this.forecastIcons.Images.SetKeyName(1, "2_28x28.gif");
            this.forecastIcons.Images.SetKeyName(2, "3_28x28.gif");
            this.forecastIcons.Images.SetKeyName(3, "4_28x28.gif");
            this.forecastIcons.Images.SetKeyName(4, "5_28x28.gif");
            this.forecastIcons.Images.SetKeyName(5, "6_28x28.gif");
            this.forecastIcons.Images.SetKeyName(6, "7_28x28.gif");
            this.forecastIcons.Images.SetKeyName(7, "8_28x28.gif");
            this.forecastIcons.Images.SetKeyName(8, "9_28x28.gif");
            this.forecastIcons.Images.SetKeyName(9, "10_28x28.gif");
            this.forecastIcons.Images.SetKeyName(10, "11_28x28.gif");
            this.forecastIcons.Images.SetKeyName(11, "12_28x28.gif");
            this.forecastIcons.Images.SetKeyName(12, "13_28x28.gif");
            this.forecastIcons.Images.SetKeyName(13, "14_28x28.gif");
            this.forecastIcons.Images.SetKeyName(14, "15_28x28.gif");
            this.forecastIcons.Images.SetKeyName(15, "16_28x28.gif");
            this.forecastIcons.Images.SetKeyName(16, "17_28x28.gif");
            this.forecastIcons.Images.SetKeyName(17, "18_28x28.gif");
            this.forecastIcons.Images.SetKeyName(18, "19_28x28.gif");
            this.forecastIcons.Images.SetKeyName(19, "20_28x28.gif");
            this.forecastIcons.Images.SetKeyName(20, "21_28x28.gif");
            this.forecastIcons.Images.SetKeyName(21, "22_28x28.gif");
            this.forecastIcons.Images.SetKeyName(22, "23_28x28.gif");
            this.forecastIcons.Images.SetKeyName(23, "24_28x28.gif");
            this.forecastIcons.Images.SetKeyName(24, "25_28x28.gif");
            this.forecastIcons.Images.SetKeyName(25, "26_28x28.gif");
            this.forecastIcons.Images.SetKeyName(26, "27_28x28.gif");
            this.forecastIcons.Images.SetKeyName(27, "28_28x28.gif");
            this.forecastIcons.Images.SetKeyName(28, "29_28x28.gif");
            this.forecastIcons.Images.SetKeyName(29, "");
            // 
            // forecastIconsN
            // 
            this.forecastIconsN.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("forecastIconsN.ImageStream")));
            this.forecastIconsN.TransparentColor = System.Drawing.Color.Transparent;
            this.forecastIconsN.Images.SetKeyName(0, "1_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(1, "2_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(2, "3_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(3, "4_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(4, "5_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(5, "6_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(6, "7_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(7, "8_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(8, "9_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(9, "10_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(10, "11_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(11, "12_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(12, "13_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(13, "14_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(14, "15_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(15, "16_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(16, "17_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(17, "18_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(18, "19_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(19, "20_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(20, "21_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(21, "22_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(22, "23_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(23, "24_28x28.gif");
            this.forecastIconsN.Images.SetKeyName(24, "25_28x28.gif");
            // 
            // zoomLevelA
            // 
            this.zoomLevelA.BarBorderColor = System.Drawing.Color.Silver;
            this.zoomLevelA.BarColor = System.Drawing.Color.White;
            this.zoomLevelA.BarOrientation = GradientControls.Orientations.Horizontal;
            this.zoomLevelA.ControlCornerStyle = GradientControls.CornerStyles.Rectangular;
            this.zoomLevelA.Location = new System.Drawing.Point(64, 360);
            this.zoomLevelA.Maximum = 200;
            this.zoomLevelA.MaximumValueSide = GradientControls.Poles.Right;
            this.zoomLevelA.Minimum = 25;
            this.zoomLevelA.Name = "zoomLevelA";
            this.zoomLevelA.Size = new System.Drawing.Size(120, 12);
            this.zoomLevelA.TabIndex = 41;
            this.zoomLevelA.TrackerBorderColor = System.Drawing.Color.Gray;
            this.zoomLevelA.TrackerColor = System.Drawing.Color.DeepSkyBlue;
            this.zoomLevelA.TrackerSize = 12;
            this.zoomLevelA.Value = 25;
            this.zoomLevelA.Scroll += new GradientControls.ColorTrackBar.ScrollEventHandler(this.zoomLevelA_Scroll);
            // 
            // zoomLabel
            // 
            this.zoomLabel.BackColor = System.Drawing.Color.Transparent;
            this.zoomLabel.Location = new System.Drawing.Point(21, 357);
            this.zoomLabel.Name = "zoomLabel";
            this.zoomLabel.Size = new System.Drawing.Size(40, 17);
            this.zoomLabel.TabIndex = 42;
            this.zoomLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.zoomLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.zoomLabel_Paint);
            // 
            // imageWarnIcon
            // 
            this.imageWarnIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageWarnIcon.ImageStream")));
            this.imageWarnIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageWarnIcon.Images.SetKeyName(0, "flag.gif");
            // 
            // Options
            // 
            this.Options.BackColor = System.Drawing.Color.Transparent;
            this.Options.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.Options.ImageIndex = 7;
            this.Options.ImageList = this.imageListIcons32;
            this.Options.Location = new System.Drawing.Point(35, 448);
            this.Options.Name = "Options";
            this.Options.Size = new System.Drawing.Size(38, 38);
            this.Options.TabIndex = 52;
            this.Options.UseVisualStyleBackColor = false;
            this.Options.Click += new System.EventHandler(this.Options_Click);
            // 
            // Topmost
            // 
            this.Topmost.Appearance = System.Windows.Forms.Appearance.Button;
            this.Topmost.BackColor = System.Drawing.Color.Transparent;
            this.Topmost.Image = ((System.Drawing.Image)(resources.GetObject("Topmost.Image")));
            this.Topmost.Location = new System.Drawing.Point(221, 451);
            this.Topmost.Name = "Topmost";
            this.Topmost.Size = new System.Drawing.Size(35, 35);
            this.Topmost.TabIndex = 51;
            this.Topmost.UseVisualStyleBackColor = false;
            this.Topmost.CheckedChanged += new System.EventHandler(this.Topmost_CheckedChanged);
            // 
            // Interface
            // 
            this.Interface.BackColor = System.Drawing.Color.Transparent;
            this.Interface.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.Interface.ImageIndex = 8;
            this.Interface.ImageList = this.imageListIcons32;
            this.Interface.Location = new System.Drawing.Point(35, 400);
            this.Interface.Name = "Interface";
            this.Interface.Size = new System.Drawing.Size(38, 38);
            this.Interface.TabIndex = 50;
            this.Interface.UseVisualStyleBackColor = false;
            this.Interface.Click += new System.EventHandler(this.Interface_Click);
            // 
            // RadarCB
            // 
            this.RadarCB.BackColor = System.Drawing.Color.Transparent;
            this.RadarCB.Location = new System.Drawing.Point(232, 488);
            this.RadarCB.Name = "RadarCB";
            this.RadarCB.Size = new System.Drawing.Size(16, 16);
            this.RadarCB.TabIndex = 46;
            this.RadarCB.Text = "Save Radar Zoom and  Position";
            this.RadarCB.UseVisualStyleBackColor = false;
            this.RadarCB.Visible = false;
            // 
            // buttonHelp
            // 
            this.buttonHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonHelp.ContextMenu = this.contextMenu1;
            this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonHelp.ImageIndex = 4;
            this.buttonHelp.ImageList = this.imageListIcons32;
            this.buttonHelp.Location = new System.Drawing.Point(96, 400);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(38, 38);
            this.buttonHelp.TabIndex = 54;
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuThis,
            this.menuItem5,
            this.menuIndex,
            this.menuContents,
            this.menuQS,
            this.menuTutorial,
            this.menuItem1,
            this.menuWeb,
            this.menuForum,
            this.menuWebHelp,
            this.menuDonate});
            // 
            // menuThis
            // 
            this.menuThis.Index = 0;
            this.menuThis.Text = "Help on this Window    F1";
            this.menuThis.Click += new System.EventHandler(this.menuThis_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 1;
            this.menuItem5.Text = "-";
            // 
            // menuIndex
            // 
            this.menuIndex.Index = 2;
            this.menuIndex.Text = "Help Index";
            this.menuIndex.Click += new System.EventHandler(this.menuIndex_Click);
            // 
            // menuContents
            // 
            this.menuContents.Index = 3;
            this.menuContents.Text = "Help Contents";
            this.menuContents.Click += new System.EventHandler(this.menuContents_Click);
            // 
            // menuQS
            // 
            this.menuQS.Index = 4;
            this.menuQS.Text = "QuickStart";
            this.menuQS.Click += new System.EventHandler(this.menuQS_Click);
            // 
            // menuTutorial
            // 
            this.menuTutorial.Index = 5;
            this.menuTutorial.Text = "Weather Tutorials";
            this.menuTutorial.Click += new System.EventHandler(this.menuTutorial_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 6;
            this.menuItem1.Text = "-";
            // 
            // menuWeb
            // 
            this.menuWeb.Index = 7;
            this.menuWeb.Text = "MetWeather Website";
            this.menuWeb.Click += new System.EventHandler(this.menuWeb_Click);
            // 
            // menuForum
            // 
            this.menuForum.Index = 8;
            this.menuForum.Text = "MetWeather Forums";
            this.menuForum.Click += new System.EventHandler(this.menuForum_Click);
            // 
            // menuWebHelp
            // 
            this.menuWebHelp.Index = 9;
            this.menuWebHelp.Text = "Support";
            this.menuWebHelp.Click += new System.EventHandler(this.menuWebHelp_Click);
            // 
            // menuDonate
            // 
            this.menuDonate.Index = 10;
            this.menuDonate.Text = "Donate";
            this.menuDonate.Click += new System.EventHandler(this.menuDonate_Click);
            // 
            // aboutButton
            // 
            this.aboutButton.BackColor = System.Drawing.Color.Transparent;
            this.aboutButton.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.aboutButton.ImageIndex = 6;
            this.aboutButton.ImageList = this.imageListIcons32;
            this.aboutButton.Location = new System.Drawing.Point(96, 448);
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.Size = new System.Drawing.Size(38, 38);
            this.aboutButton.TabIndex = 47;
            this.aboutButton.UseVisualStyleBackColor = false;
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // PrintSet
            // 
            this.PrintSet.BackColor = System.Drawing.Color.Transparent;
            this.PrintSet.Image = ((System.Drawing.Image)(resources.GetObject("PrintSet.Image")));
            this.PrintSet.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.PrintSet.Location = new System.Drawing.Point(160, 400);
            this.PrintSet.Name = "PrintSet";
            this.PrintSet.Size = new System.Drawing.Size(38, 38);
            this.PrintSet.TabIndex = 53;
            this.PrintSet.Tag = "Print";
            this.PrintSet.UseVisualStyleBackColor = false;
            this.PrintSet.Click += new System.EventHandler(this.PrintSet_Click);
            // 
            // printD
            // 
            this.printD.BackColor = System.Drawing.Color.Transparent;
            this.printD.Image = ((System.Drawing.Image)(resources.GetObject("printD.Image")));
            this.printD.Location = new System.Drawing.Point(214, 396);
            this.printD.Name = "printD";
            this.printD.Size = new System.Drawing.Size(50, 50);
            this.printD.TabIndex = 48;
            this.printD.Tag = "Print";
            this.printD.UseVisualStyleBackColor = false;
            this.printD.Click += new System.EventHandler(this.printD_Click);
            // 
            // PPreview
            // 
            this.PPreview.BackColor = System.Drawing.Color.Transparent;
            this.PPreview.Image = ((System.Drawing.Image)(resources.GetObject("PPreview.Image")));
            this.PPreview.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.PPreview.Location = new System.Drawing.Point(160, 448);
            this.PPreview.Name = "PPreview";
            this.PPreview.Size = new System.Drawing.Size(38, 38);
            this.PPreview.TabIndex = 49;
            this.PPreview.UseVisualStyleBackColor = false;
            this.PPreview.Click += new System.EventHandler(this.PPreview_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 50000;
            this.toolTip1.InitialDelay = 250;
            this.toolTip1.ReshowDelay = 10;
            this.toolTip1.ShowAlways = true;
            // 
            // Donate
            // 
            this.Donate.Image = ((System.Drawing.Image)(resources.GetObject("Donate.Image")));
            this.Donate.Location = new System.Drawing.Point(261, 326);
            this.Donate.Name = "Donate";
            this.Donate.Size = new System.Drawing.Size(75, 43);
            this.Donate.TabIndex = 55;
            this.Donate.UseVisualStyleBackColor = true;
            this.Donate.Click += new System.EventHandler(this.Donate_Click);
            // 
            // grid1
            // 
            this.grid1.GridSize = new System.Drawing.Size(6, 8);
            this.grid1.Location = new System.Drawing.Point(12, 90);
            this.grid1.Name = "grid1";
            this.grid1.RowHeight = 14;
            this.grid1.SelectedRow = -1;
            this.grid1.SelectedRowColor = System.Drawing.Color.Gainsboro;
            this.grid1.Size = new System.Drawing.Size(436, 136);
            this.grid1.TabIndex = 0;
            // 
            // TemperatureForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(458, 503);
            this.Controls.Add(this.Donate);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.Options);
            this.Controls.Add(this.Topmost);
            this.Controls.Add(this.Interface);
            this.Controls.Add(this.RadarCB);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.aboutButton);
            this.Controls.Add(this.PrintSet);
            this.Controls.Add(this.printD);
            this.Controls.Add(this.PPreview);
            this.Controls.Add(this.zoomLabel);
            this.Controls.Add(this.zoomLevelA);
            this.Controls.Add(this.IconClouds);
            this.Controls.Add(this.forcast);
            this.Controls.Add(this.extrema);
            this.Controls.Add(this.NatLoop);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.Animate);
            this.Controls.Add(this.imgCrtlNation);
            this.Controls.Add(this.OrangeBG);
            this.Controls.Add(this.LCDBg);
            this.Controls.Add(this.zoomPercent);
            this.Controls.Add(this.imgCtrlZoom);
            this.Controls.Add(this.imgCtrl);
            this.Controls.Add(this.MetTime);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.CityLocation);
            this.Controls.Add(this.FindMetar);
            this.Controls.Add(this.zipcodeBox);
            this.Controls.Add(this.warning);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(304, 224);
            this.Name = "TemperatureForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MetWeather";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TemperatureForm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.imgCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCtrlZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LCDBg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrangeBG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCrtlNation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconClouds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

	}
        #endregion
	}
}

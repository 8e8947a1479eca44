/*
 * Declares the main form's fields and sets up its tray popup, help file path and disposal. Much of
 * the state lives in fields. Public static ones hold the latest observation values, extrema, radar
 * images and radar file paths, which any class can read. Instance strings such as AllText,
 * taskTitle, taskHead, taskCloudsD, taskbarForecast, taskbarDay and taskbarTime are read when
 * TaskNotifyUpdate and LoadForecast build the popup. The constructor runs InitializeComponent
 * first, then assigns a new taskbarNotifier with a blank 16 × 16 background, so the popup has no
 * content until a view is loaded.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Temperature
{
	public partial class TemperatureForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// These are the Windows message ids for the query sent before the session ends and for the
        /// notice that it is ending.
        /// </summary>
        const int WM_QUERYENDSESSION = 0x0011;
        const int WM_ENDSESSION = 0x0016;
        public bool ShowPreview;
        /// <summary>
        /// Read-only access to the public ShowPreview field; the value can only be changed through
        /// the field itself.
        /// </summary>
        public bool ShowRadPreview
        {
            get
            {
                return ShowPreview;
            }
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int RegisterWindowMessage(string msg);

        /// <summary>
        /// Registering the same string returns the same id in every process, so this value matches
        /// the message the shell broadcasts when the taskbar is recreated. It is looked up once per
        /// form instance, when the field is initialised.
        /// </summary>
        private int WM_TASKBARCREATED = RegisterWindowMessage("TaskbarCreated");

		
		// form1 variable declarations
        private string m_settingsPath;
        private string m_imagePath;
        private string m_imagePathNat;
        private string wpage ="";

        private ImgProcessing.ImageCompare ImgComp;
        private bool WindowsClosing;
        private bool ExitConfirmed;
        private bool ExplorerCrash;
        private string MetarURL = "http://weather.noaa.gov/pub/data/observations/metar/stations/";
        private string NationalURL = "http://radar.weather.gov/Conus/RadarImg/latest_Small.gif";
        private System.Windows.Forms.Button updateButton;
		private System.Windows.Forms.Button FindMetar;
        private System.Windows.Forms.Label CityLocation;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label MetTime;
        private System.Windows.Forms.PictureBox imgCtrl;
        private System.Windows.Forms.PictureBox imgCtrlZoom;
        public static bool restoreExtrema;
        public static int toolX;
        public static int toolY;
		protected WorkerThreadClass.WorkerThread firstThread;
		protected WorkerThreadClass.WorkerThread secondThread;
		protected WorkerThreadClass.WorkerThread thirdThread;
		private readonly object updateLock = new object();
		protected WorkerThreadClass.WorkerThread fourthThread;
		protected WorkerThreadClass.WorkerThread fifthThread;
		private System.Windows.Forms.Label zoomPercent;
        private System.Windows.Forms.Button Animate;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.PictureBox LCDBg;
        private System.Windows.Forms.PictureBox OrangeBG;
        private System.Windows.Forms.ImageList DigitBG;
        private System.Windows.Forms.ImageList DigitSm;
        private System.Windows.Forms.ImageList ODigitBG;
        private System.Windows.Forms.ImageList ODigitSm;
        private System.Windows.Forms.PictureBox imgCrtlNation;
        private System.Windows.Forms.Button NatLoop;
        private System.Windows.Forms.ImageList CloudsD;
        private System.Windows.Forms.ImageList CloudsN;
        private System.Windows.Forms.PictureBox IconClouds;
        private System.Windows.Forms.Button extrema;
        private System.Windows.Forms.Button forcast;
        private System.Windows.Forms.Label warning;
        private System.Windows.Forms.ImageList forecastIcons;
        private System.Windows.Forms.ImageList forecastIconsN;
        private GradientControls.ColorTrackBar zoomLevelA;
        private System.Windows.Forms.Label zoomLabel;
		private Metar.Grid grid1;
        private System.Windows.Forms.ImageList imageWarnIcon;
		private System.Windows.Forms.ImageList imageListIcons48;
		private System.Windows.Forms.ImageList imageListIcons32;
		private System.Windows.Forms.ImageList imageListIconsLoop;
		private CustomUIControls.TaskbarNotifier taskbarNotifier;
		public System.Windows.Forms.TextBox zipcodeBox;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Button Options;
        private System.Windows.Forms.CheckBox Topmost;
        private System.Windows.Forms.Button Interface;
        private System.Windows.Forms.CheckBox RadarCB;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button aboutButton;
        private System.Windows.Forms.Button PrintSet;
        private System.Windows.Forms.Button printD;
        private System.Windows.Forms.Button PPreview;
        private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
        private bool zooming;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuIndex;
        private System.Windows.Forms.MenuItem menuContents;
        private System.Windows.Forms.MenuItem menuQS;
        private System.Windows.Forms.MenuItem menuThis;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuWeb;
        private System.Windows.Forms.MenuItem menuWebHelp;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.MenuItem menuTutorial;
        private System.Windows.Forms.MenuItem menuForum;
        private System.Windows.Forms.Button Donate;
        private System.Windows.Forms.MenuItem menuDonate;
        private System.DateTime timeNow;
        private System.DateTime sunrise;
        private System.DateTime sunset;
        private System.DateTime twiRise;
        private System.DateTime twiSet;
        private System.DateTime timeNext;
        private System.DateTime sunrise2;
        private System.DateTime sunset2;
        private System.DateTime twiRise2;
        private System.DateTime twiSet2;
        /// <summary>
        /// night picks the forecast heading colour in LoadForecast: false gives orange, true gives
        /// dark blue.
        /// </summary>
        private bool dataV;
        private bool night;
        public static string helpPath;
        public static string temperature;
		public static string LoopTime = "";
        public static string LoopImageTZ = "";
        public static bool TemperatureLoc;
        public static bool TemperatureLocDock;
        public static bool TemperatureLocFree;
        public static string TemperatureLocColor;
        public static bool TemperatureLocSm;
        public static string TemperatureLocSmData;
        public static bool TemperatureLocRadar;
		public static bool TemperatureLocClouds;
        public static bool Hour24Format;
		
        public int countIconsR = 0; 

			
        /// <summary>
        /// These are static, so every form instance shares them. publicPathLR and publicPathUR are
        /// the files TaskNotifyUpdate loads for its LR and UR views.
        /// </summary>
        public static Image CurrentRadar;
        public static Image CurrentRadarRegion;
        public static Image ToolCurrentRadar;
        public static string publicPathLR;
        public static string publicPathUR;
		
        public string time = "";
        public string timeSave = "";
        /// <summary>
        /// AllText, taskTitle and taskHead are the popup's content, title and heading, and every
        /// popup view overwrites all three.
        /// </summary>
        public string AllText = "";
        public string taskTitle = "";  //ToolTrayTitle;
        public string taskHead = "";    // status;
        /// <summary>
        /// Cloud image indexes stored as text for the CC popup view. "e" means no icon is pending,
        /// and that view sets the one it used back to "e".
        /// </summary>
        private string taskCloudsD = "e"; // CloudD-S3;
        private string taskCloudsN = "e"; // CloudN-S3;
        public string ForecastLoc = "";

        public static string dew;		            // current dewpt in C
		public static string RH;			        // current RH in %
		public static string BA;			        // current barometric pressure in hPt
        public static string WindSpeeds;			// wind speed in mph
        public static string WindS;					// wind speed in knts
        public static string GustsS;				// wind speed in knts
		public static string WindDir;			    // current wind direction (text)
		public static string WDeg;				    // current wind direction in degrees
		public static string HeatIndex;		        // current heat index in F
		public static string WindChill;		        // current windchill in F
        private string Clouds;
        public static string toolCloudsD;
        public static string toolCloudsN;
        public static bool toolDay;
        public bool LockRadarImg = true;

        public string RadImage = "";
        public static string RadCity = "";          // -- TZ File Dir Name : Example "ILX" = Chicago IL
		public static string MetLat = "";           // Lat  - for sunrise / sunset
		public static string MetLong = ""; 	        // Long - for sunrise / sunset
		public static string tz = "";			    // A timezone variable
        public static double offset = 0.0;          // used to adjust the tz hourly timer for half hourly tz

		// pub classes for extremes
		public static string temperatureE = "";     // pub temp extrema
		public static string timeE = "";		    // pub time extrema
		public static string dewE = "";			    // pub dewpt extrema
		public static string RHE = "";              // pub RH extrema
		public static string BAE = "";              // pub BA extrema
		public static string WindSE = "";		    // pub wind extrema
        public static string GustsSE = "";		    // pub gust extrema
		public static string HIE = "";              // pub hi extrema
		public static string WCE = "";		        // pub wc extrema

		// pub classes for low extremes best
		public static string temperatureElow = "";  // pub templow extrema
		public static string timeElow = "";		    // pub timelow extrema
		public static string dewElow = "";			// pub dewptlow extrema
		public static string RHElow = "";           // pub RHlow extrema
		public static string BAElow = "";           // pub BAlow extrema
		public static string WindElow = "";         // pub windlow extrema
        public static string WindSElow = "";	    // pub windsped extrema
		public static string GustsSElow = "";	    // pub gust extrema
		public static string HIElow = "";		    // pub hilow extrema
		public static string WCElow = "";		    // pub wclow extrema

        // Digital extrema for Pub images
        public static string temperatureEDigital;
        public static string temperatureElowDigital;
        public static string dewEDigital;
        public static string dewElowDigital;
        public static string RHEDigital;
        public static string RHElowDigital;
        public static string BAEDigital;
        public static string BAElowDigital;
        public static string WindSEDigital;
        public static string WindSElowDigital;
        public static string GustsSEDigital;
        public static string GustsSElowDigital;
        public static string HIEDigital;
        public static string HIElowDigital;
        public static string WCEDigital;
        public static string WCElowDigital;

        // LCD Picture boxes variables
        public bool _picMoving = false;

        public bool reset = false;
        public bool resetLT = false;

        public bool enteredDefaultExt = false;
        public bool enteredDefExtremaLTW = false;
        public bool enteredDefExtremaLTM = false;
        public bool enteredDefExtremaLTY = false;
        
        private bool fHour = false;
        private bool fWeek = false;
        private bool fMonth = false;
        private bool fYear = false;

        /// <summary>
        /// The NW popup view copies taskHeadTemp into taskHead.
        /// </summary>
        public string taskHeadTemp = "";
        public string fIconsDtask = "";
        public string fIconsNtask = "";
        public string PUBfIconsDtask = "";
        public string PUBfIconsNtask = "";

 

        /// <summary>
        /// The styles set after InitializeComponent make the form paint itself through an
        /// off-screen buffer, which avoids flicker when it is redrawn.
        /// </summary>
        public TemperatureForm()
		{
			InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true); 
            
            // A new notifier is assigned after InitializeComponent, replacing any instance set
            // before. Its title and content areas cover the whole blank 16 × 16 bitmap until a
            // view sets its own background and rectangles.
            taskbarNotifier = new CustomUIControls.TaskbarNotifier();
            Bitmap bmp = new Bitmap(16, 16);
            taskbarNotifier.SetBackgroundBitmap(bmp, Color.FromArgb(255, 0, 255));
			taskbarNotifier.TitleRectangle = new Rectangle(0, 0, 16, 16);
            taskbarNotifier.ContentRectangle = new Rectangle(0, 0, 16, 16);            
            
            taskTitle = "";
            taskHead = "";
            AllText = "";

            // The help file path is built from the executable's folder and stored in a static
            // field, so the form constructed last sets it for every reader of helpPath.
            helpPath = System.Windows.Forms.Application.StartupPath;
            helpPath += "\\MetWeather.chm";
		}

        public bool startMin = true;

		/// <summary>
		/// Managed resources are released only when disposing is true. The timer is stopped before
		/// the component container is disposed, so no further ticks arrive during teardown.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing && components != null)
            {
                timer1.Stop();                
                timer1.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
		}
        
        /// <summary>
        /// LoadForecast reads these three for the forecast popup. AllText becomes the time, a blank
        /// line and the forecast, and the heading is the day with its periods removed.
        /// </summary>
        private string taskbarForecast = "";
        private string taskbarDay = "";
        private string taskbarTime = "";

        /// <summary>
        /// Win32 call that frees an icon handle; it returns false when it fails.
        /// </summary>
        [DllImport("user32.dll")]
        extern static bool DestroyIcon(IntPtr hIcon);
    }
}

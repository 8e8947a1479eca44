/*
 * Shows a small borderless, always-on-top weather widget whose readings, layout choices and saved
 * position live in static fields of TemperatureForm. Public static flags act as a mailbox: the
 * menu handlers here, or any code, set them, and a 50 ms timer (timer1_Tick) polls them, applies
 * the change (repaint, opacity, relocation, skin, layout) and clears most of them. The window
 * outline comes from GetRegion, which turns a skin bitmap into a region, and one of four layouts
 * sets the size and skin. FormTool_Paint draws either one chosen reading or all readings, and
 * radarPanel_Paint draws a cropped radar image into a child panel. WndProc makes the whole surface
 * drag the window and opens the context menu on right-click.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
namespace MetWeather {
	using TemperatureForm = Temperature.TemperatureForm;

	/// <summary>
	/// The constructor reads TemperatureForm's saved settings, so those static fields must be
	/// filled before an instance is created. TemperatureForm.isOpen and toolX/toolY are written
	/// back as the form opens, moves and closes.
	/// </summary>
	public class FormTool : System.Windows.Forms.Form {
		/// <summary>
		/// Runs every 50 ms from the moment the form is built, because it is enabled in
		/// InitializeComponent. A flag change is therefore applied on the next tick. It is stopped
		/// in Dispose.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The change flags below are static, so code can request work without a reference to this
		/// instance. timer1_Tick tests them on each tick and resets each one it handles. This one
		/// asks for a full repaint of the form.
		/// </summary>
		public static bool tempChange=false;
		/// <summary>
		/// Set by the opacity menu items, and by the constructor when a saved opacity exists. The
		/// tick parses TemperatureForm.TemperatureLocOpacity, applies it and syncs the menu checks.
		/// </summary>
		public static bool opacityChange=false;
		/// <summary>
		/// Makes the tick rerun FormTool_Load, which recomputes size and position from
		/// TemperatureForm's saved values.
		/// </summary>
		public static bool locationChange=false;
		/// <summary>
		/// Set by menuDock_Click. While it is true, FormTool_Load takes the docking branch instead
		/// of restoring the saved point, and the tick clears it after one more FormTool_Load.
		/// </summary>
		public static bool dockChange=false;
		/// <summary>
		/// When set, the next tick calls CloseThis instead of doing any other work, which saves the
		/// position and closes the form.
		/// </summary>
		public static bool closeThis=false;
		/// <summary>
		/// Makes the tick reapply the Yellow or Gray skin named in TemperatureLocColor and request
		/// radar and cloud repaints.
		/// </summary>
		public static bool colorChange=false;
		/// <summary>
		/// Makes the tick rebuild the small or large layout from TemperatureLocSm,
		/// TemperatureLocRadar and TemperatureLocClouds.
		/// </summary>
		public static bool sizeChange=false;
		/// <summary>
		/// Makes the tick resync the Small Tab Options checks with TemperatureLocSmData and
		/// repaint. It is cleared on every tick that is not closing, whether or not it was set.
		/// </summary>
		public static bool dataChange=false;
		/// <summary>
		/// Requests one radar draw. The tick refreshes radarPanel while it is true, and
		/// radarPanel_Paint clears it after drawing or after failing to load.
		/// </summary>
		public static bool paintRadar=false;
		/// <summary>
		/// Enables the cloud icon in the large layout. FormTool_Paint reads it but never clears it,
		/// so it stays on until a layout or menu change turns it off.
		/// </summary>
		public static bool paintClouds=false;
		public static bool addRadar=false;
		public static bool addClouds=false;
		/// <summary>
		/// Chooses the indicator colours in FormTool_Paint: red when true, green when false.
		/// </summary>
		public static bool warning=false;
		public bool warningOn=false;
		/// <summary>
		/// Last radar bitmap loaded by radarPanel_Paint through LoadBitmap.
		/// </summary>
		protected System.Drawing.Image img;
		/// <summary>
		/// Cloud icon picked from CloudsD or CloudsN on each large-layout paint while clouds are
		/// on.
		/// </summary>
		public System.Drawing.Image imgC;
		/// <summary>
		/// Off-screen bitmap that the radar crop is drawn into. Once drawn it becomes
		/// radarPanel.BackgroundImage, and the field is set to null so the next draw starts with a
		/// fresh bitmap.
		/// </summary>
		Bitmap _RbackBuffer;
		/// <summary>
		/// Window shape and background image of the current skin, always set together. They come
		/// from one of four image lists (60x48, 60x144, 80x194, 80x256), using index 0 for Yellow
		/// and 1 for Gray.
		/// </summary>
		Region BgRegion;
		Bitmap BgImage;
		
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuRotateRight;
		private System.Windows.Forms.MenuItem menuRotateLeft;
		private System.Windows.Forms.MenuItem menuDock;
		private System.Windows.Forms.ImageList imageListSkin;
		private System.Windows.Forms.MenuItem menuSmall;
		private System.Windows.Forms.MenuItem menuLarge;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuTemp;
		private System.Windows.Forms.MenuItem menuDew;
		private System.Windows.Forms.MenuItem menuRH;
		private System.Windows.Forms.MenuItem menuWS;
		private System.Windows.Forms.MenuItem menuWG;
		private System.Windows.Forms.MenuItem menuHI;
		private System.Windows.Forms.MenuItem menuWC;
		private System.Windows.Forms.MenuItem menuBa;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.ImageList imageListSkinLg;
		private System.Windows.Forms.MenuItem menuMainLarge;
		private System.Windows.Forms.MenuItem menuRadar;
		private System.Windows.Forms.MenuItem menuCloud;
		private System.Windows.Forms.ImageList imageListImg2;
		private System.Windows.Forms.ImageList imageListImg1;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menu30p;
		private System.Windows.Forms.MenuItem menu40p;
		private System.Windows.Forms.MenuItem menu50p;
		private System.Windows.Forms.MenuItem menu60p;
		private System.Windows.Forms.MenuItem menu70p;
		private System.Windows.Forms.MenuItem menu80p;
		private System.Windows.Forms.MenuItem menu90p;
		private System.Windows.Forms.MenuItem menu100p;
		private System.Windows.Forms.ImageList CloudsD;
		private System.Windows.Forms.ImageList CloudsN;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.Panel radarPanel;
		/// <summary>
		/// Current opacity between 0 and 1, mirroring Form.Opacity. It also scales the alpha of the
		/// indicator brushes and of the cloud and radar images. It stays 0 until an opacity is
		/// parsed.
		/// </summary>
		float opac;
		int count = 0;
		int countR = 0;
		[DllImport("User32.dll",CharSet=CharSet.Auto)]
		private static extern int RegisterWindowMessage(string msg);
		/// <summary>
		/// Win32 message ids and the HTCAPTION hit-test code used by WndProc and ProcessCmdKey.
		/// </summary>
		private const int WM_NCHITTEST = 0x0084;

		private const int WM_NCLBUTTONDBLCLK = 0x00A3;
		private const int HTCAPTION = 0x0002;
		private const int WM_NCRBUTTONDOWN = 0xA4;
		private const int WM_NCMOUSEMOVE = 0xA0;
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_SYSKEYDOWN = 0x0104;

		/// <summary>
		/// True until the tick applies the first opacity change. That first pass is queued by the
		/// constructor and does not request a radar repaint.
		/// </summary>
		bool init = true;
		/// <summary>
		/// Builds the controls, then mirrors the saved settings into the menus and picks the
		/// starting skin and size. Placement is left to FormTool_Load.
		/// </summary>
		public FormTool() {
			InitializeComponent();
			// User painting with double buffering keeps all drawing in FormTool_Paint and avoids
			// flicker on the frequent Refresh calls made by the tick and the menu handlers.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			// With a transparent back colour, the panel shows the form's background until a radar
			// image is set as its own background.
			radarPanel.BackColor = Color.Transparent;
			init = true;
			// Marks the widget open in TemperatureForm; CloseThis sets it back to false.
			TemperatureForm.isOpen = true;
			// An empty saved opacity leaves opac at 0, so no opacity item is checked and Opacity
			// keeps its default. Otherwise the value is parsed with the invariant culture, so
			// ".70" reads the same in every locale, and opacityChange lets the first tick apply
			// it.
			if (TemperatureForm.TemperatureLocOpacity.Length > 0) {
				opac = float.Parse(TemperatureForm.TemperatureLocOpacity, System.Globalization.CultureInfo.InvariantCulture);
				opacityChange = true;
			}
			// Each band maps the parsed opacity to one radio item; for example 0.7 falls in 0.65
			// to below 0.74 and checks 70%. A value between bands, such as 0.945, or a value below
			// 0.3 leaves every item unchecked.
			if (opac <= 0.34 && opac >= 0.3) {
				menu30p.Checked = true;
				menu40p.Checked = false;
				menu50p.Checked = false;
				menu60p.Checked = false;
				menu70p.Checked = false;
				menu80p.Checked = false;
				menu90p.Checked = false;
				menu100p.Checked = false;

			}
			if (opac <= 0.44 && opac >= 0.35) {
				menu30p.Checked = false;
				menu40p.Checked = true;
				menu50p.Checked = false;
				menu60p.Checked = false;
				menu70p.Checked = false;
				menu80p.Checked = false;
				menu90p.Checked = false;
				menu100p.Checked = false;

			}
			if (opac < 0.54 && opac >= 0.45) {
				menu30p.Checked = false;
				menu40p.Checked = false;
				menu50p.Checked = true;
				menu60p.Checked = false;
				menu70p.Checked = false;
				menu80p.Checked = false;
				menu90p.Checked = false;
				menu100p.Checked = false;
	
			}
			if (opac < 0.64 && opac >= 0.55) {
				menu30p.Checked = false;
				menu40p.Checked = false;
				menu50p.Checked = false;
				menu60p.Checked = true;
				menu70p.Checked = false;
				menu80p.Checked = false;
				menu90p.Checked = false;
				menu100p.Checked = false;

			}

			if (opac < 0.74 && opac >= 0.65) {
				menu30p.Checked = false;
				menu40p.Checked = false;
				menu50p.Checked = false;
				menu60p.Checked = false;
				menu70p.Checked = true;
				menu80p.Checked = false;
				menu90p.Checked = false;
				menu100p.Checked = false;

			}
			if (opac < 0.84 && opac >= 0.75) {
				menu30p.Checked = false;
				menu40p.Checked = false;
				menu50p.Checked = false;
				menu60p.Checked = false;
				menu70p.Checked = false;
				menu80p.Checked = true;
				menu90p.Checked = false;
				menu100p.Checked = false;

			}
			if (opac < 0.94 && opac >= 0.85) {
				menu30p.Checked = false;
				menu40p.Checked = false;
				menu50p.Checked = false;
				menu60p.Checked = false;
				menu70p.Checked = false;
				menu80p.Checked = false;
				menu90p.Checked = true;
				menu100p.Checked = false;

			}
			if (opac > 0.95) {
				menu30p.Checked = false;
				menu40p.Checked = false;
				menu50p.Checked = false;
				menu60p.Checked = false;
				menu70p.Checked = false;
				menu80p.Checked = false;
				menu90p.Checked = false;
				menu100p.Checked = true;

			}

			// The Dock check mirrors TemperatureLocFree, which is the inverse of docked.
			if (TemperatureForm.TemperatureLocFree) {
				menuDock.Checked = false;
			} else {
				menuDock.Checked = true;
			}
			// The same four layouts are chosen here and in FormTool_Load, menuSmall_Click,
			// menuLarge_Click and the colour handlers. Small is 60x48; large is 60x144 with
			// neither radar nor clouds, 80x194 with exactly one and 80x256 with both. Only the
			// small layout enables Small Tab Options; the others enable Large Tab Options.
			if (TemperatureForm.TemperatureLocSm) {
				menuItem3.Enabled = true;
				menuMainLarge.Enabled = false;
				this.Size = new Size(60,48);
				// The skin's pixel at (1,1) is taken as the key colour, so GetRegion cuts away
				// every pixel of that colour. A colour name other than Yellow or Gray leaves the
				// window unshaped and without a skin.
				switch (TemperatureForm.TemperatureLocColor) {
					case "Yellow":
						menuRotateRight.Checked=true;
						Bitmap bg1 = (Bitmap) imageListSkin.Images[0];
						Color c1 = bg1.GetPixel(1,1);
						System.Drawing.Region s1 = this.GetRegion(bg1, c1);
						BgRegion = s1;
						BgImage = bg1;
						this.Region = BgRegion;
						this.BackgroundImage = BgImage as Image;
						break;
					case "Gray":
						menuRotateLeft.Checked=true;
						Bitmap bg2 = (Bitmap) imageListSkin.Images[1];
						Color c2 = bg2.GetPixel(1,1);
						System.Drawing.Region s2 = this.GetRegion(bg2, c2);
						BgRegion = s2;
						BgImage = bg2;
						this.Region = BgRegion;
						this.BackgroundImage = BgImage as Image;
						break;
				}
				menuSmall.Checked = true;
				menuLarge.Checked = false;
			} else {
				if (!TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds) {
					menuItem3.Enabled = false;
					menuMainLarge.Enabled = true;
					this.Size = new Size(60,144);
					switch (TemperatureForm.TemperatureLocColor) {
						case "Yellow":
							menuRotateRight.Checked=true;
							Bitmap bg1 = (Bitmap) imageListSkinLg.Images[0];
							Color c1 = bg1.GetPixel(1,1);
							System.Drawing.Region s1 = this.GetRegion(bg1, c1);
							BgRegion = s1;
							BgImage = bg1;
							this.Region = BgRegion;
							this.BackgroundImage = BgImage as Image;
							break;
						case "Gray":
							menuRotateLeft.Checked=true;
							Bitmap bg2 = (Bitmap) imageListSkinLg.Images[1];
							Color c2 = bg2.GetPixel(1,1);
							System.Drawing.Region s2 = this.GetRegion(bg2, c2);
							BgRegion = s2;
							BgImage = bg2;
							this.Region = BgRegion;
							this.BackgroundImage = BgImage as Image;
							break;
					}
					menuSmall.Checked = false;
					menuLarge.Checked = true;
				} else {
					// True when exactly one of radar and clouds is on; this is an exclusive-or
					// written out.
					if (TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds || !TemperatureForm.TemperatureLocRadar && TemperatureForm.TemperatureLocClouds) {
						menuItem3.Enabled = false;
						menuMainLarge.Enabled = true;
						this.Size = new Size(80,194);
						switch (TemperatureForm.TemperatureLocColor) {
							case "Yellow":
								menuRotateRight.Checked=true;
								Bitmap bg1 = (Bitmap) imageListImg1.Images[0];
								Color c1 = bg1.GetPixel(1,1);
								System.Drawing.Region s1 = this.GetRegion(bg1, c1);
								BgRegion = s1;
								BgImage = bg1;
								this.Region = BgRegion;
								this.BackgroundImage = BgImage as Image;
								break;
							case "Gray":
								menuRotateLeft.Checked=true;
								Bitmap bg2 = (Bitmap) imageListImg1.Images[1];
								Color c2 = bg2.GetPixel(1,1);
								System.Drawing.Region s2 = this.GetRegion(bg2, c2);
								BgRegion = s2;
								BgImage = bg2;
								this.Region = BgRegion;
								this.BackgroundImage = BgImage as Image;
								break;
						}
						menuSmall.Checked = false;
						menuLarge.Checked = true;
						if (TemperatureForm.TemperatureLocRadar) {
							menuRadar.Checked = true;
						} else {
							menuRadar.Checked = false;
						}
						if (TemperatureForm.TemperatureLocClouds) {
							menuCloud.Checked = true;
						} else {
							menuCloud.Checked = false;
						}

					} else {
						menuItem3.Enabled = false;
						menuMainLarge.Enabled = true;
						this.Size = new Size(80,256);
						switch (TemperatureForm.TemperatureLocColor) {
							case "Yellow":
								menuRotateRight.Checked=true;
								Bitmap bg1 = (Bitmap) imageListImg2.Images[0];
								Color c1 = bg1.GetPixel(1,1);
								System.Drawing.Region s1 = this.GetRegion(bg1, c1);
								BgRegion = s1;
								BgImage = bg1;
								this.Region = BgRegion;
								this.BackgroundImage = BgImage as Image;
								break;
							case "Gray":
								menuRotateLeft.Checked=true;
								Bitmap bg2 = (Bitmap) imageListImg2.Images[1];
								Color c2 = bg2.GetPixel(1,1);
								System.Drawing.Region s2 = this.GetRegion(bg2, c2);
								BgRegion = s2;
								BgImage = bg2;
								this.Region = BgRegion;
								this.BackgroundImage = BgImage as Image;
								break;
						}
						menuSmall.Checked = false;
						menuLarge.Checked = true;
						if (TemperatureForm.TemperatureLocRadar) {
							menuRadar.Checked = true;
						} else {
							menuRadar.Checked = false;
						}
						if (TemperatureForm.TemperatureLocClouds) {
							menuCloud.Checked = true;
						} else {
							menuCloud.Checked = false;
						}
					}

				}
			}
			// Checks the Small Tab Options item that matches the saved code. An unknown code
			// leaves them all unchecked.
			switch (TemperatureForm.TemperatureLocSmData) {
				case "T":
					menuTemp.Checked = true;
					menuDew.Checked = false;
					menuRH.Checked = false;
					menuBa.Checked = false;
					menuWS.Checked = false;
					menuWG.Checked = false;
					menuHI.Checked = false;
					menuWC.Checked = false;
					break;
				case "DP":
					menuTemp.Checked = false;
					menuDew.Checked = true;
					menuRH.Checked = false;
					menuBa.Checked = false;
					menuWS.Checked = false;
					menuWG.Checked = false;
					menuHI.Checked = false;
					menuWC.Checked = false;
					break;
				case "RH":
					menuTemp.Checked = false;
					menuDew.Checked = false;
					menuRH.Checked = true;
					menuBa.Checked = false;
					menuWS.Checked = false;
					menuWG.Checked = false;
					menuHI.Checked = false;
					menuWC.Checked = false;
					break;
				case "BP":
					menuTemp.Checked = false;
					menuDew.Checked = false;
					menuRH.Checked = false;
					menuBa.Checked = true;
					menuWS.Checked = false;
					menuWG.Checked = false;
					menuHI.Checked = false;
					menuWC.Checked = false;
					break;
				case "WS":
					menuTemp.Checked = false;
					menuDew.Checked = false;
					menuRH.Checked = false;
					menuBa.Checked = false;
					menuWS.Checked = true;
					menuWG.Checked = false;
					menuHI.Checked = false;
					menuWC.Checked = false;
					break;
				case "WG":
					menuTemp.Checked = false;
					menuDew.Checked = false;
					menuRH.Checked = false;
					menuBa.Checked = false;
					menuWS.Checked = false;
					menuWG.Checked = true;
					menuHI.Checked = false;
					menuWC.Checked = false;
					break;
				case "HI":
					menuTemp.Checked = false;
					menuDew.Checked = false;
					menuRH.Checked = false;
					menuBa.Checked = false;
					menuWS.Checked = false;
					menuWG.Checked = false;
					menuHI.Checked = true;
					menuWC.Checked = false;
					break;
				case "WC":
					menuTemp.Checked = false;
					menuDew.Checked = false;
					menuRH.Checked = false;
					menuBa.Checked = false;
					menuWS.Checked = false;
					menuWG.Checked = false;
					menuHI.Checked = false;
					menuWC.Checked = true;
					break;
			}
		}
		/// <summary>
		/// Stops the timer before disposing the container, so no further tick runs against controls
		/// being torn down.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if(components != null) {
					timer1.Stop();
					timer1.Dispose();
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Passing every key on to the base lets the context menu's shortcuts, such as Ctrl+S,
		/// Ctrl+L and F1, fire while the form has focus.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN) {
				Keys keyCode = keyData;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		/// <summary>
		/// Builds a region that covers every pixel not equal to the key colour, scanning row by row
		/// and adding one rectangle, one pixel high, per run. For example, a row "KKxxxKKx" of
		/// width 8 (K = key colour) adds x=2 width 3 and x=7 width 1. An image made entirely of the
		/// key colour yields an empty region.
		/// </summary>
		Region GetRegion(Bitmap _img, Color color)
		{
			// Alpha is forced to 255, so the comparison matches the opaque pixels of that RGB
			// colour as returned by GetPixel.
			System.Drawing.Color BgColor   = System.Drawing.Color.FromArgb(color.R,color.G,color.B);
			System.Drawing.Region trRegion = new System.Drawing.Region();
			trRegion.MakeEmpty();
			Rectangle r=new Rectangle(0,0,0,0);
			bool Flag=false;
			// Flag marks an open run of non-key pixels. A run starts at the first differing pixel
			// and ends at the next key pixel, where its width is x minus its start.
			for(int y=0;y<_img.Height;y++)
			{
				for(int x=0;x<_img.Width;x++)
				{
					if(!Flag)
					{
						if(_img.GetPixel(x,y)!=BgColor)
						{
							 Flag=true;
							 r.X=x;r.Y=y;r.Height=1;
						}
					}
					else
					{
						if(_img.GetPixel(x,y)==BgColor)
						{
							Flag=false;
							r.Width=x-r.X;
							trRegion.Union(r);
						}
					}
				}
				// A run still open at the end of the row reaches the right edge. In a row of width
				// 8 where only x=7 differs, r.X is 7 and the width is 8 - 7 = 1.
				if(Flag)
				{
					Flag=false;
					r.Width=_img.Width-r.X;
					trRegion.Union(r);	
				}
			}
			return   trRegion;
		}
		/// <summary>
		/// Designer-built setup. It creates a 50 ms timer enabled at once and a context menu whose
		/// items carry Ctrl shortcuts. It loads six image lists from the form's resources: four
		/// skins and two 75x79 cloud sets for day and night. It places the radar panel at (10,190)
		/// and makes the form borderless, top-most, hidden from the taskbar and positioned
		/// manually.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormTool));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuSmall = new System.Windows.Forms.MenuItem();
			this.menuLarge = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuRotateRight = new System.Windows.Forms.MenuItem();
			this.menuRotateLeft = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menu30p = new System.Windows.Forms.MenuItem();
			this.menu40p = new System.Windows.Forms.MenuItem();
			this.menu50p = new System.Windows.Forms.MenuItem();
			this.menu60p = new System.Windows.Forms.MenuItem();
			this.menu70p = new System.Windows.Forms.MenuItem();
			this.menu80p = new System.Windows.Forms.MenuItem();
			this.menu90p = new System.Windows.Forms.MenuItem();
			this.menu100p = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuTemp = new System.Windows.Forms.MenuItem();
			this.menuDew = new System.Windows.Forms.MenuItem();
			this.menuRH = new System.Windows.Forms.MenuItem();
			this.menuBa = new System.Windows.Forms.MenuItem();
			this.menuWS = new System.Windows.Forms.MenuItem();
			this.menuWG = new System.Windows.Forms.MenuItem();
			this.menuHI = new System.Windows.Forms.MenuItem();
			this.menuWC = new System.Windows.Forms.MenuItem();
			this.menuMainLarge = new System.Windows.Forms.MenuItem();
			this.menuRadar = new System.Windows.Forms.MenuItem();
			this.menuCloud = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuDock = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.imageListSkin = new System.Windows.Forms.ImageList(this.components);
			this.imageListSkinLg = new System.Windows.Forms.ImageList(this.components);
			this.imageListImg2 = new System.Windows.Forms.ImageList(this.components);
			this.imageListImg1 = new System.Windows.Forms.ImageList(this.components);
			this.CloudsD = new System.Windows.Forms.ImageList(this.components);
			this.CloudsN = new System.Windows.Forms.ImageList(this.components);
			this.radarPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 50;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuSmall,
																						 this.menuLarge,
																						 this.menuItem7,
																						 this.menuRotateRight,
																						 this.menuRotateLeft,
																						 this.menuItem1,
																						 this.menuItem6,
																						 this.menuItem2,
																						 this.menuItem3,
																						 this.menuMainLarge,
																						 this.menuItem5,
																						 this.menuDock,
																						 this.menuHelp});
			// 
			// menuSmall
			// 
			this.menuSmall.Index = 0;
			this.menuSmall.RadioCheck = true;
			this.menuSmall.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.menuSmall.Text = "Small";
			this.menuSmall.Click += new System.EventHandler(this.menuSmall_Click);
			// 
			// menuLarge
			// 
			this.menuLarge.Index = 1;
			this.menuLarge.RadioCheck = true;
			this.menuLarge.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
			this.menuLarge.Text = "Large";
			this.menuLarge.Click += new System.EventHandler(this.menuLarge_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 2;
			this.menuItem7.Text = "-";
			// 
			// menuRotateRight
			// 
			this.menuRotateRight.Index = 3;
			this.menuRotateRight.RadioCheck = true;
			this.menuRotateRight.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			this.menuRotateRight.Text = "Yellow";
			this.menuRotateRight.Click += new System.EventHandler(this.menuRotateRight_Click);
			// 
			// menuRotateLeft
			// 
			this.menuRotateLeft.Index = 4;
			this.menuRotateLeft.RadioCheck = true;
			this.menuRotateLeft.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
			this.menuRotateLeft.Text = "Gray";
			this.menuRotateLeft.Click += new System.EventHandler(this.menuRotateLeft_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 5;
			this.menuItem1.Text = "-";
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 6;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menu30p,
																					  this.menu40p,
																					  this.menu50p,
																					  this.menu60p,
																					  this.menu70p,
																					  this.menu80p,
																					  this.menu90p,
																					  this.menu100p});
			this.menuItem6.Text = "Opacity";
			// 
			// menu30p
			// 
			this.menu30p.Index = 0;
			this.menu30p.RadioCheck = true;
			this.menu30p.Shortcut = System.Windows.Forms.Shortcut.Ctrl3;
			this.menu30p.Text = "30%";
			this.menu30p.Click += new System.EventHandler(this.menu30p_Click);
			// 
			// menu40p
			// 
			this.menu40p.Index = 1;
			this.menu40p.RadioCheck = true;
			this.menu40p.Shortcut = System.Windows.Forms.Shortcut.Ctrl4;
			this.menu40p.Text = "40%";
			this.menu40p.Click += new System.EventHandler(this.menu40p_Click);
			// 
			// menu50p
			// 
			this.menu50p.Index = 2;
			this.menu50p.RadioCheck = true;
			this.menu50p.Shortcut = System.Windows.Forms.Shortcut.Ctrl5;
			this.menu50p.Text = "50%";
			this.menu50p.Click += new System.EventHandler(this.menu50p_Click);
			// 
			// menu60p
			// 
			this.menu60p.Index = 3;
			this.menu60p.RadioCheck = true;
			this.menu60p.Shortcut = System.Windows.Forms.Shortcut.Ctrl6;
			this.menu60p.Text = "60%";
			this.menu60p.Click += new System.EventHandler(this.menu60p_Click);
			// 
			// menu70p
			// 
			this.menu70p.Index = 4;
			this.menu70p.RadioCheck = true;
			this.menu70p.Shortcut = System.Windows.Forms.Shortcut.Ctrl7;
			this.menu70p.Text = "70%";
			this.menu70p.Click += new System.EventHandler(this.menu70p_Click);
			// 
			// menu80p
			// 
			this.menu80p.Index = 5;
			this.menu80p.RadioCheck = true;
			this.menu80p.Shortcut = System.Windows.Forms.Shortcut.Ctrl8;
			this.menu80p.Text = "80%";
			this.menu80p.Click += new System.EventHandler(this.menu80p_Click);
			// 
			// menu90p
			// 
			this.menu90p.Index = 6;
			this.menu90p.RadioCheck = true;
			this.menu90p.Shortcut = System.Windows.Forms.Shortcut.Ctrl9;
			this.menu90p.Text = "90%";
			this.menu90p.Click += new System.EventHandler(this.menu90p_Click);
			// 
			// menu100p
			// 
			this.menu100p.Index = 7;
			this.menu100p.RadioCheck = true;
			this.menu100p.Shortcut = System.Windows.Forms.Shortcut.Ctrl0;
			this.menu100p.Text = "100%";
			this.menu100p.Click += new System.EventHandler(this.menu100p_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 7;
			this.menuItem2.Text = "-";
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 8;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuTemp,
																					  this.menuDew,
																					  this.menuRH,
																					  this.menuBa,
																					  this.menuWS,
																					  this.menuWG,
																					  this.menuHI,
																					  this.menuWC});
			this.menuItem3.Text = "Small Tab Options";
			// 
			// menuTemp
			// 
			this.menuTemp.Index = 0;
			this.menuTemp.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftT;
			this.menuTemp.Text = "Temperature";
			this.menuTemp.Click += new System.EventHandler(this.menuTemp_Click);
			// 
			// menuDew
			// 
			this.menuDew.Index = 1;
			this.menuDew.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftD;
			this.menuDew.Text = "Dew Point";
			this.menuDew.Click += new System.EventHandler(this.menuDew_Click);
			// 
			// menuRH
			// 
			this.menuRH.Index = 2;
			this.menuRH.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftR;
			this.menuRH.Text = "Relative Humidity";
			this.menuRH.Click += new System.EventHandler(this.menuRH_Click);
			// 
			// menuBa
			// 
			this.menuBa.Index = 3;
			this.menuBa.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftB;
			this.menuBa.Text = "Barometric Pressure";
			this.menuBa.Click += new System.EventHandler(this.menuBa_Click);
			// 
			// menuWS
			// 
			this.menuWS.Index = 4;
			this.menuWS.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			this.menuWS.Text = "Wind Speed";
			this.menuWS.Click += new System.EventHandler(this.menuWS_Click);
			// 
			// menuWG
			// 
			this.menuWG.Index = 5;
			this.menuWG.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftG;
			this.menuWG.Text = "Wind Gusts";
			this.menuWG.Click += new System.EventHandler(this.menuWG_Click);
			// 
			// menuHI
			// 
			this.menuHI.Index = 6;
			this.menuHI.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftH;
			this.menuHI.Text = "Heat Index";
			this.menuHI.Click += new System.EventHandler(this.menuHI_Click);
			// 
			// menuWC
			// 
			this.menuWC.Index = 7;
			this.menuWC.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftC;
			this.menuWC.Text = "Wind Chill";
			this.menuWC.Click += new System.EventHandler(this.menuWC_Click);
			// 
			// menuMainLarge
			// 
			this.menuMainLarge.Index = 9;
			this.menuMainLarge.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuRadar,
																						  this.menuCloud});
			this.menuMainLarge.Text = "Large Tab Options";
			// 
			// menuRadar
			// 
			this.menuRadar.Index = 0;
			this.menuRadar.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
			this.menuRadar.Text = "Show Radar";
			this.menuRadar.Click += new System.EventHandler(this.menuRadar_Click);
			// 
			// menuCloud
			// 
			this.menuCloud.Index = 1;
			this.menuCloud.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.menuCloud.Text = "Show Cloud Icon";
			this.menuCloud.Click += new System.EventHandler(this.menuCloud_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 10;
			this.menuItem5.Text = "-";
			// 
			// menuDock
			// 
			this.menuDock.Index = 11;
			this.menuDock.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
			this.menuDock.Text = "Dock";
			this.menuDock.Click += new System.EventHandler(this.menuDock_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 12;
			this.menuHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.menuHelp.Text = "Help";
			this.menuHelp.Click += new System.EventHandler(this.menuHelp_Click);
			// 
			// imageListSkin
			// 
			this.imageListSkin.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListSkin.ImageSize = new System.Drawing.Size(60, 48);
			this.imageListSkin.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSkin.ImageStream")));
			this.imageListSkin.TransparentColor = System.Drawing.Color.Empty;
			// 
			// imageListSkinLg
			// 
			this.imageListSkinLg.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListSkinLg.ImageSize = new System.Drawing.Size(60, 144);
			this.imageListSkinLg.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSkinLg.ImageStream")));
			this.imageListSkinLg.TransparentColor = System.Drawing.Color.Empty;
			// 
			// imageListImg2
			// 
			this.imageListImg2.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListImg2.ImageSize = new System.Drawing.Size(80, 256);
			this.imageListImg2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListImg2.ImageStream")));
			this.imageListImg2.TransparentColor = System.Drawing.Color.Empty;
			// 
			// imageListImg1
			// 
			this.imageListImg1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListImg1.ImageSize = new System.Drawing.Size(80, 194);
			this.imageListImg1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListImg1.ImageStream")));
			this.imageListImg1.TransparentColor = System.Drawing.Color.Empty;
			// 
			// CloudsD
			// 
			this.CloudsD.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.CloudsD.ImageSize = new System.Drawing.Size(75, 79);
			this.CloudsD.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CloudsD.ImageStream")));
			this.CloudsD.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// CloudsN
			// 
			this.CloudsN.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.CloudsN.ImageSize = new System.Drawing.Size(75, 79);
			this.CloudsN.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CloudsN.ImageStream")));
			this.CloudsN.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// radarPanel
			// 
			this.radarPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.radarPanel.Location = new System.Drawing.Point(10, 190);
			this.radarPanel.Name = "radarPanel";
			this.radarPanel.Size = new System.Drawing.Size(50, 46);
			this.radarPanel.TabIndex = 0;
			this.radarPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.radarPanel_Paint);
			// 
			// FormTool
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(60, 56);
			this.ContextMenu = this.contextMenu1;
			this.ControlBox = false;
			this.Controls.Add(this.radarPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormTool";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "FormTool";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FormTool_Load);
			this.LocationChanged += new System.EventHandler(this.FormTool_LocationChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormTool_Paint);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Runs as the Load handler and again, with null arguments, from menuDock_Click and the
		/// tick. It resets Size to the current layout and then places the window.
		/// </summary>
		private void FormTool_Load(object sender, System.EventArgs e) {
			if (TemperatureForm.TemperatureLocSm) {
				Size  = new Size(60,48);
			} else {
				if (!TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds) {
					Size  = new Size(60,144);
				} else {
					if (TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds || !TemperatureForm.TemperatureLocRadar && TemperatureForm.TemperatureLocClouds) {
						Size  = new Size(80,194);
					} else {
						Size  = new Size(80,256);
					}
				}
			}
			// Without a dock request, the saved point is restored only when both toolX and toolY
			// are nonzero. A 0 in either means there is no saved point, and the form goes to the
			// bottom-right of the working area; a 1280x1000 area and a 60x48 form give (1220,
			// 952).
			if (!dockChange) {
				if (TemperatureForm.toolX != 0 && TemperatureForm.toolY!=0) {
					Point pLastLocation = new Point(TemperatureForm.toolX,TemperatureForm.toolY);
					this.Location = pLastLocation;
				} else {
					Point pLastLocation = new Point(SystemInformation.WorkingArea.Width-this.Width,SystemInformation.WorkingArea.Height-this.Height);
					this.Location = pLastLocation;
				}
			} else {
				// Docking snaps to the right edge at the saved height, but only when toolX is
				// nonzero. The menu check is updated either way.
				if (dockChange && TemperatureForm.TemperatureLocDock){
					if (TemperatureForm.toolX != 0) {
						Point pLastLocation = new Point(SystemInformation.WorkingArea.Width-Size.Width,TemperatureForm.toolY);
						this.Location = pLastLocation;
					}
					menuDock.Checked = true;
				} else {
					// Undocking returns to the saved point if both coordinates are nonzero;
					// otherwise the form stays where it is.
					if (dockChange && !TemperatureForm.TemperatureLocDock) {
						if (TemperatureForm.toolX != 0 && TemperatureForm.toolY!=0) {
							Point pLastLocation = new Point(TemperatureForm.toolX,TemperatureForm.toolY);
							this.Location = pLastLocation;
						}
						menuDock.Checked = false;
					}
				}
			}
		}
		/// <summary>
		/// Estimates the pixel width of text by rendering it into a one-row strip and scanning from
		/// the right for the first dark pixel. The result starts from MeasureString's width and
		/// shrinks by the number of columns scanned.
		/// </summary>
		public static int MeasureDisplayStringWidth(Graphics graphics, string text, Font font) { 
			// A 60x1 strip, so only one pixel row is sampled; 60 matches the small layout's width.
			Bitmap bitmap = new Bitmap(60,1,graphics); 
			SizeF size= graphics.MeasureString(text, font); 
			Graphics g = Graphics.FromImage(bitmap); 
			int width = (int)size.Width; 
			if (g!=null) { 
				g.Clear(Color.White); 
				// The text plus a trailing bar is drawn so that it ends near the right edge. The
				// negative y of half the font height puts the strip's single row through the
				// middle of the glyphs.
				g.DrawString(text+"|", font, Brushes.Black,(float)(60-width),(-font.Height/2)); 
				// Scanning leftward from column 59, width drops by one for each column examined,
				// up to and including the first non-white one. With a measured width of 30 and the
				// first dark column at 55, columns 59 to 55 are checked and 30 - 5 = 25 is
				// returned. If every column stays white, 60 is subtracted.
				for (int i=59; i>=0; i--) { 
					width--; 
					if (bitmap.GetPixel(i,0).R!=255) {
						break; 
					}
				} 
			} 
			return width; 
		} 
		
		protected override void OnPaintBackground(PaintEventArgs pevent) {
			base.OnPaintBackground(pevent);
		}

		/// <summary>
		/// Draws in one of two modes chosen by TemperatureLocSm. Fonts and brushes are created on
		/// each paint, and positions are in the units of the scale transform applied before the
		/// text is drawn.
		/// </summary>
		private void FormTool_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			Graphics g = e.Graphics;  
			g.PageUnit = GraphicsUnit.Pixel;
			Font f11 = new Font("Arial", 11);
			Font f8 = new Font("Arial", 8);
			Font fb9 = new Font("Arial", 9, FontStyle.Bold);
			SolidBrush	myBrush = new SolidBrush(Color.Black);
			SolidBrush	myBrushR = new System.Drawing.SolidBrush(Color.Red);
			SolidBrush	myBrushB = new System.Drawing.SolidBrush(Color.Blue);
			StringFormat format = new StringFormat();
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			// SmData is the reading's code and SmDataB its value. SmDataE and SmDataElow are the
			// texts drawn in red above and blue below the value. SmDataD is the unit or wind
			// direction, and SmDataR the one-letter label at the bottom left.
			string SmData = "";
			string SmDataB = "";
			string SmDataE = "";
			string SmDataElow = "";
			string SmDataD = "";
			string SmDataR = "";
			if (TemperatureForm.TemperatureLocSm) {
				switch(TemperatureForm.TemperatureLocSmData) {
					case "T":
						SmData = "T";
						SmDataB = TemperatureForm.temperature;
						SmDataE = TemperatureForm.temperatureEDigital;
						SmDataElow = TemperatureForm.temperatureElowDigital;
						SmDataD = "°";
						SmDataR = "T";
						break;
					case "DP":
						SmData = "DP";
						SmDataB = TemperatureForm.dew;
						SmDataE = TemperatureForm.dewEDigital;
						SmDataElow = TemperatureForm.dewElowDigital;
						SmDataD = "°";
						SmDataR = "D";
						break;
					case "RH":
						SmData = "RH";
						SmDataB = TemperatureForm.RH;
						SmDataE = TemperatureForm.RHEDigital;
						SmDataElow = TemperatureForm.RHElowDigital;
						SmDataD = "%";
						SmDataR = "R";
						break;
					case "BP":
						SmData = "BP";
						SmDataB = TemperatureForm.BA;
						SmDataE = TemperatureForm.BAEDigital;
						SmDataElow = TemperatureForm.BAElowDigital;
						SmDataD = "''";
						SmDataR = "B";
						break;
					case "WS":
						SmData = "WS";
						SmDataB = TemperatureForm.WindS;
						// A wind value of "N/A", "0", "0.0" or empty displays as "Calm" with no
						// direction. Otherwise the direction text takes the unit slot.
						if (SmDataB != "N/A" && SmDataB != "0" && SmDataB != "0.0" && SmDataB != "") {
							SmDataB = TemperatureForm.WindS;
							SmDataD = TemperatureForm.WindDir;
						} else {
							SmDataB = "Calm";
							SmDataD = "";
						}
						SmDataE = TemperatureForm.WindSEDigital;
						SmDataElow = TemperatureForm.WindSElowDigital;
						SmDataR = "S";
						break;
					case "WG":
						SmData = "WG";
						SmDataB = TemperatureForm.GustsS;
						if (SmDataB != "N/A" && SmDataB != "0" && SmDataB != "0.0" && SmDataB != "") {
							SmDataB = TemperatureForm.GustsS;
							SmDataD = TemperatureForm.WindDir;
						} else {
							SmDataB = "Calm";
							SmDataD = "";
						}
						SmDataE = TemperatureForm.GustsSEDigital;
						SmDataElow = TemperatureForm.GustsSElowDigital;
						SmDataR = "G";
						break;
					case "HI":
						SmData = "HI";
						SmDataB = TemperatureForm.HeatIndex;
						SmDataE = TemperatureForm.HIEDigital;
						SmDataElow = TemperatureForm.HIElowDigital;
						SmDataD = "°";
						SmDataR = "H";
						break;
					case "WC":
						SmData = "WC";
						SmDataB = TemperatureForm.WindChill;
						SmDataE = TemperatureForm.WCEDigital;
						SmDataElow = TemperatureForm.WCElowDigital;
						SmDataD = "°";
						SmDataR = "C";
						break;
				}
				// Drawing is stretched to 90% width and 130% height, so on screen x is multiplied
				// by 0.9 and y by 1.3; y 10.5 lands at about 13.7 pixels.
				g.ScaleTransform(0.9f, 1.3f);
				int vWidth = MeasureDisplayStringWidth(g, SmDataB+SmDataD, f11);
				int v2Width = MeasureDisplayStringWidth(g, SmDataE, f8);
				int v3Width = MeasureDisplayStringWidth(g, SmDataElow, f8);
				int v4Width = MeasureDisplayStringWidth(g,SmData,f8);
				int v5Width = MeasureDisplayStringWidth(g,SmDataD,f8);
				// Plain readings are centred. With Width 60 and a value 30 wide, x = (60 - 30) / 2
				// + 1 = 16 scaled units.
				if (TemperatureForm.TemperatureLocSmData != "WS" && TemperatureForm.TemperatureLocSmData != "WG" && TemperatureForm.TemperatureLocSmData != "BP") {
					g.DrawString(SmDataB+SmDataD, f11, myBrush, (this.Width-vWidth)/2+1,10.5f,format);
				} else {
					// Pressure is right-aligned, with a smaller "Hg" after it. A value 35 wide and
					// an Hg 12 wide give x = 60 - (35 + 12) + 2 = 15, with Hg at 15 + 35 = 50.
					if (TemperatureForm.TemperatureLocSmData == "BP") {
						vWidth = MeasureDisplayStringWidth(g, SmDataB+SmDataD, f11);
						v5Width = MeasureDisplayStringWidth(g,"Hg",f8);
						int v5Widthn = this.Width - (vWidth+v5Width)+2;
						int v5WidthnA = v5Widthn+vWidth;
						g.DrawString(SmDataB+SmDataD, f11, myBrush, v5Widthn,10.5f,format);
						g.DrawString("Hg", f8, myBrush, v5WidthnA,13f,format);
					} else {
						// Wind is right-aligned. The speed is remeasured without its direction and
						// placed so that speed plus direction end at the form width, and the
						// direction follows in the small font. "Calm" is drawn at x = 10 instead.
						vWidth = MeasureDisplayStringWidth(g, SmDataB, f11);
						int v6Width = this.Width-(vWidth + v5Width);
						int v6Width2 = v6Width+vWidth;
						if (SmDataB.ToString() == "Calm") {
							g.DrawString(SmDataB, f11, myBrush, 10,10.5f,format);
						} else {
							g.DrawString(SmDataB, f11, myBrush, v6Width,10.5f,format);
							g.DrawString(SmDataD, f8, myBrush, v6Width2,13f,format);
						}
					}
				}
				// The red text sits at the top and the blue text at y 24, each centred with a
				// 3-unit offset.
				g.DrawString(SmDataE, f8, myBrushR, (this.Width-v2Width)/2+3, 0, format);
				g.DrawString(SmDataElow, f8, myBrushB, (this.Width-v3Width)/2+3, 24, format);
				g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				// Arc around the bottom-left label letter, drawn under the scale transform.
				g.DrawArc(new System.Drawing.Pen(myBrush, 1.0f), 0, 26, 16, 11, -184, 263);
				// The label letter and the status indicator are drawn after the reset, in unscaled
				// pixels.
				g.ResetTransform();
				g.DrawString( SmDataR, fb9, myBrush,1.65f, 34.5f);
//WARNING BUTTONS___________________________________________________________
				if (warning) {
					// Indicator brushes take their alpha from opac; opac 0.7 gives (int)178.5 =
					// 178. This comes on top of the window's own Opacity.
					int alpha = (int)(opac*255);
					SolidBrush myBrushO = new SolidBrush(Color.FromArgb(alpha,255,0,0));
					SolidBrush myBrush1 = new SolidBrush(Color.FromArgb(alpha,0,0,0));
					SolidBrush myBrush2 = new SolidBrush(Color.FromArgb(alpha,255,255,255));
					Pen p = new System.Drawing.Pen(myBrush1, 2);
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.SmoothingMode = SmoothingMode.AntiAlias;
					System.Drawing.Drawing2D.GraphicsPath path4 = new System.Drawing.Drawing2D.GraphicsPath();
					path4.StartFigure();
					// A 10x10 arc starting at -45° and sweeping 180°, closed by a chord, forms a
					// tilted half-disc. It is outlined in black and filled red, then a white dot
					// is added.
					path4.AddArc(1.2f, 1.2f, 10f ,10f,-45f, 180f);
					path4.CloseFigure();
					g.DrawPath(p, path4);
					g.FillPath(myBrushO, path4);
					g.DrawEllipse(new System.Drawing.Pen(myBrush2, 1f), 4.6f, 7f, 1f, 1f);
					g.FillEllipse(myBrush2, 4.6f, 7f, 1f, 1.5f);
					myBrushO.Dispose();
					myBrush1.Dispose();
					myBrush2.Dispose();
				} else {
					int alpha = (int)(opac*255);
					SolidBrush myBrushO = new SolidBrush(Color.FromArgb(alpha,0,255,0));
					SolidBrush myBrush1 = new SolidBrush(Color.FromArgb(alpha,0,0,0));
					SolidBrush myBrush2 = new SolidBrush(Color.FromArgb(alpha,255,255,255));
					Pen p = new System.Drawing.Pen(myBrush1, 2f);
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.SmoothingMode = SmoothingMode.AntiAlias;
					System.Drawing.Drawing2D.GraphicsPath path4 = new System.Drawing.Drawing2D.GraphicsPath();
					path4.StartFigure();
					path4.AddArc(1.2f, 1.2f, 10f ,10f,-45f, 180f);
					path4.CloseFigure();
					g.DrawPath(p, path4);
					g.FillPath(myBrushO, path4);
					g.DrawEllipse(new System.Drawing.Pen(myBrush2, 1f), 4.6f, 7f, 1f, 1f);
					g.FillEllipse(myBrush2, 4.6f, 7f, 1f, 1.5f);
					myBrushO.Dispose();
					myBrush1.Dispose();
					myBrush2.Dispose();
					p.Dispose();
				}
			} else {
				// The large layout uses smaller fonts and keeps the 0.9x1.3 transform for the rest
				// of the paint, including the indicators and the cloud icon.
				f11 = new Font("Arial", 9);
				f8 = new Font("Arial", 7);
				fb9 = new Font("Arial", 6, FontStyle.Bold);
				g.ScaleTransform(0.9f, 1.3f);
				// h shifts all eight rows down. The rows start at y 2, 14, 26, 38, 50, 62, 74 and
				// 87 (plus h), each beside a half-circle arc with its label letter at x 2.
				float h = 5;
				int vAdj = 3;
				SmDataD = "°";
					int vTWidth = MeasureDisplayStringWidth(g, TemperatureForm.temperature+SmDataD, f11);
					int vNTWidth = (this.Width-vTWidth)/2;
					// Values are left-aligned at x = 12 + vAdj = 15 scaled units, which is 13.5
					// pixels on screen, to the right of the arcs.
					vNTWidth=12+vAdj;
					g.DrawString(TemperatureForm.temperature+SmDataD, f11, myBrush,vNTWidth,2+h,format);
					g.DrawArc(new System.Drawing.Pen(myBrush, 1.0f), -2, 3+h, 13, 10, -95, 186);
					g.DrawString("T", fb9, myBrush,2, 4+h);
					int vDWidth = MeasureDisplayStringWidth(g, TemperatureForm.dew+SmDataD, f11);
					int vNDWidth = (this.Width-vDWidth)/2;
					vNDWidth=12+vAdj;
					g.DrawString(TemperatureForm.dew+SmDataD, f11, myBrush, vNDWidth,14+h,format);
					g.DrawArc(new System.Drawing.Pen(myBrush, 1.0f), -2, 15+h, 13, 10, -95, 186);
					g.DrawString("D", fb9, myBrush,2, 16+h);
				
					SmDataD = "%";
					int vRHWidth = MeasureDisplayStringWidth(g, TemperatureForm.RH+SmDataD, f11);
					int vNRHWidth = (this.Width-vRHWidth)/2;
					vNRHWidth=12+vAdj;
					g.DrawString(TemperatureForm.RH+SmDataD, f11, myBrush, vNRHWidth,26+h,format);
					g.DrawArc(new System.Drawing.Pen(myBrush, 1.0f), -2, 27.5f+h, 13, 10, -95, 186);
					g.DrawString("R", fb9, myBrush,2, 28.5f+h);
					SmDataD = "''";
					int vBPWidth = MeasureDisplayStringWidth(g, TemperatureForm.BA+SmDataD, f11);
					int vBPWidth2 = MeasureDisplayStringWidth(g,"Hg", f8);
					int vNBPWidth = this.Width - (vBPWidth+vBPWidth2)+2;
					vNBPWidth = 12+vAdj;
					int vNBPWidth2 = vNBPWidth+vBPWidth;
					g.DrawString(TemperatureForm.BA+SmDataD, f11, myBrush, vNBPWidth,38+h,format);
					// "Hg" follows the pressure value, shifted 2 units to the left.
					g.DrawString("Hg", f8, myBrush, vNBPWidth2-2,38+h,format);
					g.DrawArc(new System.Drawing.Pen(myBrush, 1.0f), -2, 39.5f+h, 13, 10, -95, 186);
					g.DrawString("B", fb9, myBrush,2, 40.5f+h);
					// The wind and gust rows use the same Calm rule as the small layout, except
					// that an empty string is not treated as Calm here.
					string vWSWidth = TemperatureForm.WindS;
					if (vWSWidth != "N/A" && vWSWidth != "0" && vWSWidth!="0.0" ) {
						SmDataD = TemperatureForm.WindDir;
						vWSWidth = TemperatureForm.WindS;
					} else {
						SmDataD = "";
						vWSWidth = "Calm";
					}
					int vNWSWidth = MeasureDisplayStringWidth(g, vWSWidth, f11);
					int vNWSWidth2 = MeasureDisplayStringWidth(g, SmDataD, f8);
					int vNWSWidth3 = this.Width-(vNWSWidth+vNWSWidth2);
					vNWSWidth3 = 12+vAdj;
					int vNWSWidth4 = vNWSWidth3+vNWSWidth;
					g.DrawString(vWSWidth, f11, myBrush, vNWSWidth3,50+h,format);
					g.DrawString(SmDataD, f8, myBrush, vNWSWidth4,51+h,format);
					g.DrawArc(new System.Drawing.Pen(myBrush, 1.0f), -2, 51.5f+h, 13, 10, -95, 186);
					g.DrawString("S", fb9, myBrush,2, 52.5f+h);
					string vGSWidth = TemperatureForm.GustsS;
					if (vGSWidth != "N/A" && vGSWidth != "0" && vGSWidth!="0.0" ) {
						vGSWidth = TemperatureForm.GustsS;
						SmDataD = TemperatureForm.WindDir;
					} else {
						vGSWidth = "Calm";
						SmDataD = "";
					}
					int vNGSWidth = MeasureDisplayStringWidth(g, vGSWidth, f11);
					int vNGSWidth2 = MeasureDisplayStringWidth(g, SmDataD, f8);
					int vNGSWidth3 = this.Width-(vNGSWidth+vNGSWidth2);
					vNGSWidth3 = 12+vAdj;
					int vNGSWidth4 = vNGSWidth3+vNGSWidth;
					g.DrawString(vGSWidth, f11, myBrush, vNGSWidth3,62+h,format);
					g.DrawString(SmDataD, f8, myBrush, vNGSWidth4,63+h,format);
					g.DrawArc(new System.Drawing.Pen(myBrush, 1.0f), -2, 63.5f+h, 13, 10, -95, 186);
					g.DrawString("G", fb9, myBrush,2, 64.5f+h);
					
					SmDataD = "°";
					int vHIWidth = MeasureDisplayStringWidth(g, TemperatureForm.HeatIndex+SmDataD, f11);
					int vNHIWidth = (this.Width-vHIWidth)/2;
					vNHIWidth=12+vAdj;
					g.DrawString(TemperatureForm.HeatIndex+SmDataD, f11, myBrush, vNHIWidth,74+h,format);
					g.DrawArc(new System.Drawing.Pen(myBrush, 1.0f), -2, 75.5f+h, 13, 10, -95, 186);
					g.DrawString("H", fb9, myBrush,2, 76.5f+h);
					
					SmDataD = "°";
					int vWCWidth = MeasureDisplayStringWidth(g, TemperatureForm.WindChill+SmDataD, f11);
					int vNWCWidth = (this.Width-vWCWidth)/2;
					vNWCWidth=12+vAdj;
					g.DrawString(TemperatureForm.WindChill+SmDataD, f11, myBrush, vNWCWidth,87+h,format);
					g.DrawArc(new System.Drawing.Pen(myBrush, 1.0f), -2, 88+h, 13, 10, -95, 186);
					g.DrawString("C", fb9, myBrush,2, 89+h);
					
					// With radar or clouds shown, two 10x7 ellipses at (70,110) and (70,130) form
					// the indicator. During a warning the upper one is red and the lower gray;
					// otherwise the upper is gray and the lower green. Under the transform they
					// land near (63,143) and (63,169) pixels.
					if (TemperatureForm.TemperatureLocRadar || TemperatureForm.TemperatureLocClouds) {
						if (warning) {
							int alpha = (int)(opac*255);
							SolidBrush myBrushY = new SolidBrush(Color.FromArgb(alpha,255,0,0));
							SolidBrush myBrush2 = new SolidBrush(Color.FromArgb(alpha,0,0,0));
							SolidBrush myBrush3 = new SolidBrush(Color.FromArgb(alpha,255,255,255));
							SolidBrush myBrushG = new SolidBrush(Color.FromArgb(alpha,192,192,192));

							g.SmoothingMode = SmoothingMode.HighQuality;
							g.SmoothingMode = SmoothingMode.AntiAlias;
							g.DrawEllipse(new System.Drawing.Pen(myBrush2, 1.5f), 70, 110, 10, 7);
							// The last two parameters specify the width and height of the ellipse.
							g.FillEllipse(myBrushY,70, 110, 10, 7);
							g.DrawEllipse(new System.Drawing.Pen(myBrush3, 1f), 72, 112, 2, 2);
							g.FillEllipse(myBrush3, 72f, 112f, 2f, 1.5f);


							g.DrawEllipse(new System.Drawing.Pen(myBrush2, 1.5f), 70, 130, 10, 7);
							// The last two parameters specify the width and height of the ellipse.
							g.FillEllipse(myBrushG,70, 130, 10, 7);
							g.DrawEllipse(new System.Drawing.Pen(myBrush3, 1f), 72, 132, 2, 2);
							g.FillEllipse(myBrush3, 72f, 132f, 2f, 1.5f);

							myBrushY.Dispose();
							myBrush2.Dispose();
							myBrush3.Dispose();
							myBrushG.Dispose();
						} else {
							int alpha = (int)(opac*255);
							SolidBrush myBrushY = new SolidBrush(Color.FromArgb(alpha,0,255,0));
							SolidBrush myBrush2 = new SolidBrush(Color.FromArgb(alpha,0,0,0));
							SolidBrush myBrush3 = new SolidBrush(Color.FromArgb(alpha,255,255,255));
							SolidBrush myBrushG = new SolidBrush(Color.FromArgb(alpha,192,192,192));
							g.SmoothingMode = SmoothingMode.HighQuality;
							g.SmoothingMode = SmoothingMode.AntiAlias;
							g.DrawEllipse(new System.Drawing.Pen(myBrush2, 1.5f), 70, 110, 10, 7);
							// The last two parameters specify the width and height of the ellipse.
							g.FillEllipse(myBrushG,70, 110, 10, 7);
							g.DrawEllipse(new System.Drawing.Pen(myBrush3, 1f), 72, 112, 2, 2);
							g.FillEllipse(myBrush3, 72f, 112f, 2f, 1.5f);


							g.DrawEllipse(new System.Drawing.Pen(myBrush2, 1.5f), 70, 130, 10, 7);
							// The last two parameters specify the width and height of the ellipse.
							g.FillEllipse(myBrushY,70, 130, 10, 7);
							g.DrawEllipse(new System.Drawing.Pen(myBrush3, 1f), 72, 132, 2, 2);
							g.FillEllipse(myBrush3, 72f, 132f, 2f, 1.5f);

							myBrushY.Dispose();
							myBrush2.Dispose();
							myBrush3.Dispose();
							myBrushG.Dispose();
						}
					} else {
					// Without radar or clouds, a single 8x5.5 ellipse at the top left is the
					// indicator, red during a warning and green otherwise, with a white dot.
					if (warning) {
						int alpha = (int)(opac*255);
						SolidBrush myBrushW = new SolidBrush(Color.FromArgb(alpha,255,0,0));
						SolidBrush myBrush1 = new SolidBrush(Color.FromArgb(alpha,0,0,0));
						SolidBrush myBrush2 = new SolidBrush(Color.FromArgb(alpha,255,255,255));
						Pen p = new System.Drawing.Pen(myBrush1, 1f);
						g.SmoothingMode = SmoothingMode.HighQuality;
						g.SmoothingMode = SmoothingMode.AntiAlias;
						System.Drawing.Drawing2D.GraphicsPath path4 = new System.Drawing.Drawing2D.GraphicsPath();
						path4.StartFigure();
						path4.AddEllipse(1.7f, 1.1f, 8f ,5.5f);
						path4.CloseFigure();
						g.DrawPath(p, path4);
						g.FillPath(myBrushW, path4);
						g.DrawEllipse(new System.Drawing.Pen(myBrush2, 1.0f), 3.3f, 2.1f, 1f, 1f);
						// The last two parameters specify the width and height of the ellipse.
						g.FillEllipse(myBrush2, 3.3f, 2.1f, 1f, 1f);
						myBrushW.Dispose();
						myBrush1.Dispose();
						myBrush2.Dispose();
						p.Dispose();
					} else {
						int alpha = (int)(opac*255);
						SolidBrush myBrushG = new SolidBrush(Color.FromArgb(alpha,0,255,0));
						SolidBrush myBrush1 = new SolidBrush(Color.FromArgb(alpha,0,0,0));
						SolidBrush myBrush2 = new SolidBrush(Color.FromArgb(alpha,255,255,255));
						Pen p = new System.Drawing.Pen(myBrush1, 2f);
						g.SmoothingMode = SmoothingMode.HighQuality;
						g.SmoothingMode = SmoothingMode.AntiAlias;
						System.Drawing.Drawing2D.GraphicsPath path4 = new System.Drawing.Drawing2D.GraphicsPath();
						path4.StartFigure();
						path4.AddEllipse(1.7f, 1.1f, 8f ,5.5f);
						path4.CloseFigure();
						g.DrawPath(p, path4);
						g.FillPath(myBrushG, path4);
						g.DrawEllipse(new System.Drawing.Pen(myBrush2, 1.0f), 3.3f, 2.1f, 1f, 1f);
						// The last two parameters specify the width and height of the ellipse.
						g.FillEllipse(myBrush2, 3.3f, 2.1f, 1f, 1f);
						myBrushG.Dispose();
						myBrush1.Dispose();
						myBrush2.Dispose();
						p.Dispose();
					}
				}
				// The cloud icon index comes from TemperatureForm.toolCloudsD by day or
				// toolCloudsN by night. int.Parse throws on a non-numeric string, and an index
				// outside the image list throws as well.
				if (paintClouds) {
					if (TemperatureForm.toolDay == true) {
							this.imgC = this.CloudsD.Images[int.Parse(TemperatureForm.toolCloudsD)];
					} else {
							this.imgC = this.CloudsN.Images[int.Parse(TemperatureForm.toolCloudsN)];
					}
					
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
					System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
					System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();
					// Matrix33 scales each pixel's alpha, so the icon fades with opac.
					cm.Matrix33 = opac;
					ia.SetColorMatrix(cm);
					// The whole 75x79 source is squeezed into 54x37 at (10,106). Under the
					// transform this is about 48.6x48.1 pixels at (9,137.8), so the icon looks
					// roughly square.
					g.DrawImage(
						this.imgC,
						new Rectangle(10, 106, 54, 37),
						0,0,                 
						75, 79,             
						GraphicsUnit.Pixel, 
						ia);               
					count++;
				}

			}
		}

		/// <summary>
		/// Draws only when paintRadar is set; otherwise the panel keeps its current background
		/// image. Each attempt ends by clearing paintRadar.
		/// </summary>
		private void radarPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			if (paintRadar) {
				radarPanel.Show();

				// With both radar and clouds, a 62x57 buffer is used, reusing one if it exists.
				// Radar alone always gets a new 50x46 buffer. With radar off and no buffer, the
				// request is dropped.
				if (TemperatureForm.TemperatureLocRadar && TemperatureForm.TemperatureLocClouds) {

					if (_RbackBuffer == null){
						_RbackBuffer = new Bitmap(62,57);
					}
				} else {
					if (TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds) {
						_RbackBuffer = null;
						if (_RbackBuffer == null){
							_RbackBuffer = new Bitmap(50,46);
						}

					}
				}
				if (_RbackBuffer == null) {
					paintRadar = false;
					return;
				}
				Graphics g = Graphics.FromImage(_RbackBuffer);
				// LoadBitmap returns null on any load error. The UI thread then sleeps one second
				// and the request is dropped, so another paintRadar is needed to try again.
				img = LoadBitmap(TemperatureForm.publicPathLR);
				if (img == null) {
					System.Threading.Thread.Sleep(1000);
					paintRadar = false;
					g.Dispose();
					return;
				}
					float p = 1f;
			
				  g.SmoothingMode = SmoothingMode.HighQuality;
				  // TemperatureForm's mouse and rectangle values are in a 106x96 space; sx and sy
				  // scale them to image pixels.
				  float sx = img.Width / 106f;
				  float sy = img.Height / 96f;
				  float s = TemperatureForm.zoom;
				float x3 = TemperatureForm.rectXsize * sx;
				float y3 = TemperatureForm.rectYsize * sy;	
				// A 530x480 image gives sx = sy = 5. Rectangle sizes of 20x18 become 100x90, and a
				// mouse point of (53,48) gives a top-left of (265 - 50, 240 - 45) = (215,195)
				// before the zoom offset.
				float dx = (TemperatureForm._mouseX * sx) - (x3 / 2);	
				float dy = (TemperatureForm._mouseY * sy) - (y3 / 2);	
				// This is used as the source rectangle of DrawImage. The zoom s shifts it right by
				// s and up by s, and p widens it by one pixel; (int)p / 2 is 0.
				Rectangle destRect = new Rectangle((int)dx + (int)s - (int)p / 2, (int)dy - (int)s - (int)p / 2, (int)x3 + (int)p, (int)y3 + (int)p);
				Size sizePic = new Size((int)x3 + (int)p, (int)y3 + (int)p);
				Point ptA = new Point(0, 0);
				Point ptB = new Point(62, 0);
				Point ptC = new Point(0, 57);
				// The three points give the top-left, top-right and bottom-left of the target, so
				// the crop is stretched over the whole 62x57 buffer.
				Point[] destPara = {ptA, ptB, ptC};

				System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
				System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();
				cm.Matrix33 = opac;
				ia.SetColorMatrix(cm);
					// The panel's position and size follow the layout: (10,192) at 62x57 with both
					// extras, and (8,140) at 50x46 with radar only.
					if (TemperatureForm.TemperatureLocRadar && TemperatureForm.TemperatureLocClouds) {
						radarPanel.Location = new Point(10,192);
						radarPanel.Width = 62;
						radarPanel.Height = 57;
						g.DrawImage(img, destPara, destRect, GraphicsUnit.Pixel, ia);
					}
					if (TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds) {
						radarPanel.Location = new Point(8,140);
						radarPanel.Width = 50;
						radarPanel.Height = 46;
						Point ptAN = new Point(0, 0);
						Point ptBN = new Point(50, 0);
						Point ptCN = new Point(0, 46);
						Point[] destParaN = {ptAN, ptBN, ptCN};
						g.DrawImage(img, destParaN, destRect, GraphicsUnit.Pixel, ia);
					}
						countR++;
				// The panel takes the bitmap as its background. Clearing the field makes the next
				// draw allocate a new one.
				radarPanel.BackgroundImage = _RbackBuffer;
				paintRadar = false;
				_RbackBuffer = null;
				g.Dispose();
			}

		}
		/// <summary>
		/// Acts only while closeThis is set. It marks the widget closed in TemperatureForm, saves
		/// its position to toolX/toolY for the next opening, then closes the form.
		/// </summary>
		private void CloseThis() {
			if (closeThis == true) {
				TemperatureForm.isOpen = false;
				Point pLastLocation = new Point(this.Location.X,this.Location.Y);
				TemperatureForm.toolX = pLastLocation.X;
				TemperatureForm.toolY = this.Location.Y;
				this.Close();
			}
		}

		/// <summary>
		/// Copies the file's image into a new bitmap and disposes the source, so the file is not
		/// held open once this returns. Any exception, such as a missing file, yields null.
		/// </summary>
		public static Bitmap LoadBitmap(string fileName) 
		{
			try
			{
				Bitmap sourceBitmap = new Bitmap(fileName);
				Bitmap clonedBitmap = new Bitmap(sourceBitmap.Width, sourceBitmap.Height);
				Graphics g = Graphics.FromImage(clonedBitmap);
				g.DrawImage(sourceBitmap, 0, 0); 
				g.Dispose();
				sourceBitmap.Dispose(); 
				return clonedBitmap;
			}
			catch
			{ 
				return null;
			}
		}
		/// <summary>
		/// Reads an image through a FileStream opened with FileMode.Open, which throws if the file
		/// is missing. The stream is closed before returning.
		/// </summary>
		public static Image LoadImageEx(string fileName) 
		{
			FileStream fs = new FileStream(fileName, FileMode.Open);
			Image image = Image.FromStream(fs);
			fs.Flush();
			fs.Close();
			return image;
		}
		/// <summary>
		/// Applies pending requests in a fixed order: repaint, radar refresh, opacity, location,
		/// dock, colour, size, then data. Once closeThis is set, nothing but CloseThis runs.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e) {
			if (!closeThis) {
				if (tempChange) {
					this.Refresh();
					tempChange = false;
					}
					if (paintRadar) {
						radarPanel.Refresh();
					}
					if (opacityChange) {
						// The opacity is taken from the saved string and parsed with the invariant
						// culture, so ".30" and "1.0" work in any locale.
						this.Opacity=(double)float.Parse(TemperatureForm.TemperatureLocOpacity, System.Globalization.CultureInfo.InvariantCulture);
						// opac follows the applied value, so later paints use the same alpha as
						// the window.
						opac=(float)this.Opacity;
						this.Refresh();

						// After the first pass, an opacity change also redraws the radar, because
						// radarPanel_Paint bakes opac into the panel's bitmap.
						if (!init){
							paintRadar = true;
						}
						radarPanel.Refresh();
						// Same bands as in the constructor; "1.0" gives 1.0 > 0.95 and checks
						// 100%.
						if (opac <= 0.34 && opac >= 0.3) {
							menu30p.Checked = true;
							menu40p.Checked = false;
							menu50p.Checked = false;
							menu60p.Checked = false;
							menu70p.Checked = false;
							menu80p.Checked = false;
							menu90p.Checked = false;
							menu100p.Checked = false;

						}
						if (opac <= 0.44 && opac >= 0.35) {
							menu30p.Checked = false;
							menu40p.Checked = true;
							menu50p.Checked = false;
							menu60p.Checked = false;
							menu70p.Checked = false;
							menu80p.Checked = false;
							menu90p.Checked = false;
							menu100p.Checked = false;

						}
						if (opac < 0.54 && opac >= 0.45) {
							menu30p.Checked = false;
							menu40p.Checked = false;
							menu50p.Checked = true;
							menu60p.Checked = false;
							menu70p.Checked = false;
							menu80p.Checked = false;
							menu90p.Checked = false;
							menu100p.Checked = false;
	
						}
						if (opac < 0.64 && opac >= 0.55) {
							menu30p.Checked = false;
							menu40p.Checked = false;
							menu50p.Checked = false;
							menu60p.Checked = true;
							menu70p.Checked = false;
							menu80p.Checked = false;
							menu90p.Checked = false;
							menu100p.Checked = false;

						}

						if (opac < 0.74 && opac >= 0.65) {
							menu30p.Checked = false;
							menu40p.Checked = false;
							menu50p.Checked = false;
							menu60p.Checked = false;
							menu70p.Checked = true;
							menu80p.Checked = false;
							menu90p.Checked = false;
							menu100p.Checked = false;

						}
						if (opac < 0.84 && opac >= 0.75) {
							menu30p.Checked = false;
							menu40p.Checked = false;
							menu50p.Checked = false;
							menu60p.Checked = false;
							menu70p.Checked = false;
							menu80p.Checked = true;
							menu90p.Checked = false;
							menu100p.Checked = false;

						}
						if (opac < 0.94 && opac >= 0.85) {
							menu30p.Checked = false;
							menu40p.Checked = false;
							menu50p.Checked = false;
							menu60p.Checked = false;
							menu70p.Checked = false;
							menu80p.Checked = false;
							menu90p.Checked = true;
							menu100p.Checked = false;

						}
						if (opac > 0.95) {
							menu30p.Checked = false;
							menu40p.Checked = false;
							menu50p.Checked = false;
							menu60p.Checked = false;
							menu70p.Checked = false;
							menu80p.Checked = false;
							menu90p.Checked = false;
							menu100p.Checked = true;

						}
						init = false;
						opacityChange = false;
						}
					// Location and dock requests both rerun FormTool_Load. dockChange is still
					// true during its call, so that call takes the docking branch.
					if (locationChange) {
						FormTool_Load(this, null);
						locationChange=false;
					}
				if (dockChange) {
						FormTool_Load(this, null);
						dockChange=false;
					}
					// Reapplies the skin through the click handlers, which also store the colour
					// name again, then requests radar and cloud repaints.
					if (colorChange) {
						switch (TemperatureForm.TemperatureLocColor) {
							case "Yellow":
								menuRotateRight.Checked=true;
								menuRotateLeft.Checked=false;
								menuRotateRight_Click(this,null);
								paintRadar = true;
								paintClouds = true;
								break;
							case "Gray":
								menuRotateRight.Checked=false;
								menuRotateLeft.Checked=true;
								menuRotateLeft_Click(this,null);
								paintRadar = true;
								paintClouds = true;
								break;
						}
						colorChange = false;
					}
					// The small layout first frees the radar bitmap. Each large case sets the
					// paint flags and shows or hides the panel, and then menuLarge_Click resizes,
					// reskins and sets the flags again from the same settings.
					if (sizeChange) {
						if (TemperatureForm.TemperatureLocSm) {
							DisposeBackBufferR();
							menuSmall_Click(this,null);
							sizeChange = false;
						} else {
							if (TemperatureForm.TemperatureLocRadar && TemperatureForm.TemperatureLocClouds) {
								paintClouds = true;
						paintRadar = true;
								radarPanel.Show();
								radarPanel.Refresh();
								this.Refresh();
								menuLarge_Click(this,null);
							} else {
								if (TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds) {
									paintClouds = false;
							paintRadar = true;
									radarPanel.Show();
									radarPanel.Refresh();
									this.Refresh();
									menuLarge_Click(this,null);
								} else {
									if (!TemperatureForm.TemperatureLocRadar && TemperatureForm.TemperatureLocClouds) {
										paintClouds = true;
								paintRadar = false;
										this.Refresh();
										menuLarge_Click(this,null);
										radarPanel.Hide();
									} else {
										if (!TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds) {
											paintClouds = false;
									paintRadar = false;
											this.Refresh();
											menuLarge_Click(this,null);
											radarPanel.Hide();
										}
									}
								}
							}
								
						}
						sizeChange = false;
					}
					// Resyncs the data checks and repaints; an unknown code does neither.
					if (dataChange) {
						switch (TemperatureForm.TemperatureLocSmData) {
							case "T":
								menuTemp.Checked = true;
								menuDew.Checked = false;
								menuRH.Checked = false;
								menuBa.Checked = false;
								menuWS.Checked = false;
								menuWG.Checked = false;
								menuHI.Checked = false;
								menuWC.Checked = false;
								this.Refresh();
								break;
							case "DP":
								menuTemp.Checked = false;
								menuDew.Checked = true;
								menuRH.Checked = false;
								menuBa.Checked = false;
								menuWS.Checked = false;
								menuWG.Checked = false;
								menuHI.Checked = false;
								menuWC.Checked = false;
								this.Refresh();
								break;
							case "RH":
								menuTemp.Checked = false;
								menuDew.Checked = false;
								menuRH.Checked = true;
								menuBa.Checked = false;
								menuWS.Checked = false;
								menuWG.Checked = false;
								menuHI.Checked = false;
								menuWC.Checked = false;
								this.Refresh();
								break;
							case "BP":
								menuTemp.Checked = false;
								menuDew.Checked = false;
								menuRH.Checked = false;
								menuBa.Checked = true;
								menuWS.Checked = false;
								menuWG.Checked = false;
								menuHI.Checked = false;
								menuWC.Checked = false;
								this.Refresh();
								break;
							case "WS":
								menuTemp.Checked = false;
								menuDew.Checked = false;
								menuRH.Checked = false;
								menuBa.Checked = false;
								menuWS.Checked = true;
								menuWG.Checked = false;
								menuHI.Checked = false;
								menuWC.Checked = false;
								this.Refresh();
								break;
							case "WG":
								menuTemp.Checked = false;
								menuDew.Checked = false;
								menuRH.Checked = false;
								menuBa.Checked = false;
								menuWS.Checked = false;
								menuWG.Checked = true;
								menuHI.Checked = false;
								menuWC.Checked = false;
								this.Refresh();
								break;
							case "HI":
								menuTemp.Checked = false;
								menuDew.Checked = false;
								menuRH.Checked = false;
								menuBa.Checked = false;
								menuWS.Checked = false;
								menuWG.Checked = false;
								menuHI.Checked = true;
								menuWC.Checked = false;
								this.Refresh();
								
								break;
							case "WC":
								menuTemp.Checked = false;
								menuDew.Checked = false;
								menuRH.Checked = false;
								menuBa.Checked = false;
								menuWS.Checked = false;
								menuWG.Checked = false;
								menuHI.Checked = false;
								menuWC.Checked = true;
								this.Refresh();
								break;
						}
					}

					dataChange = false;
			} else {
				CloseThis();
			}
		}

		/// <summary>
		/// Reporting HTCAPTION for every hit test makes any point of the form act like a title bar.
		/// Dragging then moves the window, and mouse input arrives as non-client messages.
		/// </summary>
		[PermissionSet(SecurityAction.Demand, Name="FullTrust")]
		protected override void WndProc(ref System.Windows.Forms.Message m) {
			switch (m.Msg) {
				case WM_NCHITTEST:
					m.Result = (IntPtr)HTCAPTION;
					break;
				// Right-clicks arrive as non-client messages, so the context menu is shown here at
				// (20,40) and the message is not passed on.
				case WM_NCRBUTTONDOWN:
					contextMenu1.Show(this, new Point(20,40));
					break;
				// Double-clicks on the caption are swallowed, so they neither maximize nor restore
				// the window.
				case WM_NCLBUTTONDBLCLK:
					break;
				// Sets the pan cursor while the pointer moves over the form, then lets default
				// handling continue.
				case WM_NCMOUSEMOVE:
					this.Cursor = Cursors.PanWest;
					base.WndProc(ref m);
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}
		/// <summary>
		/// Fires on every move, including moves this handler makes. When docked, X snaps to the
		/// right edge. Y is pinned to the bottom when the bottom edge comes within one form height
		/// of the working area's bottom, set to 0 when Y is less than one height, or otherwise
		/// kept. With a 1280x1000 area, a 60x144 form and Y 750, 750 + 144 = 894 &gt; 856, so the
		/// form moves to (1220,856); the re-entered call computes the same point.
		/// </summary>
		private void FormTool_LocationChanged(object sender, System.EventArgs e) {
			if (TemperatureForm.TemperatureLocDock) {
				Point pLastLocation = new Point(this.Location.X,this.Location.Y);
				Point pLocation = new Point(this.Location.X,this.Location.Y);
				if (pLocation.Y + Size.Height > SystemInformation.WorkingArea.Height - Size.Height) {
					pLastLocation = new Point(SystemInformation.WorkingArea.Width-Size.Width,SystemInformation.WorkingArea.Height-Size.Height);
				}else{
					if (pLocation.Y-Size.Height<0) {
						pLastLocation = new Point(SystemInformation.WorkingArea.Width-Size.Width,SystemInformation.WorkingArea.Height-SystemInformation.WorkingArea.Height);
					}else{
						pLastLocation = new Point(SystemInformation.WorkingArea.Width-Size.Width,this.Location.Y);
					}
				}
				this.Location = pLastLocation;
			}
			// The final position is saved whether or not the form is docked.
			Point pLastLocation2 = new Point(this.Location.X,this.Location.Y);
			TemperatureForm.toolX = pLastLocation2.X;
			TemperatureForm.toolY = this.Location.Y;
		}

		/// <summary>
		/// Applies skin index 0 (Yellow) for the current layout and records the colour. In the
		/// one-extra layout it also sets the paint flags from the settings, and with both extras it
		/// requests both.
		/// </summary>
		private void menuRotateRight_Click(object sender, System.EventArgs e) {
			if (TemperatureForm.TemperatureLocSm) {
				Bitmap bg1 = (Bitmap) imageListSkin.Images[0];
				Color c1 = bg1.GetPixel(1,1);
				System.Drawing.Region s1 = this.GetRegion(bg1, c1);
				BgRegion = s1;
				BgImage = bg1;
				this.Region = BgRegion;
				this.BackgroundImage = BgImage as Image;
			} else {
				if (!TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds) {
					Bitmap bg1 = (Bitmap) imageListSkinLg.Images[0];
					Color c1 = bg1.GetPixel(1,1);
					System.Drawing.Region s1 = this.GetRegion(bg1, c1);
					BgRegion = s1;
					BgImage = bg1;
					this.Region = BgRegion;
					this.BackgroundImage = BgImage as Image;
				} else {
					if (TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds || !TemperatureForm.TemperatureLocRadar && TemperatureForm.TemperatureLocClouds) {
						Bitmap bg1 = (Bitmap) imageListImg1.Images[0];
						Color c1 = bg1.GetPixel(1,1);
						System.Drawing.Region s1 = this.GetRegion(bg1, c1);
						BgRegion = s1;
						BgImage = bg1;
						this.Region = BgRegion;
						this.BackgroundImage = BgImage as Image;
						if (TemperatureForm.TemperatureLocRadar) {
							paintRadar = true;
						} else {
							paintRadar = false;
						}
						if (TemperatureForm.TemperatureLocClouds) {
							paintClouds = true;
						} else {
							paintClouds= false;
						}
					} else {
						Bitmap bg1 = (Bitmap) imageListImg2.Images[0];
						Color c1 = bg1.GetPixel(1,1);
						System.Drawing.Region s1 = this.GetRegion(bg1, c1);
						BgRegion = s1;
						BgImage = bg1;
						this.Region = BgRegion;
						this.BackgroundImage = BgImage as Image;
						addRadar = true;
						paintRadar = true;
						addClouds = true;
						paintClouds= true;
					}
				}
			}
			menuRotateRight.Checked=true;
			menuRotateLeft.Checked=false;
			TemperatureForm.TemperatureLocColor = "Yellow";
		}

		/// <summary>
		/// Same as menuRotateRight_Click, but with skin index 1 and the colour name Gray.
		/// </summary>
		private void menuRotateLeft_Click(object sender, System.EventArgs e) {
			if (TemperatureForm.TemperatureLocSm) {
				Bitmap bg2 = (Bitmap) imageListSkin.Images[1];
				Color c2 = bg2.GetPixel(1,1);
				System.Drawing.Region s2 = this.GetRegion(bg2, c2);
				BgRegion = s2;
				BgImage = bg2;
				this.Region = BgRegion;
				this.BackgroundImage = BgImage as Image;
			} else {
				if (!TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds) {
					Bitmap bg2 = (Bitmap) imageListSkinLg.Images[1];
					Color c2 = bg2.GetPixel(1,1);
					System.Drawing.Region s2 = this.GetRegion(bg2, c2);
					BgRegion = s2;
					BgImage = bg2;
					this.Region = BgRegion;
					this.BackgroundImage = BgImage as Image;
				} else {
					if (TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds || !TemperatureForm.TemperatureLocRadar && TemperatureForm.TemperatureLocClouds) {
						Bitmap bg2 = (Bitmap) imageListImg1.Images[1];
						Color c2 = bg2.GetPixel(1,1);
						System.Drawing.Region s2 = this.GetRegion(bg2, c2);
						BgRegion = s2;
						BgImage = bg2;
						this.Region = BgRegion;
						this.BackgroundImage = BgImage as Image;
						if (TemperatureForm.TemperatureLocRadar) {
							paintRadar = true;
						} else {
							paintRadar = false;
						}
						if (TemperatureForm.TemperatureLocClouds) {
							paintClouds = true;
						} else {
							paintClouds= false;
						}
					} else {
						Bitmap bg2 = (Bitmap) imageListImg2.Images[1];
						Color c2 = bg2.GetPixel(1,1);
						System.Drawing.Region s2 = this.GetRegion(bg2, c2);
						BgRegion = s2;
						BgImage = bg2;
						this.Region = BgRegion;
						this.BackgroundImage = BgImage as Image;
						addRadar = true;
						paintRadar = true;
						addClouds = true;
						paintClouds= true;
					}
				}
			}
			menuRotateRight.Checked=false;
			menuRotateLeft.Checked=true;
			TemperatureForm.TemperatureLocColor = "Gray";
		}

		/// <summary>
		/// Toggles between docked and free, which are kept as opposite flags, and reruns
		/// FormTool_Load at once. dockChange stays set, so the next tick runs FormTool_Load again
		/// before clearing it.
		/// </summary>
		private void menuDock_Click(object sender, System.EventArgs e) {
			if (TemperatureForm.TemperatureLocDock) {
				TemperatureForm.TemperatureLocDock = false;
				TemperatureForm.TemperatureLocFree = true;
				menuDock.Checked = false;
			} else {
				TemperatureForm.TemperatureLocDock = true;
				TemperatureForm.TemperatureLocFree = false;
				menuDock.Checked = true;
			}
			dockChange = true;
			FormTool_Load(this,null);
		}

		/// <summary>
		/// Switches to the 60x48 layout and turns off radar and cloud painting. It then applies the
		/// dock snapping rule from FormTool_LocationChanged with the new height and saves the
		/// position.
		/// </summary>
		private void menuSmall_Click(object sender, System.EventArgs e) {
			menuItem3.Enabled = true;
			menuMainLarge.Enabled = false;
			this.Size = new Size(60,48);
			switch (TemperatureForm.TemperatureLocColor) {
				case "Yellow":
					menuRotateRight.Checked=true;
					Bitmap bg1 = (Bitmap) imageListSkin.Images[0];
					Color c1 = bg1.GetPixel(1,1);
					System.Drawing.Region s1 = this.GetRegion(bg1, c1);
					BgRegion = s1;
					BgImage = bg1;
					this.Region = BgRegion;
					this.BackgroundImage = BgImage as Image;
					break;
				case "Gray":
					menuRotateLeft.Checked=true;
					Bitmap bg2 = (Bitmap) imageListSkin.Images[1];
					Color c2 = bg2.GetPixel(1,1);
					System.Drawing.Region s2 = this.GetRegion(bg2, c2);
					BgRegion = s2;
					BgImage = bg2;
					this.Region = BgRegion;
					this.BackgroundImage = BgImage as Image;
					break;
			}
			TemperatureForm.TemperatureLocSm = true;
			menuSmall.Checked = true;
			menuLarge.Checked = false;
			paintRadar = false;
			paintClouds = false;
			if (TemperatureForm.TemperatureLocDock) {
					Point pLastLocation = new Point(this.Location.X,this.Location.Y);
					Point pLocation = new Point(this.Location.X,this.Location.Y);
					if (pLocation.Y + Size.Height > SystemInformation.WorkingArea.Height - Size.Height) {
						pLastLocation = new Point(SystemInformation.WorkingArea.Width-Size.Width,SystemInformation.WorkingArea.Height-Size.Height);
					}else{
						if (pLocation.Y-Size.Height<0) {
							pLastLocation = new Point(SystemInformation.WorkingArea.Width-Size.Width,SystemInformation.WorkingArea.Height-SystemInformation.WorkingArea.Height);
						}else{
							pLastLocation = new Point(SystemInformation.WorkingArea.Width-Size.Width,this.Location.Y);
						}
					}
					this.Location = pLastLocation;
			}
			Point pLastLocation3 = new Point(this.Location.X,this.Location.Y);
			TemperatureForm.toolX = pLastLocation3.X;
			TemperatureForm.toolY = this.Location.Y;
		}

		/// <summary>
		/// Switches to the large layout. Which of the three sizes and skins is used depends on the
		/// radar and cloud settings, and the paint flags and Large Tab checks follow them.
		/// </summary>
		private void menuLarge_Click(object sender, System.EventArgs e) {
			TemperatureForm.TemperatureLocSm = false;
			if (!TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds) {
				menuItem3.Enabled = false;
				menuMainLarge.Enabled = true;
				this.Size = new Size(60,144);
				switch (TemperatureForm.TemperatureLocColor) {
					case "Yellow":
						menuRotateRight.Checked=true;
						Bitmap bg1 = (Bitmap) imageListSkinLg.Images[0];
						Color c1 = bg1.GetPixel(1,1);
						System.Drawing.Region s1 = this.GetRegion(bg1, c1);
						BgRegion = s1;
						BgImage = bg1;
						this.Region = BgRegion;
						this.BackgroundImage = BgImage as Image;
						break;
					case "Gray":
						menuRotateLeft.Checked=true;
						Bitmap bg2 = (Bitmap) imageListSkinLg.Images[1];
						Color c2 = bg2.GetPixel(1,1);
						System.Drawing.Region s2 = this.GetRegion(bg2, c2);
						BgRegion = s2;
						BgImage = bg2;
						this.Region = BgRegion;
						this.BackgroundImage = BgImage as Image;
						break;
				}
				menuSmall.Checked = false;
				menuLarge.Checked = true;
				paintRadar = false;
				paintClouds = false;
			} else {
				if (TemperatureForm.TemperatureLocRadar && !TemperatureForm.TemperatureLocClouds || !TemperatureForm.TemperatureLocRadar && TemperatureForm.TemperatureLocClouds) {
					menuItem3.Enabled = false;
					menuMainLarge.Enabled = true;
					this.Size = new Size(80,194);
					switch (TemperatureForm.TemperatureLocColor) {
						case "Yellow":
							menuRotateRight.Checked=true;
							Bitmap bg1 = (Bitmap) imageListImg1.Images[0];
							Color c1 = bg1.GetPixel(1,1);
							System.Drawing.Region s1 = this.GetRegion(bg1, c1);
							BgRegion = s1;
							BgImage = bg1;
							this.Region = BgRegion;
							this.BackgroundImage = BgImage as Image;
							break;
						case "Gray":
							menuRotateLeft.Checked=true;
							Bitmap bg2 = (Bitmap) imageListImg1.Images[1];
							Color c2 = bg2.GetPixel(1,1);
							System.Drawing.Region s2 = this.GetRegion(bg2, c2);
							BgRegion = s2;
							BgImage = bg2;
							this.Region = BgRegion;
							this.BackgroundImage = BgImage as Image;
							break;
					}
					menuSmall.Checked = false;
					menuLarge.Checked = true;
					if (TemperatureForm.TemperatureLocRadar) {
						menuRadar.Checked = true;
						paintRadar = true;
					} else {
						menuRadar.Checked = false;
						paintRadar = false;
					}
					if (TemperatureForm.TemperatureLocClouds) {
						menuCloud.Checked = true;
						paintClouds = true;
					} else {
						menuCloud.Checked = false;
						paintClouds = false;
					}
				} else {
					menuItem3.Enabled = false;
					menuMainLarge.Enabled = true;
					this.Size = new Size(80,256);
					switch (TemperatureForm.TemperatureLocColor) {
						case "Yellow":
							menuRotateRight.Checked=true;
							Bitmap bg1 = (Bitmap) imageListImg2.Images[0];
							Color c1 = bg1.GetPixel(1,1);
							System.Drawing.Region s1 = this.GetRegion(bg1, c1);
							BgRegion = s1;
							BgImage = bg1;
							this.Region = BgRegion;
							this.BackgroundImage = BgImage as Image;
							break;
						case "Gray":
							menuRotateLeft.Checked=true;
							Bitmap bg2 = (Bitmap) imageListImg2.Images[1];
							Color c2 = bg2.GetPixel(1,1);
							System.Drawing.Region s2 = this.GetRegion(bg2, c2);
							BgRegion = s2;
							BgImage = bg2;
							this.Region = BgRegion;
							this.BackgroundImage = BgImage as Image;
							break;
					}
					menuSmall.Checked = false;
					menuLarge.Checked = true;
					if (TemperatureForm.TemperatureLocRadar) {
						menuRadar.Checked = true;
						addRadar = true;
						paintRadar = true;
					} else {
						menuRadar.Checked = false;
						paintRadar = false;
					}
					if (TemperatureForm.TemperatureLocClouds) {
						menuCloud.Checked = true;
						addClouds = true;
						paintClouds = true;
					} else {
						menuCloud.Checked = false;
						paintClouds = false;
					}
				}
			}
			TemperatureForm.TemperatureLocSm = false;
			menuSmall.Checked = false;
			menuLarge.Checked = true;
			// Resnaps to the dock using the new size. A form at Y 952, grown to 256 high in a
			// 1000-high area, moves up to Y 744.
			if (TemperatureForm.TemperatureLocDock) {
					Point pLast = new Point(this.Location.X,this.Location.Y);
					Point pLoc = new Point(this.Location.X,this.Location.Y);
					if (pLoc.Y + Size.Height > SystemInformation.WorkingArea.Height - Size.Height) {
						pLast = new Point(SystemInformation.WorkingArea.Width-Size.Width,SystemInformation.WorkingArea.Height-Size.Height);
					}else{
						if (pLoc.Y-Size.Height<0) {
							pLast = new Point(SystemInformation.WorkingArea.Width-Size.Width,SystemInformation.WorkingArea.Height-SystemInformation.WorkingArea.Height);
						}else{
							pLast = new Point(SystemInformation.WorkingArea.Width-Size.Width,this.Location.Y);
						}
					}
					this.Location = pLast;
			}
			Point pLast2 = new Point(this.Location.X,this.Location.Y);
			TemperatureForm.toolX = pLast2.X;
			TemperatureForm.toolY = this.Location.Y;
		}

		/// <summary>
		/// Each data item checks itself, stores its code in TemperatureLocSmData (T, DP, RH, BP,
		/// WS, WG, HI or WC) and repaints. FormTool_Paint switches on the same codes.
		/// </summary>
		private void menuTemp_Click(object sender, System.EventArgs e) {
			menuTemp.Checked = true;
			menuDew.Checked = false;
			menuRH.Checked = false;
			menuBa.Checked = false;
			menuWS.Checked = false;
			menuWG.Checked = false;
			menuHI.Checked = false;
			menuWC.Checked = false;
			TemperatureForm.TemperatureLocSmData = "T";
			this.Refresh();
		}

		private void menuDew_Click(object sender, System.EventArgs e) {
			menuTemp.Checked = false;
			menuDew.Checked = true;
			menuRH.Checked = false;
			menuBa.Checked = false;
			menuWS.Checked = false;
			menuWG.Checked = false;
			menuHI.Checked = false;
			menuWC.Checked = false;
			TemperatureForm.TemperatureLocSmData = "DP";
			this.Refresh();
		}

		private void menuRH_Click(object sender, System.EventArgs e) {
			menuTemp.Checked = false;
			menuDew.Checked = false;
			menuRH.Checked = true;
			menuBa.Checked = false;
			menuWS.Checked = false;
			menuWG.Checked = false;
			menuHI.Checked = false;
			menuWC.Checked = false;
			TemperatureForm.TemperatureLocSmData = "RH";
			this.Refresh();
		}

		private void menuBa_Click(object sender, System.EventArgs e) {
			menuTemp.Checked = false;
			menuDew.Checked = false;
			menuRH.Checked = false;
			menuBa.Checked = true;
			menuWS.Checked = false;
			menuWG.Checked = false;
			menuHI.Checked = false;
			menuWC.Checked = false;
			TemperatureForm.TemperatureLocSmData = "BP";
			this.Refresh();
		}

		private void menuWS_Click(object sender, System.EventArgs e) {
			menuTemp.Checked = false;
			menuDew.Checked = false;
			menuRH.Checked = false;
			menuBa.Checked = false;
			menuWS.Checked = true;
			menuWG.Checked = false;
			menuHI.Checked = false;
			menuWC.Checked = false;
			TemperatureForm.TemperatureLocSmData = "WS";
			this.Refresh();
		}

		private void menuWG_Click(object sender, System.EventArgs e) {
			menuTemp.Checked = false;
			menuDew.Checked = false;
			menuRH.Checked = false;
			menuBa.Checked = false;
			menuWS.Checked = false;
			menuWG.Checked = true;
			menuHI.Checked = false;
			menuWC.Checked = false;
			TemperatureForm.TemperatureLocSmData = "WG";
			this.Refresh();
		}

		private void menuHI_Click(object sender, System.EventArgs e) {
			menuTemp.Checked = false;
			menuDew.Checked = false;
			menuRH.Checked = false;
			menuBa.Checked = false;
			menuWS.Checked = false;
			menuWG.Checked = false;
			menuHI.Checked = true;
			menuWC.Checked = false;
			TemperatureForm.TemperatureLocSmData = "HI";
			this.Refresh();
		}

		private void menuWC_Click(object sender, System.EventArgs e) {
			menuTemp.Checked = false;
			menuDew.Checked = false;
			menuRH.Checked = false;
			menuBa.Checked = false;
			menuWS.Checked = false;
			menuWG.Checked = false;
			menuHI.Checked = false;
			menuWC.Checked = true;
			TemperatureForm.TemperatureLocSmData = "WC";
			this.Refresh();
		}

		/// <summary>
		/// Toggles radar based on the menu check. Turning it off hides the panel and frees its
		/// bitmap before the layout shrinks. Turning it on sets the setting and paintRadar before
		/// menuLarge_Click, so the larger skin is chosen, then shows the panel and refreshes it so
		/// it draws.
		/// </summary>
		private void menuRadar_Click(object sender, System.EventArgs e) {
			if (menuRadar.Checked == true) {
				TemperatureForm.TemperatureLocRadar = false;
				radarPanel.Hide();
				DisposeBackBufferR();
				radarPanel.BackgroundImage=null;
				paintRadar = false;
				menuRadar.Checked = false;
				menuLarge_Click(this,null);
			} else {
				TemperatureForm.TemperatureLocRadar = true;
			paintRadar = true;
				menuRadar.Checked = true;
				menuLarge_Click(this,null);
				radarPanel.Show();
				radarPanel.Refresh();
			}
		}

		/// <summary>
		/// Toggles clouds in the same way. FormTool_Paint draws the icon once paintClouds is set
		/// and the layout has grown.
		/// </summary>
		private void menuCloud_Click(object sender, System.EventArgs e) {
			if (menuCloud.Checked == true) {
				TemperatureForm.TemperatureLocClouds = false;
				paintClouds = false;
				menuCloud.Checked = false;
				menuLarge_Click(this,null);

			} else {
				TemperatureForm.TemperatureLocClouds = true;
				menuCloud.Checked = true;
				FormTool.paintClouds = true;
				
				menuLarge_Click(this,null);
			}
		}
		/// <summary>
		/// The opacity items only store the new value as text and set opacityChange. The next tick
		/// parses and applies it within about 50 ms.
		/// </summary>
		private void menu30p_Click(object sender, System.EventArgs e) {
			menu30p.Checked = true;
			menu40p.Checked = false;
			menu50p.Checked = false;
			menu60p.Checked = false;
			menu70p.Checked = false;
			menu80p.Checked = false;
			menu90p.Checked = false;
			menu100p.Checked = false;
			TemperatureForm.TemperatureLocOpacity = ".30";
			opacityChange = true;
		}

		private void menu40p_Click(object sender, System.EventArgs e) {
			menu30p.Checked = false;
			menu40p.Checked = true;
			menu50p.Checked = false;
			menu60p.Checked = false;
			menu70p.Checked = false;
			menu80p.Checked = false;
			menu90p.Checked = false;
			menu100p.Checked = false;
			TemperatureForm.TemperatureLocOpacity = ".40";
			opacityChange = true;
		}

		private void menu50p_Click(object sender, System.EventArgs e) {
			menu30p.Checked = false;
			menu40p.Checked = false;
			menu50p.Checked = true;
			menu60p.Checked = false;
			menu70p.Checked = false;
			menu80p.Checked = false;
			menu90p.Checked = false;
			menu100p.Checked = false;
			TemperatureForm.TemperatureLocOpacity = ".50";
			opacityChange = true;
		}
		private void menu60p_Click(object sender, System.EventArgs e) {
			menu30p.Checked = false;
			menu40p.Checked = false;
			menu50p.Checked = false;
			menu60p.Checked = true;
			menu70p.Checked = false;
			menu80p.Checked = false;
			menu90p.Checked = false;
			menu100p.Checked = false;
			TemperatureForm.TemperatureLocOpacity = ".60";
			opacityChange = true;
		}

		private void menu70p_Click(object sender, System.EventArgs e) {
			menu30p.Checked = false;
			menu40p.Checked = false;
			menu50p.Checked = false;
			menu60p.Checked = false;
			menu70p.Checked = true;
			menu80p.Checked = false;
			menu90p.Checked = false;
			menu100p.Checked = false;
			TemperatureForm.TemperatureLocOpacity = ".70";
			opacityChange = true;
		}

		private void menu80p_Click(object sender, System.EventArgs e) {
			menu30p.Checked = false;
			menu40p.Checked = false;
			menu50p.Checked = false;
			menu60p.Checked = false;
			menu70p.Checked = false;
			menu80p.Checked = true;
			menu90p.Checked = false;
			menu100p.Checked = false;
			TemperatureForm.TemperatureLocOpacity = ".80";
			opacityChange = true;
		}

		private void menu90p_Click(object sender, System.EventArgs e) {
			menu30p.Checked = false;
			menu40p.Checked = false;
			menu50p.Checked = false;
			menu60p.Checked = false;
			menu70p.Checked = false;
			menu80p.Checked = false;
			menu90p.Checked = true;
			menu100p.Checked = false;
			TemperatureForm.TemperatureLocOpacity = ".90";
			opacityChange = true;
		}

		private void menu100p_Click(object sender, System.EventArgs e) {
			menu30p.Checked = false;
			menu40p.Checked = false;
			menu50p.Checked = false;
			menu60p.Checked = false;
			menu70p.Checked = false;
			menu80p.Checked = false;
			menu90p.Checked = false;
			menu100p.Checked = true;
			TemperatureForm.TemperatureLocOpacity = "1.0";
			opacityChange = true;
		}

		/// <summary>
		/// Opens the Display_OptionsT.htm topic of the help file at TemperatureForm.helpPath.
		/// </summary>
		private void menuHelp_Click(object sender, System.EventArgs e) {
			Help.ShowHelp(this,TemperatureForm.helpPath,HelpNavigator.Topic,"Display_OptionsT.htm");
		}
		
		#region DisposeBackBufferR
		/// <summary>
		/// Frees the radar bitmap if one is held, then clears the panel's background and
		/// invalidates it so it repaints empty.
		/// </summary>
		private void DisposeBackBufferR() {
			if (_RbackBuffer != null) {
				_RbackBuffer.Dispose();
				_RbackBuffer = null;
			}
			radarPanel.BackgroundImage = null;
			radarPanel.Invalidate();

		}
		#endregion
	}
}

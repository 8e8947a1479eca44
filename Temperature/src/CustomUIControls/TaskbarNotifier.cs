/*
 * Implements a borderless, always-on-top pop-up that slides up from the bottom of the screen's
 * work area, stays for a while, then slides back down. It paints a bitmap background with text,
 * icons, a close button, a weather table and a zoom frame. Show stores the texts, measures the
 * hover hit areas, and splits the show and hide durations into timer intervals and pixel steps. A
 * single timer then drives OnTimer through the appearing, visible and disappearing states until
 * Hide. Mouse handlers keep hover flags that pick fonts and colors when painting and route clicks
 * to the CloseClick, TitleClick and ContentClick events. Painting builds each frame in an
 * off-screen bitmap from static readings on TemperatureForm, and a background and the layout
 * rectangles must be set before Show.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Temperature;
using System.Runtime.InteropServices;

namespace CustomUIControls
{
    public class TaskbarNotifier: System.Windows.Forms.Form
    {
		/// <summary>
		/// The state moves hidden, appearing, visible, disappearing and back to hidden; Show,
		/// OnTimer and Hide make every transition, and the state decides what the next timer tick
		/// does.
		/// </summary>
		public enum TaskbarStates
		{
			hidden,
			appearing,
			visible,
			disappearing
		}

		/// <summary>
		/// The image the whole pop-up is sized to. Show, OnTimer and painting all read its width
		/// and height, so it must be set before Show.
		/// </summary>
		protected System.Drawing.Bitmap BackgroundBitmap;
		protected System.Drawing.Bitmap CloseBitmap;

		/// <summary>
		/// Hover and click hit areas, rebuilt from the public layout rectangles by
		/// CalculateMouseRectangles each time Show runs.
		/// </summary>
		protected System.Drawing.Rectangle RealTitleRectangle;
		protected System.Drawing.Rectangle RealContentRectangle;
		protected System.Drawing.Rectangle RealHeadRectangle;
		/// <summary>
		/// The work area is refreshed on each Show. Its Bottom is where the pop-up starts growing
		/// and where hiding ends.
		/// </summary>
		protected System.Drawing.Rectangle WorkAreaRectangle;

		/// <summary>
		/// Up to three forecast icons, each drawn unscaled at its own location. Painting draws them
		/// only in forecast mode, depending on TemperatureForm.countIcons.
		/// </summary>
		protected System.Drawing.Bitmap IconBitmap;
		protected System.Drawing.Bitmap IconBitmapB;
		protected System.Drawing.Bitmap IconBitmapC;
		protected System.Drawing.Point IconBitmapLocation;
		protected System.Drawing.Size IconBitmapSize;
		protected System.Drawing.Point IconBitmapLocationB;
		protected System.Drawing.Size IconBitmapSizeB;
		protected System.Drawing.Point IconBitmapLocationC;
		protected System.Drawing.Size IconBitmapSizeC;

		/// <summary>
		/// The current phase of the slide animation; only Show, OnTimer and Hide change it.
		/// </summary>
		protected TaskbarNotifier.TaskbarStates taskbarState;

		protected string titleText;
		protected string contentText;
		protected string headText;

		protected System.Drawing.Point CloseBitmapLocation;
		protected System.Drawing.Size CloseBitmapSize;

		/// <summary>
		/// The one timer for all animation. Its Interval switches between the show step, the stay
		/// time and the hide step as the state changes.
		/// </summary>
		protected System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		protected System.Drawing.Color normalTitleColor = System.Drawing.Color.FromArgb(178,34,34);
		protected System.Drawing.Color hoverTitleColor = System.Drawing.Color.FromArgb(255,0,0);
		public System.Drawing.Color normalHeadColor = System.Drawing.Color.FromArgb(227, 112, 17);
		protected System.Drawing.Color hoverHeadColor = System.Drawing.Color.FromArgb(0, 0, 102);
		protected System.Drawing.Color normalContentColor = System.Drawing.Color.FromArgb(0,0,0);
		protected System.Drawing.Color hoverContentColor = System.Drawing.Color.FromArgb(0,0,102);

		/// <summary>
		/// Sizes are in pixel units, so the text keeps the same pixel height on every display.
		/// </summary>
		protected System.Drawing.Font normalTitleFont = new System.Drawing.Font("Arial",16,FontStyle.Bold,GraphicsUnit.Pixel);
		protected System.Drawing.Font hoverTitleFont = new System.Drawing.Font("Arial",14, FontStyle.Bold,GraphicsUnit.Pixel);
		protected System.Drawing.Font normalContentFont = new System.Drawing.Font("Microsoft Sans Serif",12, FontStyle.Regular, GraphicsUnit.Pixel);
		protected System.Drawing.Font hoverContentFont = new System.Drawing.Font("Arial",12,FontStyle.Regular,GraphicsUnit.Pixel);
		protected System.Drawing.Font normalHeadFont = new System.Drawing.Font("Arial",18, (FontStyle.Bold|FontStyle.Underline),GraphicsUnit.Pixel);
		protected System.Drawing.Font hoverHeadFont = new System.Drawing.Font("Arial",12,FontStyle.Regular, GraphicsUnit.Pixel);

		/// <summary>
		/// grid draws the conditions table and gridEX the alternative table. foreCast enables the
		/// icons, nws a rule under a wrapping head, and radLocal keeps the zoom frame when the
		/// background is replaced.
		/// </summary>
		public bool grid = false;
		public bool gridEX = false;
		public bool foreCast = false;
		public bool nws = false;
		public bool radUS = false;
		public bool radLocal = false;

		/// <summary>
		/// nShowEvents and nHideEvents are timer intervals in milliseconds per step, and
		/// nVisibleEvents is the stay time. The increments are pixels added or removed per step;
		/// Show sets all of them.
		/// </summary>
		protected int nShowEvents;
		protected int nHideEvents;
		protected int nVisibleEvents;
		protected int nIncrementShow;
		protected int nIncrementHide;

		protected bool bKeepVisibleOnMouseOver = true;
		public bool ContentClickable = true;
		public bool CloseClickable = true;

		/// <summary>
		/// Hover flags set by the mouse handlers. At most one of close, content and title is true
		/// at a time, and leaving the form clears all of them.
		/// </summary>
		protected bool bIsMouseOverPopup = false;
		protected bool bIsMouseOverClose = false;
		protected bool bIsMouseOverContent = false;
		protected bool bIsMouseOverTitle = false;
		protected bool bIsMouseDown = false;

		protected bool bReShowOnMouseOver = false;

		public bool EnableSelectionRectangle = true;

		/// <summary>
		/// The layout rectangles where the title, head and content text are drawn. Set them before
		/// Show so the hit areas are measured against them.
		/// </summary>
		public System.Drawing.Rectangle TitleRectangle;
		public System.Drawing.Rectangle HeadRectangle;
		public System.Drawing.Rectangle ContentRectangle;
		public bool TitleClickable = false;

		/// <summary>
		/// Backing delegates for the explicit events below; OnMouseUp invokes them.
		/// </summary>
		private System.EventHandler closeClickHandler;
		private System.EventHandler titleClickHandler;
		private System.EventHandler contentClickHandler;
		/// <summary>
		/// Controls whether DrawLRRect draws the zoom frame. SetBackgroundBitmapEx sets it; the
		/// other background setters clear it unless radLocal is on.
		/// </summary>
		private bool LRRect;

		/// <summary>
		/// Showing the form while minimized and hiding it at once creates its window handle without
		/// leaving it on screen. That way Handle and CreateGraphics work before the first Show
		/// call. ShowInTaskbar is set before that Show, as setting it on a created window maps the
		/// window again under Mono.
		/// </summary>
		public TaskbarNotifier() : base()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.WindowState = FormWindowState.Minimized;
			this.ShowInTaskbar = false;
			this.Show();
			base.Hide();
			this.WindowState = FormWindowState.Normal;
			this.TopMost = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ControlBox = false;

			// The timer runs from construction on, but OnTimer takes no action while the state is
			// hidden.
			timer.Enabled = true;
			timer.Tick += new EventHandler(OnTimer);
		}

		/// <summary>
		/// Native ShowWindow lets Show make the window visible with a direct platform call instead
		/// of Form.Show.
		/// </summary>
		[DllImport("user32.dll")]
			 static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		public TaskbarStates TaskbarState
		{
			get
			{
				return this.taskbarState;
			}
		}

		/// <summary>
		/// Setters for the text, colors and fonts repaint at once. They do not re-measure the hover
		/// areas, which keep the sizes from the last Show.
		/// </summary>
		public string TitleText
		{
			get
			{
				return this.titleText;
			}
			set
			{
				this.titleText = value;
				this.Refresh();
			}
		}

		public string ContentText
		{
			get
			{
                return this.contentText;
			}
			set
			{
                this.contentText = value;
				this.Refresh();
			}
		}

		public System.Drawing.Color NormalTitleColor
		{
			get
			{
				return this.normalTitleColor;
			}
			set
			{
				this.normalTitleColor = value;
				this.Refresh();
			}
		}

		public System.Drawing.Color HoverTitleColor
		{
			get
			{
				return this.hoverTitleColor;
			}
			set
			{
				this.hoverTitleColor = value;
				this.Refresh();
			}
		}

		public System.Drawing.Color NormalContentColor
		{
			get
			{
				return this.normalContentColor;
			}
			set
			{
				this.normalContentColor = value;
				this.Refresh();
			}
		}

		public System.Drawing.Color HoverContentColor
		{
			get
			{
				return this.hoverContentColor;
			}
			set
			{
				this.hoverContentColor = value;
				this.Refresh();
			}
		}

		public System.Drawing.Color NormalHeadColor
		{
			get
			{
				return this.normalHeadColor;
			}
			set
			{
                this.normalHeadColor = value;
				this.Refresh();
			}
		}

		public System.Drawing.Color HoverHeadColor
		{
			get
			{
				return this.hoverHeadColor;
			}
			set
			{
                this.hoverHeadColor = value;
				this.Refresh();
			}
		}

		public System.Drawing.Font NormalTitleFont
		{
			get
			{
				return this.normalTitleFont;
			}
			set
			{
				this.normalTitleFont = value;
				this.Refresh();
			}
		}

		public System.Drawing.Font HoverTitleFont
		{
			get
			{
				return this.hoverTitleFont;
			}
			set
			{
				this.hoverTitleFont = value;
				this.Refresh();
			}
		}

		public System.Drawing.Font NormalHeadFont
		{
			get
			{
				return this.normalHeadFont;
			}
			set
			{
                this.normalHeadFont = value;
				this.Refresh();
			}
		}

		public System.Drawing.Font HoverHeadFont
		{
			get
			{
				return this.hoverHeadFont;
			}
			set
			{
                this.hoverHeadFont = value;
				this.Refresh();
			}
		}

		
		public System.Drawing.Font NormalContentFont
		{
			get
			{
				return this.normalContentFont;
			}
			set
			{
				this.normalContentFont = value;
				this.Refresh();
			}
		}

		public System.Drawing.Font HoverContentFont
		{
			get
			{
				return this.hoverContentFont;
			}
			set
			{
				this.hoverContentFont = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Only OnTimer reads this, in the visible state, so changing it needs no repaint. When
		/// true, the pop-up waits while the mouse is over it.
		/// </summary>
		public bool KeepVisibleOnMousOver
		{
			get
			{
				return bKeepVisibleOnMouseOver;
			}
			set
			{
				this.bKeepVisibleOnMouseOver = value;
			}
		}

		/// <summary>
		/// OnTimer reads this while disappearing: when true and the mouse is over the pop-up,
		/// hiding turns back into appearing.
		/// </summary>
		public bool ReShowOnMouseOver
		{
			get
			{
				return bReShowOnMouseOver;
			}
			set
			{
				this.bReShowOnMouseOver = value;
			}
		}

		/// <summary>
		/// Works from any state; all times are in milliseconds. From hidden it starts the slide up,
		/// and while appearing it only repaints with the new text. While visible it restarts the
		/// stay time; while disappearing it jumps back to full height and restarts the stay time.
		/// </summary>
		public void Show(string strTitle, string strHead, string strContent, int nTimeToShow, int nTimeToStay, int nTimeToHide)
		{
            // Passing the previous rectangle picks the working area of the screen that holds it.
            // On the first call that rectangle is empty and sits at the origin.
            this.WorkAreaRectangle = System.Windows.Forms.Screen.GetWorkingArea(this.WorkAreaRectangle);

			titleText = strTitle;
            contentText = strContent;
            headText = strHead;

			nVisibleEvents = nTimeToStay;

			// Must come after the texts are stored, since it measures them.
			CalculateMouseRectangles();

			// The show time is split into at most one step per pixel of height and at most one
			// step per 10 ms. For example, nTimeToShow 500 with height 200 gives counter 50, a 10
			// ms interval and 4 pixels per step. Times of 10 or less show the full height in a
			// single 10 ms step.
			if(nTimeToShow > 10)
			{
				int counter = BackgroundBitmap.Height;
				if(nTimeToShow/10 < counter)
				{
					counter = nTimeToShow/10;
				}
				nShowEvents = nTimeToShow/counter;
				nIncrementShow = BackgroundBitmap.Height/counter;
			}
			else
			{
				nShowEvents = 10;
				nIncrementShow = BackgroundBitmap.Height;
			}

			// Hiding is split the same way. For example, nTimeToHide 3000 with height 200 keeps
			// counter at 200 because 300 exceeds the height, giving a 15 ms interval and 1 pixel
			// per step.
			if(nTimeToHide > 10)
			{
				int counter = BackgroundBitmap.Height;
				if(nTimeToHide/10 < counter)
				{
					counter = nTimeToHide/10;
				}
				nHideEvents = nTimeToHide/counter;
				nIncrementHide = BackgroundBitmap.Height/counter;
			}
			else
			{
				nHideEvents = 10;
				nIncrementHide = BackgroundBitmap.Height;
			}

			switch(taskbarState)
			{
				case TaskbarStates.hidden:
					taskbarState = TaskbarStates.appearing;
					// Starts as a 10-pixel-high strip at the work area's bottom edge; OnTimer then
					// raises Top and grows Height step by step.
					SetBounds(WorkAreaRectangle.Right - BackgroundBitmap.Width-10, WorkAreaRectangle.Bottom-1, BackgroundBitmap.Width, 10);
					timer.Interval = nShowEvents;
					timer.Start();
					// Makes the window visible at the bounds just set, without going through the
					// Form.Show path.
					ShowWindow(this.Handle, 4);
					break;
				case TaskbarStates.appearing:
					this.Refresh();
					break;
				case TaskbarStates.visible:
					timer.Stop();
					timer.Interval = nVisibleEvents;
					timer.Start();
					this.Refresh();
					break;
				case TaskbarStates.disappearing:
					timer.Stop();
					taskbarState = TaskbarStates.visible;
					// Jumps straight to the fully shown position instead of sliding back up.
					SetBounds(WorkAreaRectangle.Right - BackgroundBitmap.Width-17, WorkAreaRectangle.Bottom - BackgroundBitmap.Height-1, BackgroundBitmap.Width, BackgroundBitmap.Height);
					timer.Interval = nVisibleEvents;
					timer.Start();
					this.Refresh();
					break;
			}
		}

		/// <summary>
		/// Shares its name with Form.Hide, so this version, which also stops the timer and resets
		/// the state, runs only when called through a TaskbarNotifier reference. A call while
		/// already hidden does nothing.
		/// </summary>
		public void Hide()
		{
			if (taskbarState != TaskbarStates.hidden)
			{
				timer.Stop();
				taskbarState = TaskbarStates.hidden;
				base.Hide();
			}
		}

		/// <summary>
		/// Loads the background from a file, resizes the form to it and clips the window to its
		/// non-transparent pixels. A load failure is logged, and the previous background and size
		/// stay in place.
		/// </summary>
		public void SetBackgroundBitmap(string strFilename, System.Drawing.Color transparencyColor)
		{
			if (!radLocal)
			{
				LRRect = false;
			}
			try
			{
				BackgroundBitmap = new Bitmap(strFilename);
				Width = this.BackgroundBitmap.Width;
				Height = this.BackgroundBitmap.Height;

				// Region for the transparency color
				this.Region = BitmapToRegion(BackgroundBitmap, transparencyColor);
			} 
			catch (Exception ex)
			{
			    LogFile.MetLogStream.MetLog(ex.ToString());
			}
		}

		/// <summary>
		/// Same as the file overload, except that exceptions from copying the image or building the
		/// region reach the caller.
		/// </summary>
		public void SetBackgroundBitmap(System.Drawing.Image image, System.Drawing.Color transparencyColor)
		{
			if (!radLocal)
			{
				LRRect = false;
			}
			BackgroundBitmap = new Bitmap(image);
			this.Width = this.BackgroundBitmap.Width;
			this.Height = this.BackgroundBitmap.Height;

			// Region for the transparency color
			this.Region = BitmapToRegion(BackgroundBitmap, transparencyColor);
		}
		
		/// <summary>
		/// The pen width of the zoom frame, chosen by SetBackgroundBitmapEx.
		/// </summary>
		int rectPen = 2;
		/// <summary>
		/// Scales the image by a percentage string: scale "150" on a 400×300 image gives factor 1.5
		/// and a 600×450 background. The region is the whole rectangle, so no color is cut out. A
		/// factor below 1 gets a 1-pixel frame pen, others 2. The string is parsed with the current
		/// culture, and non-numeric text throws.
		/// </summary>
		public void SetBackgroundBitmapEx(System.Drawing.Image image, System.Drawing.Color transparencyColor, string scale, bool LR)
		{
			LRRect = LR;
            float sizeChange = (float.Parse(scale) / 100.0F);
			int scalex = (int)(sizeChange * image.Width);
			int scaley = (int)(sizeChange * image.Height);
			Size newSize = new Size(scalex, scaley);
			BackgroundBitmap = new Bitmap(image, newSize);
			this.Width = this.BackgroundBitmap.Width;
			this.Height = this.BackgroundBitmap.Height;

			Rectangle r = new Rectangle(0, 0, this.Width, this.Height);
			Region rgn = new Region(r);
			this.Region = rgn;
			if (sizeChange < 1.0)
			{
				rectPen = 1;
			}
			else
			{
				rectPen = 2;
			}
		}

		/// <summary>
		/// The position is relative to the form's top-left corner. OnMouseMove also uses it, with
		/// the image size, as the close button's hit area.
		/// </summary>
		public void SetCloseBitmap(string strFilename, System.Drawing.Color transparencyColor, System.Drawing.Point position)
		{
			CloseBitmap = new Bitmap(strFilename);
			CloseBitmap.MakeTransparent(transparencyColor);
			CloseBitmapSize = new Size(CloseBitmap.Width,CloseBitmap.Height);
			CloseBitmapLocation = position;
		}

		public void SetCloseBitmap(System.Drawing.Image image, System.Drawing.Color transparencyColor, System.Drawing.Point position)
		{
			CloseBitmap = new Bitmap(image);
			CloseBitmap.MakeTransparent(transparencyColor);
			CloseBitmapSize = new Size(CloseBitmap.Width,CloseBitmap.Height);
			CloseBitmapLocation = position;
		}

		/// <summary>
		/// The icon setters copy the image, make the given color transparent and keep the native
		/// size, because the draw methods below copy pixels one to one.
		/// </summary>
		public void SetIconBitmap(System.Drawing.Image image, System.Drawing.Color transparencyColor, System.Drawing.Point position)
		{
			IconBitmap = new Bitmap(image);
			IconBitmap.MakeTransparent(transparencyColor);
			IconBitmapSize = new Size(IconBitmap.Width,IconBitmap.Height);
			IconBitmapLocation = position;
		}

		public void SetIconBitmapB(System.Drawing.Image image, System.Drawing.Color transparencyColor, System.Drawing.Point position)
		{
			IconBitmapB = new Bitmap(image);
			IconBitmapB.MakeTransparent(transparencyColor);
			IconBitmapSizeB = new Size(IconBitmapB.Width, IconBitmapB.Height);
			IconBitmapLocationB = position;
		}

		public void SetIconBitmapC(System.Drawing.Image image, System.Drawing.Color transparencyColor, System.Drawing.Point position)
		{
			IconBitmapC = new Bitmap(image);
			IconBitmapC.MakeTransparent(transparencyColor);
			IconBitmapSizeC = new Size(IconBitmapC.Width, IconBitmapC.Height);
			IconBitmapLocationC = position;
		}
		
		/// <summary>
		/// Explicit accessors keep subscribers in the private delegate fields, so OnMouseUp can
		/// test them for null and invoke them.
		/// </summary>
		public event EventHandler CloseClick
		{
			add
			{
				closeClickHandler = (System.EventHandler) Delegate.Combine(closeClickHandler, value);
			}
			remove
			{
				closeClickHandler = (System.EventHandler) Delegate.Remove(closeClickHandler, value);
			}
		}

		public event EventHandler TitleClick
		{
			add
			{
                titleClickHandler = (System.EventHandler)Delegate.Combine(titleClickHandler, value);
			}
			remove
			{
                titleClickHandler = (System.EventHandler)Delegate.Remove(titleClickHandler, value);
			}
		}

		public event EventHandler ContentClick
		{
			add
			{
                contentClickHandler = (System.EventHandler)Delegate.Combine(contentClickHandler, value);
			}
			remove
			{
				contentClickHandler = (System.EventHandler)Delegate.Remove(contentClickHandler, value);
			}
		}

		/// <summary>
		/// Source and destination rectangles have the same size, so the image is copied unscaled at
		/// CloseBitmapLocation. Nothing is drawn until a close image is set.
		/// </summary>
		protected void DrawCloseButton(Graphics grfx)
		{
			if (CloseBitmap != null)
			{
				Rectangle r = new Rectangle(this.CloseBitmapLocation, this.CloseBitmapSize);
				Rectangle r1 = new Rectangle(new Point(0,0), this.CloseBitmapSize);

				grfx.DrawImage(CloseBitmap, r, r1, GraphicsUnit.Pixel);
			}
		}

		/// <summary>
		/// The three icon drawers follow the same pattern, each skipped until its setter has run.
		/// </summary>
		protected void DrawIcon(Graphics grfx)
		{
			if (IconBitmap != null)
			{
				Rectangle r = new Rectangle(this.IconBitmapLocation, this.IconBitmapSize);
				Rectangle r1 = new Rectangle(new Point(0,0), this.IconBitmapSize);

				grfx.DrawImage(IconBitmap, r, r1, GraphicsUnit.Pixel);
			}
		}

		protected void DrawIconB(Graphics grfx)
		{
			if (IconBitmapB != null)
			{
				Rectangle r = new Rectangle(this.IconBitmapLocationB, this.IconBitmapSizeB);
				Rectangle r1 = new Rectangle(new Point(0,0), this.IconBitmapSizeB);

				grfx.DrawImage(IconBitmapB, r, r1, GraphicsUnit.Pixel);
			}
		}

		protected void DrawIconC(Graphics grfx)
		{
			if (IconBitmapC != null)
			{
				Rectangle r = new Rectangle(this.IconBitmapLocationC, this.IconBitmapSizeC);
				Rectangle r1 = new Rectangle(new Point(0, 0), this.IconBitmapSizeC);

				grfx.DrawImage(IconBitmapC, r, r1, GraphicsUnit.Pixel);
			}
		}

		/// <summary>
		/// Draws the title, head and content text with the fonts and colors held in the fields.
		/// Hovering over the title switches both the title and the head to their hover styles; the
		/// content always uses its normal style.
		/// </summary>
		protected void DrawText(Graphics grfx, System.Drawing.Font normalContentFont, System.Drawing.Font normalTitleFont)
		{
			grfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// The title is one line, trimmed with an ellipsis. It is drawn both before and after
			// the head text, so where their rectangles overlap the title ends up on top.
			if( (titleText != null)&&(titleText.Length != 0) )
			{
				StringFormat strFormat = new StringFormat();
				strFormat.Alignment = StringAlignment.Near;
				strFormat.LineAlignment = StringAlignment.Center;
				strFormat.FormatFlags = StringFormatFlags.NoWrap;
				strFormat.Trimming = StringTrimming.EllipsisCharacter;

				if (bIsMouseOverTitle)
				{
					grfx.DrawString(titleText, this.hoverTitleFont, new SolidBrush(this.hoverTitleColor), TitleRectangle, strFormat);
				}
				else
				{
					grfx.DrawString(titleText, this.normalTitleFont, new SolidBrush(this.normalTitleColor), TitleRectangle, strFormat);
				}
			}
			if( (headText != null)&&(headText.Length != 0) )
			{
				StringFormat strFormat1 = new StringFormat();
				// In nws mode the head wraps at words from the top of HeadRectangle, and a 3-pixel
				// gray rule runs from (20,60) to (340,60). Otherwise the head is one trimmed,
				// vertically centered line.
				if (nws)
				{
					strFormat1.Alignment = StringAlignment.Near;
					strFormat1.LineAlignment = StringAlignment.Near;
					strFormat1.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
					strFormat1.Trimming = StringTrimming.Word;
					System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Brushes.Gray, 3);
					grfx.DrawLine(p, 20, 60, 340, 60);
					p.Dispose();
				}
				else
				{
					strFormat1.Alignment = StringAlignment.Near;
					strFormat1.LineAlignment = StringAlignment.Center;
					strFormat1.FormatFlags = StringFormatFlags.NoWrap;
					strFormat1.Trimming = StringTrimming.EllipsisCharacter;
				}
				if (bIsMouseOverTitle)
				{
					grfx.DrawString(headText, this.hoverHeadFont, new SolidBrush(this.hoverHeadColor), HeadRectangle, strFormat1);
				}
				else
				{
					grfx.DrawString(headText, this.normalHeadFont, new SolidBrush(this.normalHeadColor), HeadRectangle, strFormat1);
				}
			}
			if( (titleText != null)&&(titleText.Length != 0) )
			{
				StringFormat strFormat = new StringFormat();
				strFormat.Alignment = StringAlignment.Near;
				strFormat.LineAlignment = StringAlignment.Center;
				strFormat.FormatFlags = StringFormatFlags.NoWrap;
				strFormat.Trimming = StringTrimming.EllipsisCharacter;

				if (bIsMouseOverTitle)
				{
					grfx.DrawString(titleText, this.hoverTitleFont, new SolidBrush(this.hoverTitleColor), TitleRectangle, strFormat);
				}
				else
				{
					grfx.DrawString(titleText, this.normalTitleFont, new SolidBrush(this.normalTitleColor), TitleRectangle, strFormat);
				}
			}

			// Content wraps at words from the top-left of ContentRectangle; null or empty text
			// draws nothing.
			if( (contentText != null)&&(contentText.Length != 0) )
			{
				StringFormat strFormat = new StringFormat();
				strFormat.Alignment = StringAlignment.Near;
				strFormat.LineAlignment = StringAlignment.Near;
				strFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
				strFormat.Trimming = StringTrimming.Word;

				grfx.DrawString(contentText, this.normalContentFont, new SolidBrush(this.normalContentColor), ContentRectangle, strFormat);
			}
		}

		/// <summary>
		/// Scales TemperatureForm's mouse position and frame size by the background width over 106
		/// and the height over 96. Example: a 424×384 background gives factors 4 and 4, and
		/// rectXsize 20 with rectYsize 10 give an 80×40 frame. Mouse (50,40) centers it at
		/// (200,160), so its corner is (160,140). That corner then moves right and up by zoom, and
		/// up-left by the pen width.
		/// </summary>
		public void DrawLRRect(Graphics grfx, bool LR)
		{
			if (LR)
			{
				float offset = TemperatureForm.zoom;
				float wc = BackgroundBitmap.Width / 106.0F;
				float hc = BackgroundBitmap.Height / 96.0F;
				float xlen = TemperatureForm.rectXsize * wc;
				float ylen = TemperatureForm.rectYsize * hc;
				float x = (TemperatureForm._mouseX * wc) - (xlen / 2);
				float y = (TemperatureForm._mouseY * hc) - (ylen / 2);
				System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Brushes.Red, rectPen);
				grfx.DrawRectangle(p, x + offset - p.Width, y - offset - p.Width, xlen, ylen);
				p.Dispose();
			}
		}

		/// <summary>
		/// When grid is on, draws a 362×125 box at (20,150) with a tinted 14-pixel header row. Row
		/// lines run at y 164 through 262, leaving a 13-pixel last row. Columns split at x 135, 240
		/// and 312 for the labels, current, high and low values.
		/// </summary>
		public void DrawGrid(Graphics grfx)
		{
			if (grid)
			{
				grfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				System.Drawing.Pen p = new System.Drawing.Pen(Color.FromArgb(169, 169, 169), 1);
				System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(Color.FromArgb(255, 255, 225));

				System.Drawing.Font f = new System.Drawing.Font("Microsoft Sans Serif", 8);

				StringFormat strFormat = new StringFormat();
				strFormat.Alignment = StringAlignment.Near;
				strFormat.LineAlignment = StringAlignment.Near;
				strFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
				strFormat.Trimming = StringTrimming.Word;

				grfx.FillRectangle(b, 20, 150, 362, 14);
				grfx.DrawRectangle(p, 20, 150, 362, 125);
				grfx.DrawLine(p, 20, 164, 382, 164);
				grfx.DrawLine(p, 20, 178, 382, 178);
				grfx.DrawLine(p, 20, 192, 382, 192);
				grfx.DrawLine(p, 20, 206, 382, 206);
				grfx.DrawLine(p, 20, 220, 382, 220);
				grfx.DrawLine(p, 20, 234, 382, 234);
				grfx.DrawLine(p, 20, 248, 382, 248);
				grfx.DrawLine(p, 20, 262, 382, 262);
				grfx.DrawLine(p, 135, 150, 135, 275);
				grfx.DrawLine(p, 240, 150, 240, 275);
				grfx.DrawLine(p, 312, 150, 312, 275);

				// Label cells are 134 pixels wide and value cells 72, each placed one pixel inside
				// its grid line.
				grfx.DrawString("Current Conditions:", f, new SolidBrush(Color.Black),
					new Rectangle(21, 151, 134, 14), strFormat);
				grfx.DrawString("Now:", f, new SolidBrush(Color.Black),
					new Rectangle(137, 151, 72, 14), strFormat);
				grfx.DrawString("High:", f, new SolidBrush(Color.Black),
					new Rectangle(241, 151, 72, 14), strFormat);
				grfx.DrawString("Low:", f, new SolidBrush(Color.Black),
					new Rectangle(313, 151, 72, 14), strFormat);
				grfx.DrawString("Temperature", f, new SolidBrush(Color.Black),
					new Rectangle(21, 165, 134, 14), strFormat);
				grfx.DrawString("Dew Point", f, new SolidBrush(Color.Black),
					new Rectangle(21, 179, 134, 14), strFormat);
				grfx.DrawString("Relative Humidity", f, new SolidBrush(Color.Black),
					new Rectangle(21, 193, 134, 14), strFormat);
				grfx.DrawString("Barometric Pressure", f, new SolidBrush(Color.Black),
					new Rectangle(21, 207, 134, 14), strFormat);
				grfx.DrawString("Wind Speed", f, new SolidBrush(Color.Black),
					new Rectangle(21, 221, 134, 14), strFormat);
				grfx.DrawString("Wind Gusts", f, new SolidBrush(Color.Black),
					new Rectangle(21, 235, 134, 14), strFormat);
				grfx.DrawString("Heat Index", f, new SolidBrush(Color.Black),
					new Rectangle(21, 249, 134, 14), strFormat);
				grfx.DrawString("Wind Chill", f, new SolidBrush(Color.Black),
					new Rectangle(21, 263, 134, 14), strFormat);

				// Current values are read from TemperatureForm statics on every paint and always
				// get their unit appended.
				string NowT = (TemperatureForm.temperature) + "°F";
				string NowDew = (TemperatureForm.dew) + "°F";
				string NowRH = (TemperatureForm.RH) + "%";
				string NowBA = (TemperatureForm.BA) + "  inHg";
				string NowWS = (TemperatureForm.WindS) + "  mph " + (TemperatureForm.WindDir);
				string NowWG = (TemperatureForm.GustsS) + "  mph " + (TemperatureForm.WindDir);
				string NowHI = (TemperatureForm.HeatIndex) + "°F";
				string NowWC = (TemperatureForm.WindChill) + "°F";
				if (TemperatureForm.WindChill == "N/A") { NowWC = NowHI; }
				grfx.DrawString(NowT, f, new SolidBrush(Color.Black),
					new Rectangle(137, 165, 72, 14), strFormat);
				grfx.DrawString(NowDew, f, new SolidBrush(Color.Black),
					new Rectangle(137, 179, 72, 14), strFormat);
				grfx.DrawString(NowRH, f, new SolidBrush(Color.Black),
					new Rectangle(137, 193, 72, 14), strFormat);
				grfx.DrawString(NowBA, f, new SolidBrush(Color.Black),
					new Rectangle(137, 207, 72, 14), strFormat);
				grfx.DrawString(NowWS, f, new SolidBrush(Color.Black),
					new Rectangle(137, 221, 72, 14), strFormat);
				grfx.DrawString(NowWG, f, new SolidBrush(Color.Black),
					new Rectangle(137, 235, 72, 14), strFormat);
				grfx.DrawString(NowHI, f, new SolidBrush(Color.Black),
					new Rectangle(137, 249, 72, 14), strFormat);
				grfx.DrawString(NowWC, f, new SolidBrush(Color.Black),
					new Rectangle(137, 263, 72, 14), strFormat);

				// The high and low columns use the Digital-suffixed readings and go through
				// appendSymbol, so blank readings stay blank instead of showing a lone unit.
				string HighT = appendSymbol(TemperatureForm.temperatureEDigital, "°F");
				string HighDew = appendSymbol(TemperatureForm.dewEDigital, "°F");
				string HighRH = appendSymbol(TemperatureForm.RHEDigital, "%");
				string HighBA = appendSymbol(TemperatureForm.BAEDigital, "  inHg");
				string HighWS = appendSymbol(TemperatureForm.WindSEDigital, "  mph");
				string HighWG = appendSymbol(TemperatureForm.GustsSEDigital, "  mph");
				string HighHI = appendSymbol(TemperatureForm.HIEDigital, "°F");
				string HighWC = appendSymbol(TemperatureForm.WCEDigital, "°F");
				if (TemperatureForm.WCEDigital == "N/A") { HighWC = HighHI; }
				grfx.DrawString(HighT, f, new SolidBrush(Color.Black),
					new Rectangle(241, 165, 72, 14), strFormat);
				grfx.DrawString(HighDew, f, new SolidBrush(Color.Black),
					new Rectangle(241, 179, 72, 14), strFormat);
				grfx.DrawString(HighRH, f, new SolidBrush(Color.Black),
					new Rectangle(241, 193, 72, 14), strFormat);
				grfx.DrawString(HighBA, f, new SolidBrush(Color.Black),
					new Rectangle(241, 207, 72, 14), strFormat);
				grfx.DrawString(HighWS, f, new SolidBrush(Color.Black),
					new Rectangle(241, 221, 72, 14), strFormat);
				grfx.DrawString(HighWG, f, new SolidBrush(Color.Black),
					new Rectangle(241, 235, 72, 14), strFormat);
				grfx.DrawString(HighHI, f, new SolidBrush(Color.Black),
					new Rectangle(241, 249, 72, 14), strFormat);
				grfx.DrawString(HighWC, f, new SolidBrush(Color.Black),
					new Rectangle(241, 263, 72, 14), strFormat);

				string LowT = appendSymbol(TemperatureForm.temperatureElowDigital, "°F");
				string LowDew = appendSymbol(TemperatureForm.dewElowDigital, "°F");
				string LowRH = appendSymbol(TemperatureForm.RHElowDigital, "%");
				string LowBA = appendSymbol(TemperatureForm.BAElowDigital, "  inHg");
				string LowWS = appendSymbol(TemperatureForm.WindSElowDigital, "  mph");
				string LowWG = appendSymbol(TemperatureForm.GustsSElowDigital, "  mph");
				string LowHI = appendSymbol(TemperatureForm.HIElowDigital, "°F");
				string LowWC = appendSymbol(TemperatureForm.WCElowDigital, "°F");
				if (TemperatureForm.WCElowDigital == "N/A") { LowWC = LowHI; }
				grfx.DrawString(LowT, f, new SolidBrush(Color.Black),
					new Rectangle(313, 165, 72, 14), strFormat);
				grfx.DrawString(LowDew, f, new SolidBrush(Color.Black),
					new Rectangle(313, 179, 72, 14), strFormat);
				grfx.DrawString(LowRH, f, new SolidBrush(Color.Black),
					new Rectangle(313, 193, 72, 14), strFormat);
				grfx.DrawString(LowBA, f, new SolidBrush(Color.Black),
					new Rectangle(313, 207, 72, 14), strFormat);
				grfx.DrawString(LowWS, f, new SolidBrush(Color.Black),
					new Rectangle(313, 221, 72, 14), strFormat);
				grfx.DrawString(LowWG, f, new SolidBrush(Color.Black),
					new Rectangle(313, 235, 72, 14), strFormat);
				grfx.DrawString(LowHI, f, new SolidBrush(Color.Black),
					new Rectangle(313, 249, 72, 14), strFormat);
				grfx.DrawString(LowWC, f, new SolidBrush(Color.Black),
					new Rectangle(313, 263, 72, 14), strFormat);
			}
		}

		/// <summary>
		/// Same layout as DrawGrid, gated by gridEX. The high and low columns read the readings
		/// without the Digital suffix, and no wind chill cell is replaced by the heat index.
		/// </summary>
		public void DrawGridEX(Graphics grfx)
		{
			if (gridEX)
			{
				grfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				System.Drawing.Pen p = new System.Drawing.Pen(Color.FromArgb(169, 169, 169), 1);
				System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(Color.FromArgb(255, 255, 225));

				System.Drawing.Font f = new System.Drawing.Font("Microsoft Sans Serif", 8);

				StringFormat strFormat = new StringFormat();
				strFormat.Alignment = StringAlignment.Near;
				strFormat.LineAlignment = StringAlignment.Near;
				strFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
				strFormat.Trimming = StringTrimming.Word;

				grfx.FillRectangle(b, 20, 150, 362, 14);
				grfx.DrawRectangle(p, 20, 150, 362, 125);
				grfx.DrawLine(p, 20, 164, 382, 164);
				grfx.DrawLine(p, 20, 178, 382, 178);
				grfx.DrawLine(p, 20, 192, 382, 192);
				grfx.DrawLine(p, 20, 206, 382, 206);
				grfx.DrawLine(p, 20, 220, 382, 220);
				grfx.DrawLine(p, 20, 234, 382, 234);
				grfx.DrawLine(p, 20, 248, 382, 248);
				grfx.DrawLine(p, 20, 262, 382, 262);
				grfx.DrawLine(p, 135, 150, 135, 275);
				grfx.DrawLine(p, 240, 150, 240, 275);
				grfx.DrawLine(p, 312, 150, 312, 275);

				grfx.DrawString("Current Conditions:", f, new SolidBrush(Color.Black),
					new Rectangle(21, 151, 134, 14), strFormat);
				grfx.DrawString("Now:", f, new SolidBrush(Color.Black),
					new Rectangle(137, 151, 72, 14), strFormat);
				grfx.DrawString("High:", f, new SolidBrush(Color.Black),
					new Rectangle(241, 151, 72, 14), strFormat);
				grfx.DrawString("Low:", f, new SolidBrush(Color.Black),
					new Rectangle(313, 151, 72, 14), strFormat);
				grfx.DrawString("Temperature", f, new SolidBrush(Color.Black),
					new Rectangle(21, 165, 134, 14), strFormat);
				grfx.DrawString("Dew Point", f, new SolidBrush(Color.Black),
					new Rectangle(21, 179, 134, 14), strFormat);
				grfx.DrawString("Relative Humidity", f, new SolidBrush(Color.Black),
					new Rectangle(21, 193, 134, 14), strFormat);
				grfx.DrawString("Barometric Pressure", f, new SolidBrush(Color.Black),
					new Rectangle(21, 207, 134, 14), strFormat);
				grfx.DrawString("Wind Speed", f, new SolidBrush(Color.Black),
					new Rectangle(21, 221, 134, 14), strFormat);
				grfx.DrawString("Wind Gusts", f, new SolidBrush(Color.Black),
					new Rectangle(21, 235, 134, 14), strFormat);
				grfx.DrawString("Heat Index", f, new SolidBrush(Color.Black),
					new Rectangle(21, 249, 134, 14), strFormat);
				grfx.DrawString("Wind Chill", f, new SolidBrush(Color.Black),
					new Rectangle(21, 263, 134, 14), strFormat);

				string NowT = (TemperatureForm.temperature) + "°F";
				string NowDew = (TemperatureForm.dew) + "°F";
				string NowRH = (TemperatureForm.RH) + "%";
				string NowBA = (TemperatureForm.BA) + "  inHg";
				string NowWS = (TemperatureForm.WindS) + "  mph " + (TemperatureForm.WindDir);
				string NowWG = (TemperatureForm.GustsS) + "  mph " + (TemperatureForm.WindDir);
				string NowHI = (TemperatureForm.HeatIndex) + "°F";
				string NowWC = (TemperatureForm.WindChill) + "°F";
				grfx.DrawString(NowT, f, new SolidBrush(Color.Black),
					new Rectangle(137, 165, 72, 14), strFormat);
				grfx.DrawString(NowDew, f, new SolidBrush(Color.Black),
					new Rectangle(137, 179, 72, 14), strFormat);
				grfx.DrawString(NowRH, f, new SolidBrush(Color.Black),
					new Rectangle(137, 193, 72, 14), strFormat);
				grfx.DrawString(NowBA, f, new SolidBrush(Color.Black),
					new Rectangle(137, 207, 72, 14), strFormat);
				grfx.DrawString(NowWS, f, new SolidBrush(Color.Black),
					new Rectangle(137, 221, 72, 14), strFormat);
				grfx.DrawString(NowWG, f, new SolidBrush(Color.Black),
					new Rectangle(137, 235, 72, 14), strFormat);
				grfx.DrawString(NowHI, f, new SolidBrush(Color.Black),
					new Rectangle(137, 249, 72, 14), strFormat);
				grfx.DrawString(NowWC, f, new SolidBrush(Color.Black),
					new Rectangle(137, 263, 72, 14), strFormat);

				string HighT = appendSymbol(TemperatureForm.temperatureE, "°F");
				string HighDew = appendSymbol(TemperatureForm.dewE, "°F");
				string HighRH = appendSymbol(TemperatureForm.RHE, "%");
				string HighBA = appendSymbol(TemperatureForm.BAE, "  inHg");
				string HighWS = appendSymbol(TemperatureForm.WindSE, "  mph");
				string HighWG = appendSymbol(TemperatureForm.GustsSE, "  mph");
				string HighHI = appendSymbol(TemperatureForm.HIE, "°F");
				string HighWC = appendSymbol(TemperatureForm.WCE, "°F");
				grfx.DrawString(HighT, f, new SolidBrush(Color.Black),
					new Rectangle(241, 165, 72, 14), strFormat);
				grfx.DrawString(HighDew, f, new SolidBrush(Color.Black),
					new Rectangle(241, 179, 72, 14), strFormat);
				grfx.DrawString(HighRH, f, new SolidBrush(Color.Black),
					new Rectangle(241, 193, 72, 14), strFormat);
				grfx.DrawString(HighBA, f, new SolidBrush(Color.Black),
					new Rectangle(241, 207, 72, 14), strFormat);
				grfx.DrawString(HighWS, f, new SolidBrush(Color.Black),
					new Rectangle(241, 221, 72, 14), strFormat);
				grfx.DrawString(HighWG, f, new SolidBrush(Color.Black),
					new Rectangle(241, 235, 72, 14), strFormat);
				grfx.DrawString(HighHI, f, new SolidBrush(Color.Black),
					new Rectangle(241, 249, 72, 14), strFormat);
				grfx.DrawString(HighWC, f, new SolidBrush(Color.Black),
					new Rectangle(241, 263, 72, 14), strFormat);

				string LowT = appendSymbol(TemperatureForm.temperatureElow, "°F");
				string LowDew = appendSymbol(TemperatureForm.dewElow, "°F");
				string LowRH = appendSymbol(TemperatureForm.RHElow, "%");
				string LowBA = appendSymbol(TemperatureForm.BAElow, "  inHg");
				string LowWS = appendSymbol(TemperatureForm.WindSElow, "  mph");
				string LowWG = appendSymbol(TemperatureForm.GustsSElow, "  mph");
				string LowHI = appendSymbol(TemperatureForm.HIElow, "°F");
				string LowWC = appendSymbol(TemperatureForm.WCElow, "°F");
				grfx.DrawString(LowT, f, new SolidBrush(Color.Black),
					new Rectangle(313, 165, 72, 14), strFormat);
				grfx.DrawString(LowDew, f, new SolidBrush(Color.Black),
					new Rectangle(313, 179, 72, 14), strFormat);
				grfx.DrawString(LowRH, f, new SolidBrush(Color.Black),
					new Rectangle(313, 193, 72, 14), strFormat);
				grfx.DrawString(LowBA, f, new SolidBrush(Color.Black),
					new Rectangle(313, 207, 72, 14), strFormat);
				grfx.DrawString(LowWS, f, new SolidBrush(Color.Black),
					new Rectangle(313, 221, 72, 14), strFormat);
				grfx.DrawString(LowWG, f, new SolidBrush(Color.Black),
					new Rectangle(313, 235, 72, 14), strFormat);
				grfx.DrawString(LowHI, f, new SolidBrush(Color.Black),
					new Rectangle(313, 249, 72, 14), strFormat);
				grfx.DrawString(LowWC, f, new SolidBrush(Color.Black),
					new Rectangle(313, 263, 72, 14), strFormat);
			}
		}

		/// <summary>
		/// Returns the value unchanged when it is null, empty or a single space; otherwise it
		/// appends the unit. So "72" with "°F" gives "72°F", while "" stays "".
		/// </summary>
		protected string appendSymbol(String val, String token)
			{
                if (val == "" || val == " " || val == null)
                {
                    return val;
                }
                else
                {
                    return val + token;
                }
		}
		

		/// <summary>
		/// Measures each text with its hover font, center alignment and its layout rectangle's
		/// width. Text taller than its rectangle gets the whole rectangle as its hit area;
		/// otherwise the area shrinks to the measured size.
		/// </summary>
		protected void CalculateMouseRectangles()
		{
			Graphics grfx = this.CreateGraphics();
			StringFormat strFormat = new StringFormat();
			strFormat.Alignment = StringAlignment.Center;
			strFormat.LineAlignment = StringAlignment.Center;
			strFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;

			SizeF size1 = grfx.MeasureString(titleText,this.hoverTitleFont,TitleRectangle.Width,strFormat);
			SizeF size2 = grfx.MeasureString(headText,this.hoverHeadFont,HeadRectangle.Width,strFormat);
			SizeF size3 = grfx.MeasureString(contentText,this.hoverContentFont,ContentRectangle.Width,strFormat);
			grfx.Dispose();

			// Title and head areas keep the layout rectangle's top-left corner. Each area then
			// grows 2 pixels up and 2 down, so its height increases by 4.
			if (size1.Height > TitleRectangle.Height)
				this.RealTitleRectangle = new Rectangle(TitleRectangle.Left, TitleRectangle.Top, TitleRectangle.Width, TitleRectangle.Height);
			else
				this.RealTitleRectangle = new Rectangle(TitleRectangle.Left, TitleRectangle.Top, (int)size1.Width, (int)size1.Height);
			this.RealTitleRectangle.Inflate(0,2);

			if (size2.Height > HeadRectangle.Height)
				this.RealHeadRectangle = new Rectangle(HeadRectangle.Left, HeadRectangle.Top, HeadRectangle.Width, HeadRectangle.Height);
			else
				this.RealHeadRectangle = new Rectangle(HeadRectangle.Left, HeadRectangle.Top, (int)size2.Width, (int)size2.Height);
			this.RealHeadRectangle.Inflate(0, 2);

			// The content area is centered in ContentRectangle. Rectangle (10,50,200,100) with
			// text 120×30 gives x = (200−120)/2+10 = 50 and y = (100−30)/2+50 = 85, and the
			// inflate makes it (50,83,120,34). Taller text keeps the rectangle's top and height
			// but stays centered horizontally.
			if (size3.Height > ContentRectangle.Height)
				this.RealContentRectangle = new Rectangle((ContentRectangle.Width - (int)size3.Width) / 2 + ContentRectangle.Left, ContentRectangle.Top, (int)size3.Width, ContentRectangle.Height);
			else
				this.RealContentRectangle = new Rectangle((ContentRectangle.Width - (int)size3.Width )/2 + ContentRectangle.Left, (ContentRectangle.Height - (int)size3.Height)/2 + ContentRectangle.Top, (int)size3.Width, (int)size3.Height);
			this.RealContentRectangle.Inflate(0,2);
		}

		/// <summary>
		/// Scans the bitmap row by row and adds a 1-pixel-high rectangle for each horizontal run of
		/// pixels that differ from transparencyColor. Matching pixels are left out of the region,
		/// so they become holes in the window.
		/// </summary>
		protected System.Drawing.Region BitmapToRegion(System.Drawing.Bitmap bitmap, System.Drawing.Color transparencyColor)
		{
			int height = bitmap.Height;
			int width = bitmap.Width;

			GraphicsPath path = new GraphicsPath();

			for(int j=0; j<height; j++)
				for(int i=0; i<width; i++)
				{
					if (bitmap.GetPixel(i,j) == transparencyColor)
						continue;

					int x0 = i;

					// Extends the run until a transparent pixel or the row's end. Example row T O
					// O T O: the run from 1 stops at 3 and adds (1,j,2,1). The for loop's
					// increment then skips pixel 3, already known to be transparent, and the next
					// run adds (4,j,1,1).
					while ((i<width) && (bitmap.GetPixel(i,j) != transparencyColor))
						i++;

					path.AddRectangle(new Rectangle(x0, j, i-x0, 1));
				}

			System.Drawing.Region region = new System.Drawing.Region(path);
			path.Dispose();
			return region;
		}

		/// <summary>
		/// Each tick advances the state machine by one step; in the hidden state a tick does
		/// nothing.
		/// </summary>
		protected void OnTimer(Object obj, EventArgs ea)
		{
			switch(taskbarState)
			{
				case TaskbarStates.appearing:
					// Raises Top by the step and adds the same amount to Height while growing.
					// Once Height reaches the bitmap height it is clamped there, and the timer
					// switches to the stay time.
					if (this.Height < BackgroundBitmap.Height)
						this.SetBounds(Left, Top-nIncrementShow, this.Width, this.Height + nIncrementShow);
					else
					{
						timer.Stop();
						this.Height = BackgroundBitmap.Height;
						timer.Interval = nVisibleEvents;	
						taskbarState = TaskbarStates.visible;
						timer.Start();
					}
					break;
				// After the stay time the interval becomes the hide step. The state goes to
				// disappearing unless KeepVisibleOnMousOver is on and the mouse is over the
				// pop-up; in that case this visible check repeats at the hide-step interval.
				case TaskbarStates.visible:
					timer.Stop();
					timer.Interval = nHideEvents;
					if ((bKeepVisibleOnMouseOver && !bIsMouseOverPopup)||!bKeepVisibleOnMouseOver)
						taskbarState = TaskbarStates.disappearing;
					timer.Start();
					break;
				case TaskbarStates.disappearing:
					// With ReShowOnMouseOver on and the mouse inside, the pop-up grows again from
					// its current height instead of continuing down.
					if (bReShowOnMouseOver && bIsMouseOverPopup)
						taskbarState = TaskbarStates.appearing;
					else
					{
						// Moves down and shrinks by one step until Top reaches the work area's
						// bottom, then hides and resets the state.
						if (this.Top < WorkAreaRectangle.Bottom)
							this.SetBounds(Left, Top + nIncrementHide, Width, this.Height - nIncrementHide);
						else
							Hide();
					}
					break;
			}
		}

		/// <summary>
		/// OnTimer checks bIsMouseOverPopup to hold the pop-up or show it again.
		/// </summary>
		protected override void OnMouseEnter(EventArgs ea)
		{
			base.OnMouseEnter(ea);
			this.bIsMouseOverPopup = true;
			this.Refresh();
		}

		/// <summary>
		/// Clears every hover flag, so styles and click routing reset once the mouse is outside.
		/// </summary>
		protected override void OnMouseLeave(EventArgs ea)
		{
			base.OnMouseLeave(ea);
			this.bIsMouseOverPopup = false;
			this.bIsMouseOverClose = false;
			this.bIsMouseOverTitle = false;
			this.bIsMouseOverContent = false;
			this.Refresh();
		}

		/// <summary>
		/// Tests the close button first, then content, then title, so the close button wins where
		/// areas overlap; each target also needs its Clickable flag. Repaints only when a flag
		/// actually changes.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs mea)
		{
			base.OnMouseMove(mea);

			bool bRefreshNeeded = false;

			// The strict comparisons leave the close image's outer edge pixels out of its hit
			// area.
			if((mea.X > CloseBitmapLocation.X)&&(mea.X < CloseBitmapLocation.X + CloseBitmapSize.Width)&&
				(mea.Y > CloseBitmapLocation.Y)&&(mea.Y < CloseBitmapLocation.Y + CloseBitmapSize.Height)&&(CloseClickable))
			{
				if (bIsMouseOverClose == false)
				{
					bIsMouseOverClose = true;
					bIsMouseOverTitle = false;
					bIsMouseOverContent = false;

					this.Cursor = Cursors.Hand;

					bRefreshNeeded = true;
				}
			}

			else
				if((RealContentRectangle.Contains(new System.Drawing.Point(mea.X, mea.Y)))&&(ContentClickable))
			{
				if (bIsMouseOverContent == false)
				{
					bIsMouseOverClose = false;
					bIsMouseOverTitle = false;
					bIsMouseOverContent = true;

					this.Cursor = Cursors.Default;

					bRefreshNeeded = true;
				}
			}

			else
				if((RealTitleRectangle.Contains(new System.Drawing.Point(mea.X, mea.Y)))&&(TitleClickable))
			{
				if (bIsMouseOverTitle == false)
				{
					bIsMouseOverClose = false;
					bIsMouseOverTitle = true;
					bIsMouseOverContent = false;

					this.Cursor = Cursors.Hand;

					bRefreshNeeded = true;
				}
			}

			else
			{
				// Moving off every target repaints only if some hover style was active.
				if ((bIsMouseOverClose == true)||(bIsMouseOverTitle == true)||(bIsMouseOverContent == true))
					bRefreshNeeded = true;
				bIsMouseOverClose = false;
				bIsMouseOverTitle = false;
				bIsMouseOverContent= false;

				this.Cursor = Cursors.Default;
			}

			if (bRefreshNeeded)
                this.Refresh();
		}

		/// <summary>
		/// Records the press, and repaints when it lands on the close button.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs mea)
		{
			base.OnMouseDown(mea);
			this.bIsMouseDown = true;

			if (bIsMouseOverClose)
				this.Refresh();
		}

		/// <summary>
		/// Clicks are routed by the hover flags from the last mouse move. The close button hides
		/// the pop-up before raising CloseClick; the title raises TitleClick and content raises
		/// ContentClick.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs mea)
		{
			base.OnMouseUp(mea);
			this.bIsMouseDown= false;

			if (bIsMouseOverClose) 
            {
                this.Hide();
				if (this.closeClickHandler != null)
					this.closeClickHandler(this, new EventArgs());
			}	

			else if (bIsMouseOverTitle)
				{
					if (this.titleClickHandler != null)
						this.titleClickHandler(this, new EventArgs());
				}	

				else if ((bIsMouseOverContent)&&(this.contentClickHandler != null))
						this.contentClickHandler(this, new EventArgs());
		}

        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "TaskbarNotifier";

        }

		/// <summary>
		/// Builds the whole frame in an off-screen bitmap the size of the background and copies it
		/// to the screen with one DrawImage, so partial drawing never shows. Layers go background,
		/// forecast icons or close button, text, grid tables, and the zoom frame last, on top.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pea)
		{
			Graphics grfx = pea.Graphics;
			grfx.PageUnit = GraphicsUnit.Pixel;
			grfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			Graphics g;
			Bitmap bitmap = new System.Drawing.Bitmap(BackgroundBitmap.Width, BackgroundBitmap.Height);
			g = Graphics.FromImage(bitmap);

			if (BackgroundBitmap != null)
				g.DrawImage(BackgroundBitmap,0,0,BackgroundBitmap.Width,BackgroundBitmap.Height);

			// countIcons sets how many images appear: 1 draws only the close button, and each
			// higher value adds one more icon, up to 4. Any other value draws none.
			if (foreCast)
			{
				switch (TemperatureForm.countIcons)
				{
					case 1:
						DrawCloseButton(g);
						break;
					case 2:
						DrawCloseButton(g);
						DrawIcon(g);
						break;
					case 3:
						DrawCloseButton(g);
						DrawIcon(g);
						DrawIconB(g);
						break;
					case 4:
						DrawCloseButton(g);
						DrawIcon(g);
						DrawIconB(g);
						DrawIconC(g);
						break;
				}
			}

			// In grid mode the close button is drawn whatever the icon count.
			if (grid)
			{
				DrawCloseButton(g);
			}

			DrawText(g, new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Pixel),
				new System.Drawing.Font("Arial", 16, FontStyle.Bold, GraphicsUnit.Pixel));

			DrawGrid(g);
			DrawGridEX(g);

			DrawLRRect(g, LRRect);

            grfx.DrawImage(bitmap, 0, 0);
			bitmap.Dispose();
			g.Dispose();
		}
    }
}

/*
 * Shows a radar image in a 620 by 620 picture box, passes it through an HSL filter picked with a
 * 15-step level slider, and outlines a selection rectangle whose size and centre come from static
 * fields of Temperature.TemperatureForm. The constructor takes the radar image, sets up both
 * filters and then runs DrawImg once. After that, every slider or radio change calls
 * FirstEntryPoint again, which refilters the whole image and invalidates both picture boxes. The
 * two Paint handlers then redo the same rectangle arithmetic: region_Paint draws the outlines, and
 * pictureResult_Paint shows the selected part and writes a match percentage and count into enumT.
 */
namespace MetWeather
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Drawing.Text;
	using System.Windows.Forms;
	using System.ComponentModel;

	public class Form10 : System.Windows.Forms.Form
	{

		private PictureBox region;
		private Button OK;
		private Button cancel;
		public Image img;
		public Image imgSm;
		private int pixCount = 0;
		private Label expand;
		private Label dbz;
		private System.Windows.Forms.Timer timer1;
		private Label enumT;
		private RadioButton radioInside;
		private RadioButton radioOutside;
		private TrackBar TrackBarRect;
		/// <summary>
		/// Pixels added to the selection's width and height, half on each side. TrackBarRect keeps
		/// it between 1 and 100, so the area size stays positive while the rect sizes are not
		/// negative.
		/// </summary>
		private float expansion = 1;
		private float tolerance = 120;
		/// <summary>
		/// Alpha values, from 0 to 255, for the translucent pens and brushes created in
		/// region_Paint.
		/// </summary>
		private int transRect = 90;
		private int transTol = 90;
		private GroupBox groupBox2;
		private TrackBar trackDBZ;
		/// <summary>
		/// filter produces the image shown in region, and filterC only counts pixels in
		/// pictureResult_Paint. filterC is given the C-suffixed hue, saturation and luminance fields.
		/// </summary>
		private HSLFiltering filter = new HSLFiltering( );
		/// <summary>
		/// Hue bounds are in degrees from 0 to 359, and saturation and luminance are fractions from
		/// 0 to 1. trackDBZ_Scroll rewrites them for each level.
		/// </summary>
		private Mathrgb.Range hue = new Mathrgb.Range( 0, 359 );
		private Mathrgb.RangeD saturation = new Mathrgb.RangeD( 0, 1 );
		private Mathrgb.RangeD luminance = new Mathrgb.RangeD( 0, 1 );
		private HSLFiltering filterC = new HSLFiltering( );
		private Mathrgb.Range hueC = new Mathrgb.Range( 0, 359 );
		private Mathrgb.RangeD saturationC = new Mathrgb.RangeD( 0, 1 );
		private Mathrgb.RangeD luminanceC = new Mathrgb.RangeD( 0, 1 );
		private PictureBox pictureResult;
		private System.ComponentModel.IContainer components;

		public Form10()
		{	
			// The controls must exist before the constructor sets the label text and the slider
			// value.
			InitializeComponent();

			// Everything below needs a current radar region. Without one, img stays null and the
			// form is closed.
			if(Temperature.TemperatureForm.CurrentRadarRegion != null) {
				img = Temperature.TemperatureForm.CurrentRadarRegion;
				// The first redraw runs only at the end, after both filters are configured,
				// because DrawImg applies filter to the image.
				float zoom = Temperature.TemperatureForm.zoom;
				// The label shows 99 divided by the main form's zoom, so zoom 3 gives "33%".
				float zoomVal = (99f/zoom);
				expand.Text = zoomVal.ToString() + "%";

				// Setting Value in code does not raise Scroll. The ranges below therefore stay at
				// their full spans until the user moves the slider, even though the slider shows
				// level 4.
				trackDBZ.Value = 4;

				// These spans cover every hue, saturation and luminance value.
				hue.Max = 359;
				hue.Min =0;
				saturation.Min = 0;
				saturation.Max = 1;
				luminance.Min = 0;
				luminance.Max = 1;

				filter.Hue = hue;
				filter.Saturation = saturation;
				filter.Luminance = luminance;
				filter.FillOutsideRange = false;

				hueC.Max = 359;
				hueC.Min =0;
				saturationC.Min = 0;
				saturationC.Max = 1;
				luminanceC.Min = 0;
				luminanceC.Max = 1;

				filterC.Hue = hueC;
				filterC.Saturation = saturationC;
				filterC.Luminance = luminanceC;
				filterC.FillOutsideRange = false;

				FirstEntryPoint();
			}
			else {
				Close();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form10));
			this.region = new System.Windows.Forms.PictureBox();
			this.OK = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.expand = new System.Windows.Forms.Label();
			this.dbz = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.enumT = new System.Windows.Forms.Label();
			this.radioInside = new System.Windows.Forms.RadioButton();
			this.radioOutside = new System.Windows.Forms.RadioButton();
			this.TrackBarRect = new System.Windows.Forms.TrackBar();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.trackDBZ = new System.Windows.Forms.TrackBar();
			this.pictureResult = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.TrackBarRect)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackDBZ)).BeginInit();
			this.SuspendLayout();
			// 
			// region
			// 
			this.region.Location = new System.Drawing.Point(56, 8);
			this.region.Name = "region";
			this.region.Size = new System.Drawing.Size(620, 620);
			this.region.TabIndex = 0;
			this.region.TabStop = false;
			this.region.Paint += new System.Windows.Forms.PaintEventHandler(this.region_Paint);
			// 
			// OK
			// 
			this.OK.Location = new System.Drawing.Point(616, 712);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(56, 20);
			this.OK.TabIndex = 1;
			this.OK.Text = "Apply";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// cancel
			// 
			this.cancel.Location = new System.Drawing.Point(8, 712);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(56, 20);
			this.cancel.TabIndex = 2;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// expand
			// 
			this.expand.BackColor = System.Drawing.Color.Transparent;
			this.expand.Location = new System.Drawing.Point(80, 680);
			this.expand.Name = "expand";
			this.expand.Size = new System.Drawing.Size(88, 17);
			this.expand.TabIndex = 30;
			// 
			// dbz
			// 
			this.dbz.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dbz.Location = new System.Drawing.Point(8, 32);
			this.dbz.Name = "dbz";
			this.dbz.Size = new System.Drawing.Size(32, 39);
			this.dbz.TabIndex = 33;
			// 
			// enumT
			// 
			this.enumT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.enumT.Location = new System.Drawing.Point(688, 280);
			this.enumT.Name = "enumT";
			this.enumT.Size = new System.Drawing.Size(128, 152);
			this.enumT.TabIndex = 36;
			// 
			// radioInside
			// 
			this.radioInside.Checked = true;
			this.radioInside.Location = new System.Drawing.Point(24, 16);
			this.radioInside.Name = "radioInside";
			this.radioInside.Size = new System.Drawing.Size(56, 16);
			this.radioInside.TabIndex = 42;
			this.radioInside.TabStop = true;
			this.radioInside.Text = "Inside";
			this.radioInside.CheckedChanged += new System.EventHandler(this.radioInside_CheckedChanged);
			// 
			// radioOutside
			// 
			this.radioOutside.Location = new System.Drawing.Point(104, 16);
			this.radioOutside.Name = "radioOutside";
			this.radioOutside.Size = new System.Drawing.Size(64, 16);
			this.radioOutside.TabIndex = 43;
			this.radioOutside.Text = "Outside";
			this.radioOutside.CheckedChanged += new System.EventHandler(this.radioOutside_CheckedChanged);
			// 
			// TrackBarRect
			// 
			this.TrackBarRect.Location = new System.Drawing.Point(48, 640);
			this.TrackBarRect.Maximum = 100;
			this.TrackBarRect.Minimum = 1;
			this.TrackBarRect.Name = "TrackBarRect";
			this.TrackBarRect.Size = new System.Drawing.Size(312, 42);
			this.TrackBarRect.TabIndex = 45;
			this.TrackBarRect.TickFrequency = 3;
			this.TrackBarRect.Value = 1;
			this.TrackBarRect.Scroll += new System.EventHandler(this.TrackBarRect_Scroll);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioOutside);
			this.groupBox2.Controls.Add(this.radioInside);
			this.groupBox2.Location = new System.Drawing.Point(184, 688);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(176, 40);
			this.groupBox2.TabIndex = 49;
			this.groupBox2.TabStop = false;
			// 
			// trackDBZ
			// 
			this.trackDBZ.LargeChange = 1;
			this.trackDBZ.Location = new System.Drawing.Point(392, 640);
			this.trackDBZ.Maximum = 15;
			this.trackDBZ.Minimum = 1;
			this.trackDBZ.Name = "trackDBZ";
			this.trackDBZ.Size = new System.Drawing.Size(288, 42);
			this.trackDBZ.TabIndex = 51;
			this.trackDBZ.Value = 3;
			this.trackDBZ.Scroll += new System.EventHandler(this.trackDBZ_Scroll);
			// 
			// pictureResult
			// 
			this.pictureResult.Location = new System.Drawing.Point(696, 536);
			this.pictureResult.Name = "pictureResult";
			this.pictureResult.Size = new System.Drawing.Size(100, 104);
			this.pictureResult.TabIndex = 52;
			this.pictureResult.TabStop = false;
			this.pictureResult.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureResult_Paint);
			// 
			// Form10
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(818, 735);
			this.Controls.Add(this.pictureResult);
			this.Controls.Add(this.trackDBZ);
			this.Controls.Add(this.TrackBarRect);
			this.Controls.Add(this.enumT);
			this.Controls.Add(this.dbz);
			this.Controls.Add(this.expand);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.region);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form10";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Define Region Warning Area [F1 for Help]";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.TrackBarRect)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackDBZ)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Serves as the constructor's first redraw and as the redraw routine every control handler
		/// calls. It only forwards to DrawImg.
		/// </summary>
		public void FirstEntryPoint ()
		{
			DrawImg();
		}

		/// <summary>
		/// Refilters a fresh copy of the image into region and resizes pictureResult, then
		/// invalidates both boxes so their Paint handlers redraw and recount. The scale is the box
		/// size over 96, so 620/96 gives about 6.46 pixels per unit.
		/// </summary>
		private void DrawImg ()
		{
			// Cleared here and refilled by pictureResult_Paint once the invalidation below makes
			// it repaint.
			enumT.Text = "";
			float _zoomPic = region.Width/96f;

			float _zoomY = region.Height/96f;
			float _sizeX = Temperature.TemperatureForm.rectXsize*_zoomPic;
			float _sizeY = Temperature.TemperatureForm.rectYsize*_zoomY;

			// Filtering a copy leaves img unchanged for the next redraw and for
			// pictureResult_Paint, whatever Apply does to its input.
			Bitmap tmp = new Bitmap(img);
			region.Image = filter.Apply(tmp);

			pictureResult.Height = (int)_sizeY+(int)expansion;
			pictureResult.Width = (int)_sizeX+(int)expansion;

			region.Invalidate();
			pictureResult.Invalidate();
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			// Apply and Cancel run the same two steps: dispose the picture box, then close.
			region.Dispose();
			Close();
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			region.Dispose();
			Close();

		}

		/// <summary>
		/// Draws a 2-pixel red outline around the expanded area and another around the unexpanded
		/// selection. Both are shifted by the main form's zoom.
		/// </summary>
		private void region_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{	
			Graphics graph = e.Graphics;
			graph.SmoothingMode = SmoothingMode.HighSpeed;

			float zoom = Temperature.TemperatureForm.zoom;
			float _zoomPic = region.Width/96f;

			float _zoomY = region.Height/96f;
			float _sizeX = Temperature.TemperatureForm.rectXsize*_zoomPic;
			float _sizeY = Temperature.TemperatureForm.rectYsize*_zoomY;

			float x = Temperature.TemperatureForm._mouseX*_zoomPic-_sizeX/2;
			float y = Temperature.TemperatureForm._mouseY*_zoomY-_sizeY/2;


			Pen penshape=new Pen(Color.FromArgb(255, 0, 10), 2);
			Pen penRect=new Pen(Color.FromArgb(transRect, 245, 245, 245), expansion);
			SolidBrush myShadow=	new SolidBrush(Color.FromArgb( transRect,245, 245, 245));
			SolidBrush myShadowEmpty=	new SolidBrush(Color.FromArgb(  0,245, 245, 245));
			SolidBrush myTolerance=		new SolidBrush(Color.FromArgb( transTol,  255, 0, 255));

			Rectangle _rect = new Rectangle((int)x+(int)zoom-(int)expansion/2, (int)y+(int)zoom-(int)expansion/2,(int)_sizeX+(int)expansion,(int)_sizeY+(int)expansion  ) ;
			// The outer outline grows by expansion in width and height around the same centre, so
			// expansion 10 moves each edge out by 5.
			graph.DrawRectangle(penshape,x+zoom-expansion/2, y+zoom-expansion/2,_sizeX+expansion,_sizeY+expansion  );
			GraphicsPath gpath = new GraphicsPath();
			RectangleF _rectf = new RectangleF(x+zoom-expansion/2, y+zoom-expansion/2,_sizeX+expansion,_sizeY+expansion  ) ;
			RectangleF _rectf1 = new RectangleF(x+zoom-expansion/2+tolerance/2, y+zoom-expansion/2+tolerance/2,_sizeX+expansion-tolerance,_sizeY+expansion-tolerance  ) ;

			gpath.AddRectangle(_rectf);
			gpath.AddRectangle(_rectf1);
			graph.DrawRectangle(penshape,x+zoom,y+zoom,_sizeX,_sizeY);

			// Publishes the currently shown filtered image on the public imgSm field each time the
			// box repaints.
			imgSm = region.Image;
		}

		/// <summary>
		/// Shows the selected part of the unfiltered image and reports how much filterC matches, as
		/// a rounded percentage and a raw count in enumT.
		/// </summary>
		private void pictureResult_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{	
			Graphics graph = e.Graphics;
			graph.SmoothingMode = SmoothingMode.HighSpeed;

			float _zoomPic = region.Width/96f;

			float _zoomY = region.Height/96f;
			float zoom = Temperature.TemperatureForm.zoom;
			float _sizeX = Temperature.TemperatureForm.rectXsize*_zoomPic;
			float _sizeY = Temperature.TemperatureForm.rectYsize*_zoomY;

			float x = Temperature.TemperatureForm._mouseX*_zoomPic-_sizeX/2;
			float y = Temperature.TemperatureForm._mouseY*_zoomY-_sizeY/2;


			// The int rectangle truncates each part separately, so it can differ from the float
			// one. For example, expansion 5 gives a half-offset of 2 here but 2.5 in float
			// arithmetic.
			Rectangle _rect = new Rectangle((int)x+(int)zoom-(int)expansion/2, (int)y+(int)zoom-(int)expansion/2,(int)_sizeX+(int)expansion,(int)_sizeY+(int)expansion  ) ;
			Size sz = new Size((int)_sizeX+(int)expansion,(int)_sizeY+(int)expansion);
			// tmp holds the expanded area of img, as the box shows it. The count below runs on it,
			// so areaSize equals that area's pixel count.
			Bitmap tmp = new Bitmap(sz.Width, sz.Height);
			using (Graphics g = Graphics.FromImage(tmp)) g.DrawImage(img, 0, 0, _rect, GraphicsUnit.Pixel);
			int pixCount = 0;

			// Copies the source rectangle _rect of img, pixel for pixel, to the box's top-left
			// corner.
			graph.DrawImage( img,0,0,_rect,GraphicsUnit.Pixel);

			 pixCount = filterC.CountPix(tmp);
			int areaSize = tmp.Width * tmp.Height;

			// Share of counted pixels, rounded to two decimals. For example, 1,250 pixels of a 75
			// × 75 area (5,625) gives 22.22.
			double perc = Math.Round( (double)pixCount/(double)areaSize*100,2);
			enumT.Text = perc.ToString() + "\r\n";
			enumT.Text += "Count sm: " + pixCount.ToString()+ "\r\n";
		}

		private void TrackBarRect_Scroll(object sender, System.EventArgs e)
		{
			// The label text below depends only on zoom, so it changes only if the main form's
			// zoom has changed.
			expansion = TrackBarRect.Value;
				float zoom = Temperature.TemperatureForm.zoom;
				float zoomVal = (99f/zoom);
				expand.Text = zoomVal.ToString() + "%";
			// Here the redraw runs synchronously on the UI thread, as every redraw does.
			FirstEntryPoint();
			region.Invalidate(  );
		}

		/// <summary>
		/// Maps each of the 15 slider levels to a swatch colour, a swatch position and HSL bounds,
		/// then pushes the bounds into both filters and redraws. Because the slider only ranges
		/// from 1 to 15, some case always matches.
		/// </summary>
		private void trackDBZ_Scroll(object sender, System.EventArgs e)
		{
			switch (trackDBZ.Value) 
			{
				case 1:
					dbz.BackColor = System.Drawing.Color.FromArgb( 0, 236, 236);
					// The swatch moves 36 pixels up per level: y = 531 − 36 × (level − 1), so
					// level 15 lands at 27.
					dbz.Location = new Point( 8, 531);
					hue.Max = 359;
					hue.Min =0;
					// Saturation and luminance collapse to the single value 1, so a pixel must
					// have exactly 1 in both to fall in range.
					saturation.Min = 1;
					saturation.Max = 1;
					luminance.Min = 1;
					luminance.Max = 1;
					hueC.Max = 359;
					hueC.Min =0;
					saturationC.Min = 1;
					saturationC.Max = 1;
					luminanceC.Min = 1;
					luminanceC.Max = 1;
					break;
					
				case 2:
					dbz.BackColor = System.Drawing.Color.FromArgb( 1, 160, 246);
					dbz.Location = new Point( 8, 495);
					hue.Max = 180;
					hue.Min =179;
					saturation.Min = 0;
					saturation.Max = 1;
					luminance.Min = 0;
					luminance.Max = 1;
					hueC.Max = 180;
					hueC.Min =179;
					saturationC.Min = 0;
					saturationC.Max = 1;
					luminanceC.Min = 0;
					luminanceC.Max = 1;
					break;
			
				case 3:
					dbz.BackColor = System.Drawing.Color.FromArgb(0, 0, 246);
					dbz.Location = new Point( 8, 459);
					hue.Max = 234;
					hue.Min =170;
					saturation.Min = 0;
					saturation.Max = 1;
					luminance.Min = 0;
					luminance.Max = 1;
					hueC.Max = 234;
					hueC.Min =170;
					saturationC.Min = 0;
					saturationC.Max = 1;
					luminanceC.Min = 0;
					luminanceC.Max = 1;
					break;
			
				case 4:
					dbz.BackColor = System.Drawing.Color.FromArgb(0, 255, 0);
					dbz.Location = new Point( 8, 423);
					hue.Max = 260;
					hue.Min =170;
					saturation.Min = 0;
					saturation.Max = 1;
					luminance.Min = 0;
					luminance.Max = 1;
					hueC.Max = 260;
					hueC.Min =170;
					saturationC.Min = 0;
					saturationC.Max = 1;
					luminanceC.Min = 0;
					luminanceC.Max = 1;
					break;
			
				case 5:
					dbz.BackColor = System.Drawing.Color.FromArgb(0, 200, 0);
					dbz.Location = new Point( 8, 387);
					hue.Max = 260;
					hue.Min =120;
					saturation.Min = 0;
					saturation.Max = 1;
					// From level 5 on, luminance gets a lower bound, and the C bounds differ
					// slightly from the main ones.
					luminance.Min = 0.404;
					luminance.Max = 1;
					hueC.Max = 270;
					hueC.Min =124;
					saturationC.Min = 0;
					saturationC.Max = 1;
					luminanceC.Min = 0.455;
					luminanceC.Max = 0.914;
					break;
			
				case 6:
					dbz.BackColor = System.Drawing.Color.FromArgb(0, 144, 0);
					dbz.Location = new Point( 8, 351);
					hue.Max = 260;
					hue.Min =119;
					saturation.Min = 0;
					saturation.Max = 1;
					luminance.Min = 0.31;
					luminance.Max = 1;
					hueC.Max = 270;
					hueC.Min =120;
					saturationC.Min = 0;
					saturationC.Max = 1;
					luminanceC.Min = 0.314;
					luminanceC.Max = 0.914;
					break;

				case 7:
					dbz.BackColor = System.Drawing.Color.FromArgb(255, 255, 0);
					dbz.Location = new Point( 8, 315);
					hue.Max = 260;
					hue.Min =115;
					saturation.Min = 0;
					saturation.Max = 1;
					luminance.Min = 0.275;
					luminance.Max = 1;
					hueC.Max = 270;
					hueC.Min =119;
					saturationC.Min = 0;
					saturationC.Max = 1;
					luminanceC.Min = 0.29;
					luminanceC.Max = 0.573;
					break;
			
				case 8:
					dbz.BackColor = System.Drawing.Color.FromArgb(231, 192, 0);
					dbz.Location = new Point( 8, 279);
					hue.Max = 260;
					hue.Min =55;
					saturation.Min = 0;
					saturation.Max = 1;
					luminance.Min = 0.273;
					luminance.Max = 1;
					hueC.Max = 270;
					hueC.Min =55;
					saturationC.Min = 0;
					saturationC.Max = 1;
					luminanceC.Min = 0.275;
					luminanceC.Max = 0.91;
					break;
			
				case 9:
					dbz.BackColor = System.Drawing.Color.FromArgb(255, 144, 0);
					dbz.Location = new Point( 8, 243);
					hue.Max = 260;
					hue.Min =34;
					saturation.Min = 0;
					saturation.Max = 1;
					luminance.Min = 0.273;
					luminance.Max = 1;
					hueC.Max = 270;
					hueC.Min =41;
					saturationC.Min = 0;
					saturationC.Max = 1;
					luminanceC.Min = 0.275;
					luminanceC.Max = 0.91;
					break;
			
				case 10:
					dbz.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
					dbz.Location = new Point( 8, 207);
					hue.Max = 260;
					hue.Min =20;
					saturation.Min = 0;
					saturation.Max = 1;
					luminance.Min = 0.273;
					luminance.Max = 1;
					hueC.Max = 270;
					hueC.Min =1;
					saturationC.Min = 0;
					saturationC.Max = 1;
					luminanceC.Min = 0.275;
					luminanceC.Max = 0.91;
					break;
			
			
				case 11:
					dbz.BackColor = System.Drawing.Color.FromArgb(214, 0, 0);
					dbz.Location = new Point( 8, 171);
					hue.Max = 260;
					hue.Min =20;
					saturation.Min = 0;
					saturation.Max = 1;
					luminance.Min = 0.273;
					luminance.Max = 1;
					hueC.Max = 270;
					hueC.Min =1;
					saturationC.Min = 0;
					saturationC.Max = 1;
					luminanceC.Min = 0.275;
					luminanceC.Max = 0.91;
					break;

				case 12:
					dbz.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
					dbz.Location = new Point( 8, 135);
					hue.Max = 260;
					hue.Min =20;
					saturation.Min = 0;
					saturation.Max = 1;
					luminance.Min = 0.273;
					luminance.Max = 1;
					hueC.Max = 270;
					hueC.Min =1;
					saturationC.Min = 0;
					saturationC.Max = 1;
					luminanceC.Min = 0.275;
					luminanceC.Max = 0.91;
					break;

				case 13:
					dbz.BackColor = System.Drawing.Color.FromArgb(255, 0, 255);
					dbz.Location = new Point( 8, 99);
					hue.Max = 260;
					// From this level on, hue.Min is set above hue.Max.
					hue.Min =322;
					saturation.Min = 0;
					saturation.Max = 1;
					luminance.Min = 0.273;
					luminance.Max = 0.91;
					hueC.Max = 260;
					hueC.Min =319;
					saturationC.Min = 0;
					saturationC.Max = 1;
					luminanceC.Min = 0.282;
					luminanceC.Max = 0.91;
					break;

				case 14:
					dbz.BackColor = System.Drawing.Color.FromArgb(153, 85, 201);
					dbz.Location = new Point( 8, 63);
					hue.Max = 260;
					hue.Min =289;
					saturation.Min = 0;
					saturation.Max = 1;
					luminance.Min = 0.273;
					luminance.Max = 0.91;
					hueC.Max = 287;
					hueC.Min =307;
					saturationC.Min = 0;
					saturationC.Max = 0.969;
					luminanceC.Min = 0.525;
					luminanceC.Max = 1;
					break;

				case 15:
					dbz.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
					dbz.Location = new Point( 8, 27);
					hue.Max = 250;
					hue.Min =269;
					saturation.Min = 0;
					saturation.Max = 1;
					luminance.Min = 0.273;
					luminance.Max = 0.925;
					hueC.Max = 359;
					hueC.Min = 0;
					saturationC.Min = 0;
					saturationC.Max = 1;
					luminanceC.Min = 1;
					luminanceC.Max = 1;
					break;
			}
			// The ranges are reassigned after every change so both filters pick up the new bounds,
			// whether the range types are copied or shared.
			filter.Hue = hue;
			filter.Saturation = saturation;
			filter.Luminance = luminance;
			filterC.Hue = hueC;
			filterC.Saturation = saturationC;
			filterC.Luminance = luminanceC;
			FirstEntryPoint();
		}

		/// <summary>
		/// Picking the other button raises CheckedChanged on both buttons, one unchecking and one
		/// checking. The two handlers leave the filters in the same state, and each one triggers a
		/// redraw.
		/// </summary>
		private void radioInside_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioInside.Checked) {
				filter.FillOutsideRange = false;
				filterC.FillOutsideRange = false;
			}
			else {
				filter.FillOutsideRange = true;
				filterC.FillOutsideRange = true;
			}
			FirstEntryPoint();
		}

		/// <summary>
		/// Mirrors radioInside_CheckedChanged: Outside sets FillOutsideRange to true on both
		/// filters, and Inside sets it to false.
		/// </summary>
		private void radioOutside_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioOutside.Checked) {
				filter.FillOutsideRange = true;
				filterC.FillOutsideRange = true;
			}
			else {
				filter.FillOutsideRange = false;
				filterC.FillOutsideRange = false;
			}

			FirstEntryPoint();
		}
	}
}

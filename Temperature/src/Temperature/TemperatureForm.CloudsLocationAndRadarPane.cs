/*
 * Handles the main window's sky, location and radar pane. A cloud group read from the report text
 * becomes a cover index, which goes to a day or a night field depending on sunrise and sunset. The
 * location dialog swaps the station and resets radar state before forcing an update. The form
 * paint draws the fixed frames and the twilight and sun table. The radar box and zoom box share
 * _mouseX/_mouseY, mouseZoomX/Y, rectXsize/rectYsize, zoom and the _picMoving and zooming flags.
 * Click and double-click switch follow-the-mouse mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Xml.Schema;
using Microsoft.Win32;
using System.Resources;
using MetWeather;

namespace Temperature
{
	public partial class TemperatureForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Turns a code produced by Clds into a cover index from "0" to "4". The index goes to
		/// toolCloudsD in daytime and to toolCloudsN otherwise. An empty string, or a code not
		/// listed, leaves both fields unchanged.
		/// </summary>
		void parseClouds(string cl) {
			if(cl != "") {
				double fNow = timeNow.TimeOfDay.TotalHours;
				double fSunRise = sunrise.TimeOfDay.TotalHours;
				double fSetting = sunset.TimeOfDay.TotalHours;
				// Only times of day are compared and the dates are ignored. For example, at 14.5 h
				// with sunrise at 6.25 h and sunset at 19.75 h, sr is -8.25 and sset is 5.25, so
				// the day branch runs. Exactly at sunrise or sunset counts as night.
				double sr = fSunRise - fNow;
				double sset = fSetting - fNow;
				if(sset > 0 && sr < 0) {
					// Daytime
					toolDay = true;
					switch(cl) {
						case "CLR":
						toolCloudsD = "0";
						break;
						case "SKC":
						toolCloudsD = "0";
						break;
						case "FEW":
						toolCloudsD = "1";
						break;
						case "SCT":
						toolCloudsD = "1";
						break;
						case "BKN":
						toolCloudsD = "2";
						break;
						case "OVC":
						toolCloudsD = "3";
						break;
						case "UNA":
						toolCloudsD = "4";
						break;
					}
				} else {
					toolDay = false;
					switch(cl) {
						case "CLR":
						toolCloudsN = "0";
						break;
						case "SKC":
						toolCloudsN = "0";
						break;
						case "FEW":
						toolCloudsN = "1";
						break;
						case "SCT":
						toolCloudsN = "1";
						break;
						case "BKN":
						toolCloudsN = "2";
						break;
						case "OVC":
						toolCloudsN = "3";
						break;
						case "UNA":
						toolCloudsN = "4";
						break;
					}
				}
			}
			// With no station code, both fields are forced to "4", the same index as "UNA",
			// whatever cl held.
			if(zipcodeBox.Text.Length == 0) {
				toolCloudsN = "4";
				toolCloudsD = "4";
			}
		}
		/// <summary>
		/// Reads the cloud group from the report text and stores the result in Clouds and returns
		/// it. MetarRegex returning "error" is treated as no match.
		/// </summary>
		public string Clds(string page) {
			Clouds = "";
			// Alternation splits at each |, so each branch allows its last letter to be missing
			// ("OVC?" also matches "OV"). Only the BKN branch takes the up to three digit height
			// suffix.
			string cloudRegex = "OVC?|CLR?|SKC?|FEW?|SCT?|BKN?\\d?\\d?\\d?";
			string cloudCheckI =  "OVC\\d?\\d?\\d?";
			string cloudVerticalVisI =  "VV?\\d?\\d?\\d?\\d?\\d?";
			string cloudMatch = MetarRegex(page, cloudRegex);
			string overcastMatch = MetarRegex(page, cloudCheckI);
			string verticalVisMatch = MetarRegex(page, cloudVerticalVisI);
			string cloudCode = "";
			string overcastCode = "";
			string verticalVisCode = "";

			// A match shorter than three characters, such as "OV", leaves cloudCode empty, so no
			// case below matches and Clouds stays "".
			if(cloudMatch != "error" && cloudMatch.Length >= 3) {
				cloudCode = cloudMatch.Substring(0, 3);
			}
			// The first two letters "VV" mark a vertical visibility group.
			if(verticalVisMatch != "error" && verticalVisMatch.Length >= 2) {
				verticalVisCode = verticalVisMatch.Substring(0, 2);
			}
			if(overcastMatch != "error" && overcastMatch.Length >= 3) {
				overcastCode = overcastMatch.Substring(0,3);
			}

			// For example, a match of "BKN025" gives cloudCode "BKN" and Clouds "BKN".
			if(cloudMatch != "error") {
				switch(cloudCode){
					case "CLR":
						Clouds = "CLR";
						break;
					case "SKC":
						Clouds = "SKC";
						break;
					case "FEW":
						Clouds = "FEW";
						break;
					case "SCT":
						Clouds = "SCT";
						break;
					case "BKN":
						Clouds = "BKN";
						break;
					case "OVC":
						Clouds = "OVC";
						break;
					case "err":
						Clouds = "UNA";
						break;
				}
			} else {
				// With no cloud group, a vertical visibility group counts as overcast and anything
				// else as unavailable.
				if(verticalVisCode == "VV") {
					Clouds = "OVC";
				} else {
					Clouds = "UNA";
				}
			}
			// An OVC group found anywhere overrides the code chosen above. A report holding both
			// FEW020 and OVC080 therefore ends as "OVC", whichever group cloudMatch returned.
			if(overcastCode == "OVC") {
				Clouds = "OVC";
			}
			return Clouds;
		}

		/// <summary>
		/// Opens the location dialog modally. Only when it closes with OK are the station, radar,
		/// coordinates, forecast and timezone copied in. Radar interaction is then reset, the
		/// extrema defaults are saved, and an immediate update runs before the timer is restarted.
		/// </summary>
		private void FindMetar_Click(object sender, System.EventArgs e)
		{
			Form2 locationForm = new Form2();
			locationForm.MyParentForm = this;
			// TopMost is dropped while the dialog is open and restored at the end, whatever the
			// dialog result.
			if(Topmost.Checked == true) {
				this.TopMost = false;
			}
			// The code is captured before the dialog, so a change of station can be detected
			// afterwards.
			oldMetCode = zipcodeBox.Text.Trim();
			locationForm.ShowDialog();
			if(locationForm.DialogResult == DialogResult.OK) {
				CityLocation.Text = locationForm.City.Trim()+", "+locationForm.State;
				zipcodeBox.Text = locationForm.Metar.Trim();
				// Cached jpg frames are deleted only when the station actually changed and the
				// data folder exists.
				if(oldMetCode != zipcodeBox.Text && System.IO.Directory.Exists(Application.StartupPath + "\\data")) {
					// the local loop belongs to the old station: start the new station's radar afresh
					foreach(string frame in System.IO.Directory.GetFiles(Application.StartupPath + "\\data", "*.jpg"))
						System.IO.File.Delete(frame);
					imgCtrl.Image = null;
				}
				RadImage = locationForm.RadURL;
				RadCity = locationForm.RadCityL;
				MetLat = locationForm.MetSaveLat;
				MetLong = locationForm.MetSaveLong;
				ForecastLoc = locationForm.ForcastCodeURL;
				ForecastC = locationForm.ForecastC;
				tz = locationForm.tZone;
				// bool.Parse accepts only "True" or "False" in any case and throws for any other
				// text, including null.
				ShowPreview = bool.Parse(locationForm.ShowImage);
				// Leaves follow-mouse mode, cancels any pending zoom paint and unchecks the radar
				// option before refreshing.
				this._picMoving = false;
				zooming = false;
				this.RadarCB.Checked = false;
				this.zoomLevelA.Enabled = true;
				Interface.Enabled = true;
				fullCityName = CityLocation.Text;
				reportTime = MetTime.Text;
				SaveDefaultExtrema();
				// The year, month and week long-term extrema are reset only when restoreExtrema is
				// false.
				if(!restoreExtrema) {
					SaveDefaultExtremaLT("extremaLTY");
					SaveDefaultExtremaLT("extremaLTM");
					SaveDefaultExtremaLT("extremaLTW");
				}
				// Calls the update handler directly with a null sender, then UpdateTimer.
				this.updateNowButton_Click(null, EventArgs.Empty);
				UpdateTimer();
			}
			if(Topmost.Checked == true) {
				this.TopMost = true;
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			string text = "Are you sure you want to exit?";
			string caption = "MetWeather Confirmation";
			System.Windows.Forms.DialogResult result;
			// A default Message has Msg 0. The prompt shows whenever m.Msg differs from 0x0010
			// after base.WndProc returns.
			System.Windows.Forms.Message m = new System.Windows.Forms.Message() ;
			base.WndProc( ref m ) ;
			if(m.Msg != 0x0010) {
				result = System.Windows.Forms.MessageBox.Show(this, text, caption, System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button1);
				if(result == System.Windows.Forms.DialogResult.Yes){
					// Settings are saved before the worker threads are stopped and the application
					// exits.
					SaveSettings();
					// The two threads are stopped only when a station code is set and
					// ConnectionsError is false.
					if(zipcodeBox.Text.Length != 0 && ConnectionsError == false) {
						firstThread.Kill() ;
						secondThread.Kill() ;
					}
					// Disposing the NotifyIcon removes it from the notification area before
					// Application.Exit.
					notifyIcon1.Dispose();
					ExitConfirmed = true;
					System.Windows.Forms.Application.Exit();
				}
			}
		}

		private void imgCtrl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		/// <summary>
		/// Builds one closed path of four edges and four corner arcs, each arc a quarter of a
		/// circle of diameter radius * 2. For example, X 16, Y 391 and radius 8 give 16 by 16 arc
		/// squares at each corner. The outline is drawn first and the fill second, so the fill
		/// covers the inner half of the stroke. The brush b is not touched when fill is false.
		/// </summary>
		public void DrawRoundRect(Graphics g, Pen p, float X, float Y, float width, float height, float radius, bool fill, SolidBrush b){
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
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

		/// <summary>
		/// Draws fixed decorations in client pixels: frame lines, borders that depend on DataFace,
		/// an icon placeholder on empty image boxes, the four-column twilight and sun table, and
		/// translucent rounded panels. Moving any control means editing these coordinates.
		/// </summary>
		private void TemperatureForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			Pen p1  = new Pen(Color.FromArgb(128, 128, 128), 1);
			Pen p3  = new Pen(Color.FromArgb(128, 128, 128), 2);
			e.Graphics.DrawLine(p1, 16, 377, 233, 377);
			e.Graphics.DrawLine(p1, 16, 377, 16, 347);
			e.Graphics.DrawLine(p1, 233, 377, 233, 347);
			// "O" and "L" draw the same frames and differ only in which background control is
			// invalidated; "G" draws a single line, and any other value draws none of these.
			if(DataFace == "O") {
				Pen p5  = new Pen(Color.FromArgb(128, 128, 128), 4);
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				Pen p5_5  = new Pen(Color.FromArgb(192, 192, 192), 4);
				SolidBrush rcbrush = new SolidBrush(Color.FromArgb(100, 211, 211, 211));
				DrawRoundRect(e.Graphics, p5_5, 380, 89, 65, 137, 8, true, rcbrush);
				p5_5.Dispose();
				rcbrush.Dispose();
				e.Graphics.DrawRectangle(p5, 14, 90, 368, 136);
				p5.Dispose();
				OrangeBG.Invalidate();
			}
			if(DataFace == "L") {
				Pen p6  = new Pen(Color.FromArgb(128, 128, 128), 4);
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				Pen p6_5  = new Pen(Color.FromArgb(192, 192, 192), 4);
				SolidBrush rcbrush2 = new SolidBrush(Color.FromArgb(100, 211, 211, 211));
				DrawRoundRect(e.Graphics, p6_5, 380, 89, 65, 137, 8, true, rcbrush2);
				p6_5.Dispose();
				rcbrush2.Dispose();
				e.Graphics.DrawRectangle(p6, 14, 90, 368, 136);
				p6.Dispose();
				LCDBg.Invalidate();
			}
			if(DataFace == "G") {
				Pen p8  = new Pen(Color.FromArgb(220, 220, 220), 1);
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				e.Graphics.DrawLine(p8, 12, 89, 436, 89);
				p8.Dispose();
			}

			Rectangle rct = new Rectangle(32,28,40,40);
			Rectangle rct2 = new Rectangle(40,8,40,40);
			// The icon is drawn through CreateGraphics, so it is not kept and disappears when the
			// box next repaints.
			if(imgCtrl.Image == null) {
				using (Graphics ig = imgCtrl.CreateGraphics()) ig.DrawIcon(this.Icon, rct);
				using (Graphics ig = imgCtrlZoom.CreateGraphics()) ig.DrawIcon(this.Icon, rct);
			}
			if(imgCtrlZoom.Image == null) {
				using (Graphics ig = imgCtrlZoom.CreateGraphics()) ig.DrawIcon(this.Icon, rct);
			}
			if(imgCrtlNation.Image == null) {
				using (Graphics ig = imgCrtlNation.CreateGraphics()) ig.DrawIcon(this.Icon, rct2);
			}
            // Four header cells 41 pixels wide start at x 98, 139, 180 and 221 and end at 262.
            // They match the divider lines drawn below and the outer frame from 12 to 262.
            System.Drawing.Drawing2D.LinearGradientBrush myLinearGradientBrush1 = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(98, 33, 41, 45), Color.FromArgb(80, 0, 191, 255), Color.FromArgb(50, 0, 0, 255), 180F, false);
			System.Drawing.Drawing2D.LinearGradientBrush myLinearGradientBrush2 = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(139, 33, 41, 45), Color.FromArgb(80, 255, 255, 0), Color.FromArgb(80, 0, 191, 255), 180F, false);
			System.Drawing.Drawing2D.LinearGradientBrush myLinearGradientBrush3 = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(180, 33, 41, 45), Color.FromArgb(80, 0, 191, 255), Color.FromArgb(80, 255, 255, 0), 180F, false);
			System.Drawing.Drawing2D.LinearGradientBrush myLinearGradientBrush4 = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(221, 33, 41, 45), Color.FromArgb(50, 0, 0, 255), Color.FromArgb(80, 0, 191, 255), 180F, false);
			SolidBrush leftDrawBrush = new SolidBrush(Color.FromArgb(150, 220, 220, 220));
			e.Graphics.FillRectangle(myLinearGradientBrush1, new Rectangle(98, 33, 41, 45));
			e.Graphics.FillRectangle(myLinearGradientBrush2, new Rectangle(139, 33, 41, 45));
			e.Graphics.FillRectangle(myLinearGradientBrush3, new Rectangle(180, 33, 41, 45));
			e.Graphics.FillRectangle(myLinearGradientBrush4, new Rectangle(221, 33, 41, 45));
			e.Graphics.FillRectangle(leftDrawBrush, new Rectangle(13, 33, 85, 15));
			myLinearGradientBrush1.Dispose();
			myLinearGradientBrush2.Dispose();
			myLinearGradientBrush3.Dispose();
			myLinearGradientBrush4.Dispose();
			leftDrawBrush.Dispose();
			e.Graphics.DrawRectangle(p1, 12, 33, 250, 45);
			e.Graphics.DrawLine(p3, 12, 48, 262, 48);
			e.Graphics.DrawLine(p1, 12, 63, 262, 63);

			e.Graphics.DrawLine(p1, 98, 33, 98, 78);
			e.Graphics.DrawLine(p1, 139, 33, 139, 78);
			e.Graphics.DrawLine(p1, 180, 33, 180, 78);
			e.Graphics.DrawLine(p1, 221, 33, 221, 78);

			// The first row shows the twiRise, sunrise, sunset and twiSet values. The second row
			// is labelled with twiRise2's weekday and shows the values ending in 2.
			e.Graphics.DrawString("Today", new Font("Control", 7), new SolidBrush(Color.Black), 13, 50);
			e.Graphics.DrawString(twiRise2.DayOfWeek.ToString(), new Font("Control", 7), new SolidBrush(Color.Black), 13, 65);
			e.Graphics.DrawString("Twilight", new Font("Control", 7), new SolidBrush(Color.Black), 100,34);
			e.Graphics.DrawString("Sunrise", new Font("Control", 7), new SolidBrush(Color.Black), 142,34);
			e.Graphics.DrawString("Sunset", new Font("Control", 7), new SolidBrush(Color.Black), 183,34);
			e.Graphics.DrawString("Twilight", new Font("Control", 7), new SolidBrush(Color.Black), 223,34);
			// "HH:mm:ss" always gives 24-hour time, while ToShortTimeString follows the current
			// culture's format.
			if(Hour24Format) {
				e.Graphics.DrawString(twiRise.ToString("HH:mm:ss"), new Font("Control", 7), new SolidBrush(Color.Black), 99,49);
				e.Graphics.DrawString(sunrise.ToString("HH:mm:ss"), new Font("Control", 7), new SolidBrush(Color.Black), 140,49);
				e.Graphics.DrawString(sunset.ToString("HH:mm:ss"), new Font("Control", 7), new SolidBrush(Color.Black), 181,49);
				e.Graphics.DrawString(twiSet.ToString("HH:mm:ss"), new Font("Control", 7), new SolidBrush(Color.Black), 222,49);

				e.Graphics.DrawString(twiRise2.ToString("HH:mm:ss"), new Font("Control", 7), new SolidBrush(Color.Black), 99,64);
				e.Graphics.DrawString(sunrise2.ToString("HH:mm:ss"), new Font("Control", 7), new SolidBrush(Color.Black), 140,64);
				e.Graphics.DrawString(sunset2.ToString("HH:mm:ss"), new Font("Control", 7), new SolidBrush(Color.Black), 181,64);
				e.Graphics.DrawString(twiSet2.ToString("HH:mm:ss"), new Font("Control", 7), new SolidBrush(Color.Black), 222,64);
			} else {
				e.Graphics.DrawString(twiRise.ToShortTimeString(), new Font("Control", 7), new SolidBrush(Color.Black), 99,49);
				e.Graphics.DrawString(sunrise.ToShortTimeString(), new Font("Control", 7), new SolidBrush(Color.Black), 140,49);
				e.Graphics.DrawString(sunset.ToShortTimeString(), new Font("Control", 7), new SolidBrush(Color.Black), 181,49);
				e.Graphics.DrawString(twiSet.ToShortTimeString(), new Font("Control", 7), new SolidBrush(Color.Black), 222,49);

				e.Graphics.DrawString(twiRise2.ToShortTimeString(), new Font("Control", 7), new SolidBrush(Color.Black), 99,64);
				e.Graphics.DrawString(sunrise2.ToShortTimeString(), new Font("Control", 7), new SolidBrush(Color.Black), 140,64);
				e.Graphics.DrawString(sunset2.ToShortTimeString(), new Font("Control", 7), new SolidBrush(Color.Black), 181,64);
				e.Graphics.DrawString(twiSet2.ToShortTimeString(), new Font("Control", 7), new SolidBrush(Color.Black), 222,64);
			}
			p1.Dispose();
			p3.Dispose();
			// This 4-pixel pen outlines the small boxes and the rounded panels, and it is disposed
			// only after all of them are drawn.
			Pen p = new Pen(Color.FromArgb(192, 192, 192), 4);
			e.Graphics.DrawRectangle(p, 35, 401, 38, 38);
			e.Graphics.DrawRectangle(p, 35, 449, 38, 38);
			e.Graphics.DrawRectangle(p, 96, 401, 38, 38);
			e.Graphics.DrawRectangle(p, 96, 449, 38, 38);
			e.Graphics.DrawRectangle(p, 160, 401, 38, 38);
			e.Graphics.DrawRectangle(p, 160, 449, 38, 38);
			e.Graphics.DrawRectangle(p, 214, 396, 50, 50);
			e.Graphics.DrawRectangle(p, 221, 451, 35, 35);
			e.Graphics.DrawRectangle(p, 305, 400, 38, 38);
			e.Graphics.DrawRectangle(p, 305, 448, 38, 38);
			e.Graphics.DrawRectangle(p, 382, 374, 50, 50);
			e.Graphics.DrawRectangle(p, 382, 436, 50, 50);
			e.Graphics.DrawRectangle(p, 373, 262, 67, 48);
			e.Graphics.DrawRectangle(p, 373, 314, 67, 48);
			// An alpha of 100 keeps the panel fills translucent over the form background.
			SolidBrush rbrush = new SolidBrush(Color.FromArgb(100, 176, 224, 230));
			SolidBrush rbrush2 = new SolidBrush(Color.FromArgb(100, 255, 182, 193));
			SolidBrush rbrush3 = new SolidBrush(Color.FromArgb(100, 152, 251, 152));
			SolidBrush grbrushCl = new SolidBrush(Color.FromArgb(50, 192, 192, 192));
			DrawRoundRect(e.Graphics, p, 16, 391, 264, 102, 8, true, rbrush);
			DrawRoundRect(e.Graphics, p, 290, 391, 67, 102, 8, true, rbrush2);
			DrawRoundRect(e.Graphics, p, 367, 257, 78, 236, 8, true, rbrush3);
			DrawRoundRect(e.Graphics, p, 240, 320, 117, 55, 8, true, grbrushCl);
			p.Dispose();
			rbrush.Dispose();
			rbrush2.Dispose();
			rbrush3.Dispose();
			grbrushCl.Dispose();
		}

		/// <summary>
		/// Shows the hand cursor only when a national image is loaded.
		/// </summary>
		private void imgCrtlNation_MouseEnter(object sender, System.EventArgs e){
			if(imgCrtlNation.Image != null) {
				this.Cursor = System.Windows.Forms.Cursors.Hand;
			}
		}
		private void imgCrtlNation_MouseLeave(object sender, System.EventArgs e){
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
		private void imgCtrl_MouseEnter(object sender, System.EventArgs e)
		{
			// Shows the move cursor only in follow-mouse mode while LockRadarImg is false.
			if(this._picMoving == true && this.LockRadarImg == false) {
				this.Cursor = System.Windows.Forms.Cursors.SizeAll;
			} else {
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		private void imgCtrl_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void imgCtrl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		/// <summary>
		/// In follow-mouse mode, stores the cursor in imgCtrl client coordinates and derives
		/// mouseZoomX/Y for the zoom box. imgCtrl is refreshed first, and Refresh paints at once,
		/// so rectXsize/rectYsize are recomputed before imgCtrlZoom paints.
		/// </summary>
		private void imgCtrl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (imgCtrl.Image != null) {
				float rxIMG = 0, ryIMG = 0;
				// These are image pixels per control pixel; for example, an image 424 wide in a
				// control 212 wide gives 2.
				rxIMG = imgCtrl.Image.PhysicalDimension.Width / imgCtrl.Size.Width;
				ryIMG = imgCtrl.Image.PhysicalDimension.Height / imgCtrl.Size.Height;
				float pbZoomcc = -1;
				float pbZoomrr = -1;
				Point p = Cursor.Position;
				if (_picMoving) {
					Point inpoint = imgCtrl.PointToClient(p);
					_mouseX = inpoint.X;
					_mouseY = imgCtrl.PointToClient(p).Y;
					// With pbZoomcc and pbZoomrr at -1, this is (x * rx + 1) / zoom and (-y * ry -
					// 1) / zoom. With x 50, y 40, ratios 2 and zoom 2, that gives 50.5 and -40.5,
					// and the Y value is stored negated.
					mouseZoomX = ((_mouseX * rxIMG) - pbZoomcc) / zoom;
					mouseZoomY = ((_mouseY * -ryIMG) + pbZoomrr) / zoom;
					imgCtrl.Refresh();
					imgCtrlZoom.Refresh();
				}
			}
		}

		/// <summary>
		/// Picks one of three drawings: the whole scaled image in follow-mouse mode, otherwise a
		/// crop around the last mouse point. The crop branch that runs while zooming is set also
		/// clears the flag.
		/// </summary>
		private void imgCtrlZoom_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics gg = e.Graphics;
			Image img  = imgCtrl.Image;
			// Fills the form's client rectangle; clipping limits the black to this box.
			gg.FillRectangle(Brushes.Black, this.ClientRectangle);
			gg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			gg.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			gg.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			// SourceCopy makes image pixels replace the black, including alpha, rather than blend
			// with it.
			gg.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
			gg.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			if (img != null && _picMoving) {
				float fX = -mouseZoomX + (imgCtrl.Width / zoom) * zoom / 2.0f + 1f;
				// mouseZoomY is added here because MouseMove stored it negated.
				float fY = mouseZoomY + (imgCtrl.Height / zoom) * zoom / 2.0f - 1f;
				gg.DrawImage(img, fX, fY, imgCtrl.Image.Width / zoom, imgCtrl.Image.Height / zoom);
			} else {
				// The crop is rectXsize by rectYsize scaled by image pixels per 106 by 96 display
				// pixel, centred on the last mouse point and shifted by zoom. For example, a 424
				// by 384 image gives rate 4, rectXsize 20 gives an 80-pixel crop, and _mouseX 50
				// gives srcX 160.
				if (img != null && !_picMoving && !zooming) {
					float penwidth = 1.0f;
					float rateX = imgCtrl.Image.Width / 106.00f;
					float rateY = imgCtrl.Image.Height / 96.00f;
					float zz = zoom;
					float cXsz = rectXsize * rateX;
					float cYsz = rectYsize * rateY;
					float cXpos = _mouseX * rateX;
					float cYpos = _mouseY * rateY;
					float srcX = cXpos - (cXsz / 2);
					float srcY = cYpos - (cYsz / 2);
					Point leftP = new Point(0, 0);
					Point rightP = new Point(106, 0);
					Point bottomP = new Point(0, 96);
					// Three points give the upper-left, upper-right and lower-left corners, so the
					// crop is stretched to 106 by 96.
					Point[] destPoints = { leftP, rightP, bottomP };
					Rectangle srcRect = new Rectangle(((int)srcX + (int)zz - ((int)penwidth / 2)), ((int)srcY + (int)zz - ((int)penwidth / 2)), (int)cXsz + (int)penwidth, (int)cYsz + (int)penwidth);
					gg.DrawImage(img, destPoints, srcRect, GraphicsUnit.Pixel);
					memMousePosX = srcX;
					memMousePosY = srcY;
				} else {
					// The same crop as above, but zooming is reset after this single paint, so
					// only the first paint after a zoom request takes this branch.
					if (img != null && !_picMoving && zooming) {
						float penwidth = 1.0f;
						float rateX = imgCtrl.Image.Width / 106.00f;
						float rateY = imgCtrl.Image.Height / 96.00f;
						float zz = zoom;
						float cXsz = rectXsize * rateX;
						float cYsz = rectYsize * rateY;
						float cXpos = _mouseX * rateX;
						float cYpos = _mouseY * rateY;
						float srcX = cXpos - (cXsz / 2);
						float srcY = cYpos - (cYsz / 2);
						Point leftP = new Point(0, 0);
						Point rightP = new Point(106, 0);
						Point bottomP = new Point(0, 96);
						Point[] destPoints = { leftP, rightP, bottomP };
						Rectangle srcRect = new Rectangle(((int)srcX + (int)zz - ((int)penwidth / 2)), ((int)srcY + (int)zz - ((int)penwidth / 2)), (int)cXsz + (int)penwidth, (int)cYsz + (int)penwidth);
						gg.DrawImage(img, destPoints, srcRect, GraphicsUnit.Pixel);
						memMousePosX = srcX;
						memMousePosY = srcY;
						zooming = false;
					}
				}
			}
		}

		/// <summary>
		/// Draws the red zoom rectangle around the last mouse point and sets the shared
		/// rectXsize/rectYsize. For example, a 106-wide control, a 424-wide image and zoom 2 give
		/// 106 / 424 * 106 * 2 = 53.
		/// </summary>
		private void imgCtrl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics gg = e.Graphics;
			if (imgCtrl.Image != null) {
				rectXsize = ((float)imgCtrl.Width / (float)imgCtrl.Image.Width) * imgCtrl.Width * zoom;
				rectYsize = ((float)imgCtrl.Height / (float)imgCtrl.Image.Height) * imgCtrl.Height * zoom;
				Pen drawPen = new Pen(Brushes.Red, 1.0f);
				gg.DrawRectangle(drawPen, (_mouseX - rectXsize / 2.0f) - 1f, _mouseY - rectYsize / 2.0f, rectXsize, rectYsize - 1);
				float imgw = 142.966523f;
				float mx = imgw / imgCtrl.Image.Width;
				float rateX = imgCtrl.Image.Width / 106.00f;
				float rateY = imgCtrl.Image.Height / 96.00f;
				rectXsize = ((float)imgCtrl.Width / (float)imgCtrl.Image.Width) * imgCtrl.Width * zoom;
				rectYsize = ((float)imgCtrl.Height / (float)imgCtrl.Image.Height) * imgCtrl.Height * zoom;
				float rectX = rectXsize * rateX;
				// The image width cancels out, so this equals rectXsize * 142.966523 * 2 / 106. A
				// rectXsize of 53 gives about 142.97, which is shown as "142 mi".
				float zWS = (rectX * mx * 2.0f);
				int aZ = (int)zWS;
				this.zoomLabel.Text = aZ.ToString()+" mi";
				drawPen.Dispose();
			}
		}

		/// <summary>
		/// Toggles follow-mouse mode, but only when an image is loaded. Leaving the mode copies the
		/// zoom point into memMousePos and repaints the rectangle.
		/// </summary>
		private void imgCtrl_DoubleClick(object sender, System.EventArgs e)
		{
			if (imgCtrl.Image != null) {
				rectXsize = ((float)imgCtrl.Width / (float)imgCtrl.Image.Width) * imgCtrl.Width * zoom;
				rectYsize = ((float)imgCtrl.Height / (float)imgCtrl.Image.Height) * imgCtrl.Height * zoom;
				System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
				if (_picMoving) {
					toolTip1.SetToolTip(this.imgCtrl, null);
					_picMoving = false;
					this.Cursor = System.Windows.Forms.Cursors.Hand;
					memMousePosX = mouseZoomX;
					memMousePosY = mouseZoomY;
					imgCtrl.Refresh();
				} else {
					_picMoving = true;
					this.Cursor = System.Windows.Forms.Cursors.Cross;
				}
			}
		}

		/// <summary>
		/// Only leaves follow-mouse mode and never enters it. It keeps the zoom point, flags the
		/// radar for repaint when TemperatureLocRadar is set, and saves settings.
		/// </summary>
		private void imgCtrl_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
			if (_picMoving) {
				toolTip1.SetToolTip(this.imgCtrl, null);
				_picMoving = false;
				this.Cursor = System.Windows.Forms.Cursors.Hand;
				memMousePosX = mouseZoomX;
				memMousePosY = mouseZoomY;
				if(TemperatureLocRadar) {
					// Repaint the map here
					FormTool.paintRadar = true;
				}
				this.SaveSettings();
			}
			// Runs a full collection and blocks until pending finalizers finish, on every click.
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}
	}
}

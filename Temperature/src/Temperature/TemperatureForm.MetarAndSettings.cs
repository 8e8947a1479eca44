/*
 * Fetches a METAR text report for the station code typed in zipcodeBox and parses it into
 * temperature, dew point, humidity, pressure, wind, heat index, wind chill and clouds, which are
 * written to row 1 of grid1 under the labels in row 0. After each fetch, MetarInit saves settings,
 * rolls the daily, weekly, monthly and yearly extremes over using persisted edge flags, sets up
 * the taskbar pop-up and redraws the tray icon through UpdateTaskBar. OnTimerEvent and the update
 * button each start FirstEntryPoint on a new thread, and UpdateTimer sets the timer period from
 * the radio flags. Settings round-trip through an XML file: SaveSettings writes one element per
 * field, and LoadSettings assigns each text node by the name of the element it sits in. Closing
 * asks for confirmation, then saves settings, kills the worker threads and disposes the tray icon.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using System.Threading;
using System.Text.RegularExpressions;
using CustomUIControls;
using Metar;
using SourceGrid2;
using MetWeather;
using WorkerThreadClass;
using LogFile;

namespace Temperature
{
    public partial class TemperatureForm : System.Windows.Forms.Form
    {
			#region MetarCode
			private void MetarInit()
			{
				String trayText = "Right-Click for weather pop-up\nClick to restore";
				// Every parsed field is cleared first, so WindDir stays empty on a calm report,
				// because it is only reassigned when the wind is nonzero.
				time = "";
				temperature = "";
				dew = "";
				RH = "";
				BA = "";
				WindSpeeds = "";
				WindS = "";
				GustsS = "";
				WindDir = "";
				HeatIndex = "";
				WindChill = "";
				Clouds = "";
				String TimeText = "";
				wpage = "";
				// row 0
				this.grid1.setValue(0, 0, "Temperature");
				this.grid1.setValue(0, 1, "Dew Point");
				this.grid1.setValue(0, 2, "Relative Humidity");
				this.grid1.setValue(0, 3, "Barometric Pressure");
				this.grid1.setValue(0, 4, "Wind Speed");
				this.grid1.setValue(0, 5, "Wind Gusts");
				this.grid1.setValue(0, 6, "Heat Index");
				this.grid1.setValue(0, 7, "Wind Chill");
				// The column order 0 to 7 set here must match the row 1 values written in both
				// branches below.
				this.grid1.Invalidate();
				// Request Metar Data.
				String report = UpdateTemperature(MetarURL);
			
				// On "ERROR", wpage keeps the empty string assigned above, so the length test
				// below sends control to the failure branch.
				if (report != "ERROR")
				{
					// Parentheses and braces are stripped from the whole report before any
					// parsing, so every helper below sees only the stripped text.
					wpage = report.Replace(")", "").Replace("(", "").Replace("}", "").Replace("{", "");              		
				}
				MetTime.Text = "Retrieving Current Conditions...";
				// The length guard rejects an empty or very short response as well as the error
				// marker.
				if (wpage != "ERROR" && wpage.Length > 10)
				{
	
					// Metartime may return "ERROR"; parsing still continues, and only the status
					// text changes.
					time = Metartime(wpage);	
					TimeText = "Reported Time: "+time;
					if (time == "ERROR")
					{
						MetTime.Text = "Data not correct. Retrying...";					
					}
					// Drops everything before the first occurrence of the uppercased station code,
					// which is the same form used in the URL. For example, "header KXYZ 121856Z
					// ..." becomes "KXYZ 121856Z ...", so later helpers start at the station code.
					int nameL = wpage.IndexOf(zipcodeBox.Text.ToUpper(), 0);
					string nameS = wpage.Substring(0, nameL);
					wpage = wpage.Remove(0, nameS.Length);
			
					temperature = Temp(wpage);
					dew = Dew(wpage);
					// Relative humidity and heat index both need temperature and dew point; "--"
					// is the marker for a value the helpers could not read.
					if (temperature != "--" && dew != "--")
					{
						RH = RelH(wpage, temperature, dew);
						HeatIndex = HI(wpage, temperature, RH);
					}
					else
					{
						RH = "--";
						HeatIndex = "N/A";
					}
					BA = Barom(wpage);
					// Wind returns speed and gust packed as "speed|gust". For "12|20", place is 2
					// and skip is 5-2-1=2, which gives WindS "12" and GustsS "20".
					WindSpeeds = Wind(wpage);
					int place = WindSpeeds.IndexOf("|", 0);
					int skip = WindSpeeds.Length - place - 1;
					WindS = WindSpeeds.Substring(0, place);
					GustsS = WindSpeeds.Substring(place+1, skip);
					// "N/A", "0" and "0.0" all count as calm, and the direction is looked up only
					// when the wind is not calm.
					if (WindS != "N/A" && WindS != "0" && WindS != "0.0")
					{
						WindDir = WindDirection(wpage);
					}
					if (temperature != "--" && dew != "--")
					{
						// Wind chill takes the same temperature and dew guard as heat index,
						// although only temperature and wind values are passed.
						WindChill = WC(wpage, temperature, WindS, GustsS);
					}
					else
					{
						WindChill = "N/A";
					}
					Clouds = Clds(wpage);		
					// The cloud string goes to parseClouds before the day and night cloud index
					// fields are read below.
					parseClouds(Clouds);
					if (TemperatureLocClouds)
					{
						IconClouds.Invalidate();	
						MetWeather.FormTool.paintClouds = true;
						MetWeather.FormTool.addClouds = true;
					}
					if (toolDay)
					{
						// "e" marks a cloud index already used by the pop-up, which is set after
						// use further down. An empty or used slot is refilled from the latest tool
						// index, so the pop-up gets a fresh image once per fetch.
						if (taskCloudsD == "e" || taskCloudsD == "")
						{
							taskCloudsD = toolCloudsD;
						}
					}
					else
					{
						if (taskCloudsN == "e" || taskCloudsN == "")
						{
							taskCloudsN = toolCloudsN;
						}
					}
					notifyIcon1.Text = trayText;
					MetTime.Text = TimeText;
					reportTime = TimeText;
					// row 1
					this.grid1.setValue(1, 0, temperature+"°F");									
					this.grid1.setValue(1, 1, dew+ "°F");
					this.grid1.setValue(1, 2, RH+"%");
					this.grid1.setValue(1, 3, BA+"  inHg");
	
					// Uses the same calm test as above; a calm reading shows "Calm" in place of a
					// number and direction.
					if (WindS != "N/A" && WindS != "0" && WindS != "0.0")
					{
						this.grid1.setValue(1, 4, WindS+"  mph "+WindDir);
					}
					else
					{
						this.grid1.setValue(1, 4, "Calm");
					}
					// Gusts are judged calm on their own value but reuse the wind direction.
					if (GustsS != "N/A" && GustsS != "0" && GustsS != "0.0")
					{
						this.grid1.setValue(1, 5, GustsS+"  mph "+WindDir);
					}
					else
					{
						this.grid1.setValue(1, 5, "Calm");
					}
					// Units are appended only to numeric values; "N/A" is shown bare.
					if (HeatIndex != "N/A")
					{
						this.grid1.setValue(1, 6, HeatIndex+"  °F");
					}
					else
					{
						this.grid1.setValue(1, 6, HeatIndex);
					}
					if (WindChill != "N/A")
					{
						this.grid1.setValue(1, 7, WindChill+"  °F");
					}
					else
					{
						this.grid1.setValue(1, 7, WindChill);
					}
					this.grid1.Invalidate();	
					IconClouds.Invalidate();			
				}
				else
				{
					// In the failure branch every cell gets a placeholder, and no parsing helper
					// is called.
					time = "--";
					temperature = "--";
					dew = "--";
					RH = "--";
					BA = "--";
					WindS = "Calm";
					GustsS = "Calm";
					Clouds = "";
					WindChill = "N/A";
					HeatIndex = "N/A";
					AllText = "Unavailable";
					notifyIcon1.Text = trayText;
					// ConnectionsError is set by UpdateTemperature when its request throws, which
					// separates a failed request from an unusable response.
					if (ConnectionsError == false)
					{
						TimeText = "ERROR: Conditions Unavailable. Waiting...";										
					}
					else
					{
						TimeText = "ERROR: No Internet Connection. Waiting...";										
					}
					MetTime.Text = TimeText;
					reportTime = TimeText;
					// row 1
					this.grid1.setValue(1, 0, temperature);									
					this.grid1.setValue(1, 1, dew);
					this.grid1.setValue(1, 2, RH);
					this.grid1.setValue(1, 3, BA);
	
					// WindS and GustsS are "Calm" here, which passes the test, so both cells show
					// "Calm" through the first branch.
					if (WindS != "N/A" && WindS != "0" && WindS != "0.0")
					{
						this.grid1.setValue(1, 4, WindS);
					}
					else
					{
						this.grid1.setValue(1, 4, "Calm");
					}
					if (GustsS != "N/A" && GustsS != "0" && GustsS != "0.0")
					{
						this.grid1.setValue(1, 5, GustsS);
					}
					else
					{
						this.grid1.setValue(1, 5, "Calm");
					}
					if (HeatIndex != "N/A")
					{
						this.grid1.setValue(1, 6, HeatIndex);
					}
					else
					{
						this.grid1.setValue(1, 6, HeatIndex);
					}
					if (WindChill != "N/A")
					{
						this.grid1.setValue(1, 7, WindChill);
					}
					else
					{
						this.grid1.setValue(1, 7, WindChill);
					}
					this.grid1.Invalidate();	
					IconClouds.Invalidate();					
					// Paints the form icon onto the three image controls through CreateGraphics;
					// that drawing is not retained and is lost at the controls' next repaint.
					Rectangle rectLoc = new Rectangle(28, 28, 40, 40);	
					Rectangle rectNation = new Rectangle(40,8,40,40);
					imgCtrlZoom.CreateGraphics().DrawIcon(this.Icon, rectLoc);
					imgCtrl.CreateGraphics().DrawIcon(this.Icon, rectLoc);					
					imgCrtlNation.CreateGraphics().DrawIcon(this.Icon, rectNation);
					// Radar stays disabled until a fetch with a real temperature re-enables it
					// further down.
					RadarCB.Enabled = false;
					updateButton.Enabled = true;
				}
				// Update every day
				DateTime systemDT = DateTime.Now;
				// Each rollover flag is set the first time its boundary is seen and cleared once
				// the boundary has passed, so each save runs once per boundary even though this
				// method runs every few minutes. For example, fetches at 00:05 and 00:25 both see
				// hour 0: the first saves and sets fHour, the second skips, and a fetch at 01:05
				// clears it. The flags are persisted, so a restart within the window does not save
				// again.
				int timeH = systemDT.Hour;
				int timeM = systemDT.Month;
				int timeY = systemDT.Year;
				int timeD = systemDT.Day;
				if (timeH == 0 && fHour == false)
				{
					SaveDefaultExtrema();
					fHour = true;
				}
				if (timeH != 0 && fHour == true)
				{
					fHour = false;
				}
				// Update on year end
				if (timeM == 1 && fYear == false)
				{
					// The yearly save fires on the first fetch in month 1, which is any day of
					// January and not only the first.
					SaveDefaultExtremaLT("extremaLTY");
					fYear = true;
				}
				if (timeM != 1 && fYear == true)
				{
					fYear = false;
				}
				// Update on month end
				if (timeD == 1 && fMonth == false)
				{
					// The monthly save fires on the first fetch of day 1 of any month.
					SaveDefaultExtremaLT("extremaLTM");
					fMonth = true;
				}
				if (timeD != 1 && fMonth == true)
				{
					fMonth = false;
				}
				// Update on week end
				if (systemDT.DayOfWeek == System.DayOfWeek.Monday && fWeek == false)
				{
					// Monday is the week boundary.
					SaveDefaultExtremaLT("extremaLTW");
					fWeek = true;
				}
				if (systemDT.DayOfWeek != System.DayOfWeek.Monday && fWeek == true)
				{
					fWeek = false;
				}
				// Saving here persists the rollover flags just changed.
				SaveSettings();
				try
				{
					// Only the "CC" skin reconfigures the pop-up, turning off the forecast, radar
					// and alert modes and turning on the grid mode.
					if (TaskSkin == "CC")
					{
						taskbarNotifier.Hide();
						taskbarNotifier.grid = true;
						taskbarNotifier.foreCast = false;
						taskbarNotifier.radLocal = false;
						taskbarNotifier.radUS = false;
						taskbarNotifier.nws = false;
						string pathName = Application.StartupPath+"/mwb/cg.bmp";
						LoadBitmap(pathName);
						taskbarNotifier.SetBackgroundBitmap(pathName, Color.FromArgb(255, 0, 255));
						taskbarNotifier.TitleRectangle = new Rectangle(20, 15, 300, 20);
						taskbarNotifier.ContentRectangle = new Rectangle(25, 35, 400, 20);
						// The day index takes priority over the night index. Only one is applied
						// per call, and the one used is marked "e".
						if (taskCloudsD != "e")
						{
							// int.Parse on the stored index throws on non-numeric text, and the
							// catch below logs the exception.
							taskbarNotifier.SetCloseBitmap(CloudsD.Images[int.Parse(taskCloudsD)],Color.FromArgb(255, 0, 255),new Point(21, 60));
							taskCloudsD = "e";
						}
						else if (taskCloudsN != "e")
						{	
							taskbarNotifier.SetCloseBitmap(CloudsN.Images[int.Parse(taskCloudsN)],Color.FromArgb(255, 0, 255),new Point(21, 60));
							taskCloudsN = "e";
						}
						AllText = MetTime.Text;
						taskTitle = CityLocation.Text;
						taskHead = "";
						taskbarNotifier.Refresh();
					}
				}
				catch (Exception e)
				{
					// A failure in pop-up setup is logged and does not stop the extrema saves or
					// the tray icon update below.
					MetLogStream.MetLog(e.ToString());
				}
				// Extremes are recorded only from a real reading, never from the "--" placeholder.
				if (temperature != "--")
				{
					SaveExtrema();
					SaveExtremaLT("extremaLTY");
					SaveExtremaLT("extremaLTM");
					SaveExtremaLT("extremaLTW");
					RadarCB.Enabled = true;
					updateButton.Enabled = true;
				}
				UpdateTaskBar();
				printD.Enabled = true;
				PPreview.Enabled = true;
				PrintSet.Enabled = true;
			}
			
			/// <summary>
			/// Returns the raw report text, "No Metar Code" when no station code is entered, or
			/// "ERROR" when any exception occurs. Every exception, including an HTTP error status,
			/// sets ConnectionsError and disables FindMetar, and a successful read enables it
			/// again.
			/// </summary>
			private String UpdateTemperature(string urlFile)
			{
				
				ConnectionsError = false;
				string result = "";
				try
				{
					if (zipcodeBox.Text.Length > 0)
					{
						string Location = zipcodeBox.Text;
						string LocationToUpper = Location.ToUpper();
						// The station code is uppercased and ".TXT" is appended, so "kxyz" becomes
						// the base URL followed by "KXYZ.TXT".
						urlFile = urlFile+LocationToUpper+".TXT";
						System.Net.WebRequest req = System.Net.WebRequest.Create(urlFile);
						req.Timeout = 10000;
						HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
						Stream respStream = resp.GetResponseStream();
						Encoding enc = System.Text.Encoding.GetEncoding("utf-8");
						StreamReader respStreamReader = new StreamReader(respStream, enc);
						char[] readBuffer = new char[512];
						// Reads UTF-8 text in 512-character chunks until Read returns 0 at the end
						// of the stream, then concatenates the chunks.
						int count = respStreamReader.Read(readBuffer, 0, 512);
						while (count > 0)
						{
							String ss = new String(readBuffer, 0, count);
							result += ss;
							count = respStreamReader.Read(readBuffer, 0, 512);
							}
						resp.Close();
						respStream.Close();
						FindMetar.Enabled = true;
						return result;
					}
					else
					{
						return "No Metar Code";
					}
				}
				catch (Exception) {
					 ConnectionsError = true;
					 FindMetar.Enabled = false;
					return "ERROR";
				}
			}
			
			#endregion
			/// <summary>
			/// Measures the drawn width of text more tightly than MeasureString. It draws the text
			/// plus a "|" right-aligned into a 32x1 white bitmap, offset up half a font height so
			/// the single pixel row cuts through the glyphs. It then scans left from column 31,
			/// subtracting one per column until it meets a non-white pixel. For example, a measured
			/// width of 20 with the bar found at x=27 takes five steps and returns 15.
			/// </summary>
			public static int MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
			{
				Bitmap bitmap = new Bitmap(32, 1, graphics);
				SizeF textSize = graphics.MeasureString(text, font);
				Graphics imageGraphics = Graphics.FromImage(bitmap);
				int width = (int)textSize.Width;
				if (imageGraphics != null)
				{
					imageGraphics.Clear(Color.White);
					imageGraphics.DrawString(text + "|", font, Brushes.Black, 32 - width, -font.Height/2);
					for (int x = 31; x >= 0; x--)
					{
						width--;
						Color c = bitmap.GetPixel(x, 0);
						if (c.R != 255)
						{
							break;
						}
					}
				}
				return width;
			}				
			private void UpdateTaskBar()
			{

				// An empty or over-long temperature, the "--" marker, or TemperatureLoc set all
				// skip the number icon. The tray then shows either the form icon or, when the
				// warning text differs from the no-warnings message, the first warning image.
				if (temperature.Length == 0 || temperature.Length > 7 || temperature == "--" || TemperatureLoc == true)
				{
					if (warning.Text == "     No Watches, Warnings, or Advisories...")
					{
						notifyIcon1.Icon = this.Icon;
					}
					else
					{
						Bitmap bitmap = (Bitmap)imageWarnIcon.Images[0];
						Graphics myGraphics = Graphics.FromImage(bitmap);
						IntPtr iconHandle = bitmap.GetHicon();
						Icon i = Icon.FromHandle(iconHandle);
						notifyIcon1.Icon = i;
						this.Refresh();
						// The handle from GetHicon is released with DestroyIcon, except once when
						// ExplorerCrash is set; that skip clears the flag.
						if (ExplorerCrash == false)
						{
							DestroyIcon(iconHandle);
						}
						else
						{
							ExplorerCrash = false;
						}
						bitmap.Dispose();
						myGraphics.Dispose();
					}
					FormTool.tempChange = true;
					return;
				}
				
				Bitmap toolIcon = new Bitmap(16, 16);
				SolidBrush myBrush = new SolidBrush(Color.Black);
				SolidBrush cold = new SolidBrush(Color.Blue);
				SolidBrush hot = new SolidBrush(Color.Red);
				Graphics graph = Graphics.FromImage(toolIcon);
				
				string number = temperature;
				int decpoint;
				decpoint = number.IndexOf('.');
				double realTemp;
				double roundTemp;

				// Only a temperature containing a decimal point is rounded and range-checked; an
				// integer string is drawn as given. Math.Round uses banker's rounding, so 72.5
				// becomes "72" and 73.5 becomes "74". A rounded value above 99.9 becomes a red
				// "!", and one below -9.9 becomes a blue "!".
				if (decpoint != -1)
				{
					realTemp = Double.Parse(number);
					roundTemp = Math.Round(realTemp, 0);
					number = ""+roundTemp;
					if (roundTemp > 99.9)
					{
						myBrush = hot;
						number = "!";
					}
					else
					{ 
						if (roundTemp < -9.9)
						{
							myBrush = cold;
							number = "!";
						}
					}	
				}
				StringFormat stringFormat = new StringFormat();
				// Only the later assignment, AntiAlias, takes effect.
				graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				stringFormat.FormatFlags = StringFormatFlags.NoClip;
				stringFormat.Alignment = StringAlignment.Near;
				// Three cases apply: the number with a degree sign in myBrush when there are no
				// warnings, the same text in red when a warning is shown, or "!" in bold Arial.
				// The text is centred with integer maths: a width of 12 gives x=(16-12)/2=2.
				if (number != "!" && warning.Text == "     No Watches, Warnings, or Advisories...")
				{
					int width = MeasureDisplayStringWidth(graph, number+'°', taskFont);
					graph.DrawString(number+'°', taskFont, myBrush, (16-width)/2, 0, stringFormat);	
				}
				else if (number != "!" && warning.Text != "     No Watches, Warnings, or Advisories...")
				{
					int width = MeasureDisplayStringWidth(graph, number+'°', taskFont);
					graph.DrawString(number+'°', taskFont, hot, (16-width)/2, 0, stringFormat);
				}
				else
				{
					int width = MeasureDisplayStringWidth(graph, number, taskFont);
					graph.DrawString(number, new System.Drawing.Font("Arial", 12, FontStyle.Bold), myBrush, (16-width)/2, 0, stringFormat);
				}
				IntPtr toolHandle = toolIcon.GetHicon();
				Icon iTool = Icon.FromHandle(toolHandle);
				notifyIcon1.Icon = iTool;
				this.Refresh();
				myBrush.Dispose();
				hot.Dispose();
				cold.Dispose();
				graph.Dispose();
				// Applies the same handle-release rule as the warning icon path above.
				if (ExplorerCrash == false)
				{
					DestroyIcon(toolHandle);
				}
				else
				{
					ExplorerCrash = false;
				}
			}

			
			/// <summary>
			/// Prepends "\r\n" so patterns that expect a preceding line break can match at the very
			/// start of the report. Returns the whole matched text, or lowercase "error" when
			/// nothing matches, so callers must compare against that exact string.
			/// </summary>
			private String MetarRegex(String input, String exp)
			{
				String result = "error";
				Regex re = new Regex(exp, RegexOptions.Compiled | RegexOptions.CultureInvariant);
            
				Match m = re.Match("\r\n" + input);
				if ( m.Success)
				{
					return m.Value;
				}
				return result;
				
			}
			
			/// <summary>
			/// Reports only whether the pattern matches, returning 0 on a match and -1 otherwise;
			/// the matched text is discarded.
			/// </summary>
			private int MetarIntRegex(String input, String exp)
			{
				Regex re = new Regex(exp, RegexOptions.Compiled | RegexOptions.CultureInvariant);
            
				Match m = re.Match("\r\n" + input);
				if (m.Success)
				{
					return 0;
				}
				return -1;
			}
			
			private void UpdateTimer()
			{
				// The last true radio flag wins, and if none is set the minutes stay 0. For
				// example, radio10a gives 10*60*1000 = 600000 ms.
				int minute = 0;
				if (radio5a == true)
				{
					minute = 5;
				}
				if (radio10a == true)
				{
					minute = 10;
				}
				if (radio20a == true)
				{
					minute = 20;
				}
				timer1.Interval = minute * 60 * 1000;
				// The timer runs only with auto-update on and a station code entered; otherwise it
				// is stopped.
				if (autoUpdate == true && zipcodeBox.Text.Length > 0)
				{
					timer1.Start();
					FormTool.tempChange = true;
				}
				else
				{
					timer1.Stop();
				}
			}	

			private void notifyIcon1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				if (e.Button == MouseButtons.Right)
				{
					// A right click shows the pop-up with the title, header and text prepared by
					// MetarInit.
					taskbarNotifier.Show(taskTitle, taskHead, AllText, 100, 2000, 500);
				}
				if (e.Button == MouseButtons.Left)
				{
					taskbarNotifier.Hide();
					this.Show();
					this.WindowState = (System.Windows.Forms.FormWindowState.Normal);
					// TopMost is set and then cleared to pull the restored window in front, and is
					// set again only when the Topmost option is checked.
					this.TopMost = true;
					this.Invalidate();
					this.TopMost = false;
					this.Focus();
					this.Activate();
					if (Topmost.Checked == true)
					{
						this.TopMost = true;
					}
				}
			}

			private void notifyIcon1_MouseDoubleClick(object sender, System.EventArgs e)
			{

			}
			
			protected override void OnResize(System.EventArgs e)
			{
				// With hideCBa set, minimizing hides the form entirely, leaving the tray icon's
				// left click to bring it back.
				if (hideCBa == true  && WindowState ==System.Windows.Forms.FormWindowState.Minimized)
				{
					this.Hide();
				}
				base.OnResize(e);
			}
			
		protected override void OnClosing(CancelEventArgs e)
		{
			// Mono's Application.Exit raises Closing again once the exit is confirmed
			if (ExitConfirmed) return;
			String exitMsg = "Are you sure you want to exit?";
			String exitCaption = "MetWeather Confirmation";
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			// WindowsClosing set skips the prompt and always kills both threads. In the prompt
			// path the threads are killed only when a station code is entered.
			if (WindowsClosing == false)
			{
				DialogResult result;
				result = MessageBox.Show(this, exitMsg, exitCaption, buttons, MessageBoxIcon.Question, 
					MessageBoxDefaultButton.Button1);
				if (result == System.Windows.Forms.DialogResult.Yes) 
				{
						SaveSettings();
						if (zipcodeBox.Text != "")
						{
							firstThread.Kill();
							secondThread.Kill();
						}
						notifyIcon1.Dispose();
						// ExitConfirmed is set before Application.Exit so that the repeated
						// Closing event returns at the guard above.
						ExitConfirmed = true;
						Application.Exit();
				}
				else
				{
					e.Cancel = true;
				}
			}	
			else
			{
				SaveSettings();
				firstThread.Kill();
				secondThread.Kill();
				notifyIcon1.Dispose();
				ExitConfirmed = true;
				Application.Exit();
			}
		}
			private void OnTimerEvent(Object obj, EventArgs e)
			{
				// Each tick replaces firstThread with a new WorkerThread, which is the object
				// OnClosing kills, and runs FirstEntryPoint on a new thread.
				firstThread = new WorkerThread();
				ThreadStart threadStart = new ThreadStart(FirstEntryPoint);
				Thread t = new Thread(threadStart);
				if(t.IsAlive)
				{
					firstThread.Kill();	
					t.Start();
				}
				else
				{
					t.Start();
				}

			}		

			private void updateNowButton_Click(object sender, System.EventArgs e)
			{
				// Refreshes only when a station code is entered, and starts the same worker thread
				// as a timer tick.
				if (zipcodeBox.Text.Length == 0)
				{
					System.Windows.Forms.MessageBox.Show(this, "Please Set a Default Location", "MetWeather");
				}
				else
				{
					firstThread = new WorkerThread();
					ThreadStart threadStart = new ThreadStart(FirstEntryPoint);
					Thread t = new Thread(threadStart);
					if(t.IsAlive)
					{
						firstThread.Kill();	
						t.Start();
					}
					else
					{
						t.Start();
					}
				}
			}

			private void aboutButton_Click(object sender, System.EventArgs e)
			{
				System.Windows.Forms.Form about = new About.AboutBox();
				// TopMost is cleared while the modal About box is open and restored afterwards.
				// goWebsite, when set by the dialog, minimizes the form once and is then reset.
				if (Topmost.Checked == true)
				{
					this.TopMost = false;
				}
				about.ShowDialog(this);
				if (Topmost.Checked == true)
				{
					this.TopMost = true;
				}
				if (goWebsite == true)
				{
					this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
					goWebsite = false;
				}
			}
			



			#region SettingsFile

			/// <summary>
			/// Returns the settings folder under the common application data folder, creating it
			/// when missing. Any failure is logged, and an empty string is returned, so the
			/// settings file is then addressed relative to the root.
			/// </summary>
			private String BuildSettingsPath()
			{
				String settingsPath;

				try
				{
					// Determine where settings file is stored
					settingsPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
	
					// Build rest of settings path
					settingsPath += @"\Jennings\Metar";

					// Verify / Create directory
					if (Directory.Exists(settingsPath) == false)
					{
						Directory.CreateDirectory(settingsPath);
					}
				}
				catch(Exception exc)
				{
					MetLogStream.MetLog(exc.ToString());
					// Failed, don't know why
					settingsPath = "";
				}

				// Return value
				return settingsPath;
			}

			private void SaveSettings()
			{
				String SaveShow = "true";
				// Overwrites settings.xml on each call. Every element name written here must match
				// a case in LoadSettings, or that value is not read back.
				XmlTextWriter writer = new XmlTextWriter(m_settingsPath + "\\settings.xml", null);
					
				// Document
				writer.Formatting = Formatting.Indented;
				writer.Indentation = 4;
				writer.WriteComment("Settings for MetWeather");
				writer.WriteStartElement("settings");
				writer.WriteElementString("zipcode", zipcodeBox.Text);
				// The name, size and style are nested in a font element because LoadSettings
				// builds taskFont when that element closes.
				writer.WriteStartElement("font");
				writer.WriteElementString("name", TaskfontName);
				writer.WriteElementString("size", TaskfontSize.ToString());
				writer.WriteElementString("style", TaskfontStyle.ToString());
				writer.WriteElementString("color", TaskfontColor.Name);
				writer.WriteEndElement();
				// Uses the same radio mapping as UpdateTimer; 0 is written when no flag is set,
				// and LoadSettings then sets no radio flag.
				int minute = 0;
				if (radio5a == true)
				{
					minute = 5;
				}
				if (radio10a == true)
				{
					minute = 10;
				}
				if (radio20a == true)
				{
					minute = 20;
				}
				writer.WriteElementString("minutes", minute.ToString());
				writer.WriteElementString("autoupdate", autoUpdate.ToString());
				writer.WriteElementString("wstart", startWin.ToString());
				writer.WriteElementString("hide", hideCBa.ToString());
				writer.WriteElementString("location", CityLocation.Text);
				writer.WriteElementString("radurl", RadImage);
				writer.WriteElementString("radcity", RadCity);
				writer.WriteElementString("forecastCity", ForecastLoc);
				writer.WriteElementString("forecastC", ForecastC);
				writer.WriteElementString("Lat", MetLat);
				writer.WriteElementString("Long", MetLong);
				writer.WriteElementString("tz", tz);
				if (ShowPreview == false)
				{
					SaveShow = "false";
				}
				writer.WriteElementString("show", SaveShow);
 				writer.WriteElementString("tempLoc", TemperatureLoc.ToString());
 				writer.WriteElementString("tempOp", TemperatureLocOpacity);
 				writer.WriteElementString("tempDoc", TemperatureLocDock.ToString());
 				writer.WriteElementString("tempFree", TemperatureLocFree.ToString());
 				writer.WriteElementString("tempColor", TemperatureLocColor);
 				writer.WriteElementString("tempSm", TemperatureLocSm.ToString());
 				writer.WriteElementString("tempSmData", TemperatureLocSmData);
 				writer.WriteElementString("tempLgRadar", TemperatureLocRadar.ToString());
 				writer.WriteElementString("tempLgClouds", TemperatureLocClouds.ToString());
 				writer.WriteElementString("toolX", toolX.ToString());
 				writer.WriteElementString("toolY", toolY.ToString());
				writer.WriteElementString("lockr", LockRadarImg.ToString());
				// The percent sign is stripped so that LoadSettings can int.Parse the value.
				writer.WriteElementString("zoom", zoomPercent.Text.Replace("%",""));
				writer.WriteElementString("mouseX", memMousePosX.ToString());
				writer.WriteElementString("mouseY", memMousePosY.ToString());
				writer.WriteElementString("mouseRectX", _mouseX.ToString());
				writer.WriteElementString("mouseRectY", _mouseY.ToString());
				writer.WriteElementString("rectX", rectXsize.ToString());
				writer.WriteElementString("rectY", rectYsize.ToString());
				writer.WriteElementString("Iface", DataFace);
				writer.WriteElementString("loop", LoopTime);
				writer.WriteElementString("task", TaskSkin);
				writer.WriteElementString("taskUp", TaskURp);
				writer.WriteElementString("taskLp", TaskLRp);
				writer.WriteElementString("top", Topmost.Checked.ToString());
				writer.WriteElementString("fHour", fHour.ToString());
				writer.WriteElementString("fWeek", fWeek.ToString());
				writer.WriteElementString("fMonth", fMonth.ToString());
				writer.WriteElementString("fYear", fYear.ToString());
				writer.WriteElementString("sth", sunTimeh.ToString());
				writer.WriteElementString("tp", showToolTip.ToString());
				writer.WriteElementString("Format24", Hour24Format.ToString());
				writer.WriteEndElement();
				writer.Flush();
				writer.Close();
				
		}			
		
		private void LoadSettings()
		{
			XmlTextReader reader = null;

			// First try the assigned area (could be all users or current only)
			try
			{
				reader = new XmlTextReader(m_settingsPath + "\\settings.xml");
				// With no resolver, external DTDs and entities are not fetched while the file is
				// read.
				reader.XmlResolver = null;
				// Whitespace nodes are skipped, so each Text node is element content. An empty
				// element yields no Text node and leaves its field unchanged.
				reader.WhitespaceHandling = WhitespaceHandling.None;
				string element = null;
				int minutes = 0;
				// Each element name is remembered, and the next text node is assigned by that name
				// through the switch. Unknown names are ignored.
				while (reader.Read())
				{
 					if (reader.NodeType == XmlNodeType.Element)
				 	{
				 		element = reader.Name;
				 	}
			 		else
			 		{
			 			if ((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == "font"))
			 			{
			 				// The font is built from whatever name, size and style have been read
			 				// when the font element closes, so those three must come before its
			 				// end tag.
			 				taskFont = new Font(TaskfontName, TaskfontSize, TaskfontStyle);
			 			}
			 			else
			 			{
							if (reader.NodeType == XmlNodeType.Text)
							{
								switch(element)
								{
									case "zipcode":
										zipcodeBox.Text = reader.Value;
										break;
									case "name":
										TaskfontName = reader.Value;
										break;
									case "size":
										TaskfontSize = float.Parse(reader.Value);
										break;
									case "style":
										// The enum type comes from the current taskFont's Style,
										// so taskFont must already hold a font before loading.
										TaskfontStyle = (FontStyle)Enum.Parse(taskFont.Style.GetType(), reader.Value);
										break;
									case "color":
										TaskfontColor = Color.FromName(reader.Value);
										break;
									case "minutes":
										// The matching radio flag is set without clearing the
										// others, and a value other than 5, 10 or 20 sets none.
										minutes = int.Parse(reader.Value);
										if (minutes == 5)
										{
											radio5a = true;
										}
										if (minutes == 10)
										{
											radio10a = true;
										}
										if (minutes == 20)
										{
											radio20a = true;
										}
										break;
									case "autoupdate":
										autoUpdate = bool.Parse(reader.Value);
										break;
									case "wstart":
										startWin = bool.Parse(reader.Value);
										break;
									case "hide":
										hideCBa = bool.Parse(reader.Value);
										break;
									case "location":
										CityLocation.Text = reader.Value;
										break;
									case "radurl":
										RadImage = reader.Value;
										break;
									case "radcity":
										RadCity = reader.Value;
										break;
									case "forecastCity":
										ForecastLoc = reader.Value;
										break;
									case "forecastC":
										ForecastC = reader.Value;
										break;
									case "Lat":
										MetLat = reader.Value;
										break;
									case "Long":
										MetLong = reader.Value;
										break;
									case "tz":
										tz = reader.Value;
										break;
									case "show":
										ShowPreview = bool.Parse(reader.Value);
										break;
									case "tempLoc":
										TemperatureLoc = bool.Parse(reader.Value);
										break;
									case "tempOp":
										TemperatureLocOpacity = reader.Value;
										break;
									case "tempDoc":
										TemperatureLocDock = bool.Parse(reader.Value);
										break;
									case "tempFree":
										TemperatureLocFree = bool.Parse(reader.Value);
										break;
									case "tempColor":
										TemperatureLocColor = reader.Value;
										break;
									case "tempSm":
										TemperatureLocSm = bool.Parse(reader.Value);
										break;
									case "tempSmData":
										TemperatureLocSmData = reader.Value;
										break;
									case "tempLgRadar":
										TemperatureLocRadar = bool.Parse(reader.Value);
										break;
									case "tempLgClouds":
										TemperatureLocClouds = bool.Parse(reader.Value);
										break;
									case "toolX":
										toolX = int.Parse(reader.Value);
										break;
									case "toolY":
										toolY = int.Parse(reader.Value);
										break;
									case "lockr":
										LockRadarImg = bool.Parse(reader.Value);
										break;
									case "zoom":
										zoomLevelA.Value = int.Parse(reader.Value);
										zoomPercent.Text = zoomLevelA.Value.ToString()+"%";
										// The zoom factor is the inverse of the percent: 200 gives
										// 100f/200 = 0.5, and 0 gives float infinity rather than
										// an exception.
										zoom = 100f/zoomLevelA.Value;
										break;
									case "mouseX":
										memMousePosX = float.Parse(reader.Value);
										break;
									case "mouseY":
										memMousePosY = float.Parse(reader.Value);
										break;
									case "mouseRectX":
										_mouseX = int.Parse(reader.Value);
										break;
									case "mouseRectY":
										_mouseY = int.Parse(reader.Value);
										break;
									case "rectX":
										rectXsize = float.Parse(reader.Value);
										break;
									case "rectY":
										rectYsize = float.Parse(reader.Value);
										break;
									case "Iface":
										DataFace = reader.Value;
										break;
									case "loop":
										LoopTime = reader.Value;
										break;
									case "task":
										TaskSkin = reader.Value;
										break;
									case "taskUp":
										TaskURp = reader.Value;
										break;
									case "taskLp":
										TaskLRp = reader.Value;
										break;
									case "top":
										Topmost.Checked = bool.Parse(reader.Value);
										break;
									case "fHour":
										fHour = bool.Parse(reader.Value);
										break;
									case "fWeek":
										fWeek = bool.Parse(reader.Value);
										break;
									case "fMonth":
										fMonth = bool.Parse(reader.Value);
										break;
									case "fYear":
										fYear = bool.Parse(reader.Value);
										break;
									case "sth":
										sunTimeh = bool.Parse(reader.Value);
										break;	
									case "tp":
										showToolTip = bool.Parse(reader.Value);
										break;								
									case "Format24":
										Hour24Format = bool.Parse(reader.Value);
										break;
								}
							}
			 			}
				 	}
				}
			}
			catch (Exception exc) 
			{
				// Any parse or I/O error stops reading at that point, and fields already assigned
				// keep their new values. The error goes to the console, not the log file.
				Console.WriteLine(exc.ToString());
			}

			// The reader is closed whether or not reading succeeded.
			if (reader != null)
				reader.Close();

		}
			#endregion
	}
}

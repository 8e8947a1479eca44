/*
 * Starts a single-instance weather program, sets up its main window and runs the background
 * refresh of weather data and images. Main holds a named mutex so that a second launch shows a
 * message and exits. OnLoad applies the stored settings, lays out the grid and display face, and
 * decides which buttons are usable; when a location is stored, it starts FirstEntryPoint on a new
 * thread. FirstEntryPoint works under updateLock: it computes the time-zone offset and sun times,
 * loads the local and national radar images and the forecast, and then starts SecondEntryPoint,
 * which downloads fresh national maps when the saved ones are two hours old or missing. The
 * remaining helpers handle keyboard shortcuts (routed to the buttons' own click handlers), paint
 * controls into bitmaps, compare images and measure the age of saved image files.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Security.Policy;
using System.Security.Permissions;

using ThreadState = System.Threading.ThreadState;
using WorkerThreadClass;
using Metar;
using SSCalc;

namespace Temperature
{
	public partial class TemperatureForm : Form
	{
        [STAThread]
        static void Main(string[] args)
        {
            // The mutex is created already owned by this process; createdNew comes back false when
            // another process holds the same name, which is how a running instance is detected.
            bool createdNew;
            System.Threading.Mutex mutex = new System.Threading.Mutex(true,"MetWeather", out createdNew);
            if (!createdNew)
            {
                MessageBox.Show("Only one instance of MetWeather allowed\r\nto run at any given time.", "MetWeather v 1.0", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            else
            {
                // The arguments are copied into an ArrayList so Contains can find the "/m" switch
                // at any position on the command line.
                System.Collections.ArrayList arguments = new System.Collections.ArrayList(args);
                
                TemperatureForm mainForm = new TemperatureForm();
                // With "/m" the form starts minimized; OnLoad later sees that WindowState and
                // hides the window completely when hideCBa is set.
                if (arguments.Contains("/m"))
                {
                 mainForm.WindowState = FormWindowState.Minimized;  
                }              
                Application.Run(mainForm);
                // Keeping the mutex reachable until Application.Run returns stops the garbage
                // collector from finalizing it mid-run, which would free the name and let a second
                // instance start.
                GC.KeepAlive(mutex);    //Must come after Application.Run()
            }
        }
        /// <summary>
        /// Called from OnLoad with the stored showToolTip setting. When yes is true, tips appear
        /// after 250 ms, stay up for 50 seconds and show even when the form is inactive, and each
        /// toolbar control gets its text. When yes is false, the ToolTip component is disposed
        /// instead of just cleared.
        /// </summary>
        public void ShowToolTips(Boolean yes)
        {
            if (yes)
            {
                toolTip1.AutoPopDelay = 50000;
                toolTip1.InitialDelay = 250;
                toolTip1.ReshowDelay = 10;
                toolTip1.ShowAlways = true;
                toolTip1.SetToolTip(this.FindMetar, "Set the Default Location\r\n-or-\r\nBrowse the Current Conditions, Forecast, and\r\nRadar of any other State and City.");
                toolTip1.SetToolTip(this.PPreview, "Print Preview");
                toolTip1.SetToolTip(this.printD, "Print");
                toolTip1.SetToolTip(this.PrintSet, "Print Setup");
                toolTip1.SetToolTip(this.imgCtrlZoom, "Zoomed Local Radar Image\r\n(Click to see most recent full size Radar Image)");
                toolTip1.SetToolTip(this.updateButton, "Immediately update all data");
                toolTip1.SetToolTip(this.Animate, "View the current Local Radar Loop and optionally print\r\nselected loop frames or export to video.");
                toolTip1.SetToolTip(this.Interface, "Display Options:\r\nChoose how data is displayed throughout MetWeather.");
                toolTip1.SetToolTip(this.imgCtrl, "Current Local Radar Image\r\n(Double-Click to define the region displayed in the right pane\r\nin conjunction with the zoom level below.");
                toolTip1.SetToolTip(this.button1, "Exit MetWeather.");
                toolTip1.SetToolTip(this.zoomLevelA, "Set the Local Radar zoom level displayed in the right pane above.");
                toolTip1.SetToolTip(this.Topmost, "Keep MetWeather above all other Windows.");
                toolTip1.SetToolTip(this.imgCrtlNation, "Current National Radar Image\r\n(Click to see most recent full size Radar Image\r\nand view 9 additional U.S. Forecast Maps).");
                toolTip1.SetToolTip(this.NatLoop, "View the current U.S. Radar Loop and optionally print\r\nselected loop frames or export to video.");
                toolTip1.SetToolTip(this.forcast, "Local Forecast:\r\nView or Print the Current 7-day Local Forecast for this location.");
                toolTip1.SetToolTip(this.extrema, "Extrema:\r\nView or Print the Extremes for this location.");
                toolTip1.SetToolTip(this.aboutButton, "About MetWeather");
                toolTip1.SetToolTip(this.buttonHelp, "Help!\r\nRight-click for more options.");
                toolTip1.SetToolTip(this.Options, "MetWeather Options:\r\nSet US/Local Radar Loop Duration, Taskbar Options, etc.");
                toolTip1.SetToolTip(this.warning, "National Weather Service Warnings for this Location");
                toolTip1.SetToolTip(this.IconClouds, "Current Cloud Conditions");
                toolTip1.SetToolTip(this.CityLocation, "The Default Location (\"DL\") that MetWeather currently tracks and\r\naccumulates data.");
                toolTip1.SetToolTip(this.MetTime, "The last reported time for these Current Conditions");
                toolTip1.SetToolTip(this.Donate, "Please consider a donation of any amount to keep this project alive!");
            }
            else
            {
            toolTip1.Dispose();
            }
        }
        /// <summary>
        /// Renders control c into bitmap b by running c's paint handlers against a Graphics drawn
        /// on the bitmap, with a clip rectangle of c's full size at the origin. The using block
        /// disposes only the Graphics; b stays with the caller, who must size it to fit c.
        /// </summary>
        public void Snapshot(System.Windows.Forms.Control c, System.Drawing.Bitmap b)
        {
            using (Graphics g = Graphics.FromImage(b))
            {
                Rectangle r = new Rectangle(new Point(), c.Size);
                PaintEventArgs e = new PaintEventArgs(g, r);
                this.InvokePaint(c, e);
            }
        }
        /// <summary>
        /// Handles shortcut keys before the focused control does, and only for the two message
        /// codes tested. Handlers get a null EventArgs, so any handler reached this way must not
        /// read its e argument. The base call runs for every key, so a shortcut also continues
        /// through normal key processing. Ctrl+M is matched but does nothing.
        /// </summary>
        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == 0x100 || msg.Msg == 0x104){
                string messageBoxTitle;
   switch (keyData){
       case Keys.Control | Keys.Q:
           button1_Click(this, null);
           break;
       case Keys.Control | Keys.B:
           FindMetar_Click(this, null);
           break;
       case Keys.Control | Keys.F:
           forcast_Click(this, null);
           break;
       case Keys.Control | Keys.E:
           extrema_Click(this, null);
           break;
       case Keys.Control | Keys.L:
           imgCtrlZoom_Click(this, null);
           break;
       case Keys.Control | Keys.O:
           Options_Click(this, null);
           break;
       case Keys.Control | Keys.D:
           Interface_Click(this, null);
           break;
       case Keys.Control | Keys.P:
           printD_Click(this, null);
           break;
       case Keys.F1:
           buttonHelp_Click(this, null);
           break;
       case Keys.Control | Keys.M:
           break;
       case Keys.Control | Keys.U:
           imgCrtlNation_Click(this, null);
           break;
       case Keys.Control | Keys.Alt | Keys.L:
           Animate_Click(this, null);
           break;
       case Keys.Control | Keys.Alt | Keys.U:
           NatLoop_Click(this, null);
           break;
       case Keys.Control | Keys.Alt | Keys.M:
           // Ctrl+Alt+M shows the raw report text in wpage and copies it to the clipboard; passing
           // true keeps the text on the clipboard after the program exits. When wpage is empty,
           // nothing happens.
           if(wpage != ""){
            messageBoxTitle = "MetWeather Raw Metar Data";                      
            System.Windows.Forms.MessageBox.Show(this, wpage, messageBoxTitle,
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Information,
            System.Windows.Forms.MessageBoxDefaultButton.Button1);

            Clipboard.SetDataObject(wpage, true);
           }
           break;
    }
}
            return base.ProcessCmdKey(ref msg, keyData);
        }

        // This method starts the worker thread.
        private void ApplicationContext()
        {
            // Builds a new WorkerThread object for firstThread and starts FirstEntryPoint on a new
            // thread, the same sequence OnLoad uses at startup. Because FirstEntryPoint takes
            // updateLock, a second start waits for the running update to end.
            firstThread = new WorkerThread();

            // Create the thread object. This does not start the thread.
            Thread workerThread1 = new Thread(FirstEntryPoint);

            if (workerThread1.IsAlive)
            {
                firstThread.Kill();
                // Start the thread calling the worker object's DoWork method.
                workerThread1.Start();
            }
            else
            {
                // Start the thread calling the worker object's DoWork method.
                workerThread1.Start();
            }
        }

        /// <summary>
        /// The order matters: LoadSettings runs before the steps below that read CityLocation,
        /// zipcodeBox, Topmost, DataFace, showToolTip, TemperatureLoc and hideCBa.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            WDeg = "0.0";
            warning.CreateGraphics().TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            warning.Font = new Font("Microsoft Sans Serif", 10f);
            warning.ForeColor = Color.FromArgb(57, 38, 147);
            warning.TextAlign = ContentAlignment.TopLeft;
            warning.Text = "     No Watches, Warnings, or Advisories...";           
            m_settingsPath = BuildSettingsPath();
            LoadSettings();
            fullCityName = CityLocation.Text;
            // An empty zipcodeBox means no default location. The status text says so, most buttons
            // are disabled further down, and no update thread is started.
            if (zipcodeBox.Text != "")
            {
                AllText = "\n\nUpdating...\n";
                notifyIcon1.Text = "Updating...";
            }
            else
            {
                AllText = "\n\nDefault Location not set.\n";
                notifyIcon1.Text = "Default Location not set.";
            }
            this.UpdateTimer();
            if (Topmost.Checked){
                TopMost = true;
            }else
            {
            TopMost = false;
            }
            grid1.Font = new Font(FontFamily.GenericSansSerif, 8f);
            // The columns are a label, the current value, then high and low, each followed by the
            // time it occurred. The widths add up to 424 pixels (110+80+65+52+65+52).
            grid1.setHeader(0, ("Current Conditions:"));
            grid1.setHeader(1, ("Now"));
            grid1.setHeader(2, ("High"));
            grid1.setHeader(3, "Time");
            grid1.setHeader(4, ("Low"));
            grid1.setHeader(5, "Time");

            grid1.setColumnWidth(0, 110);
            grid1.setColumnWidth(1, 80);
            grid1.setColumnWidth(2, 65);
            grid1.setColumnWidth(3, 52);
            grid1.setColumnWidth(4, 65);
            grid1.setColumnWidth(5, 52);
            this.ShowToolTips(showToolTip);

            // DataFace picks the display: "G" for the grid, "L" for the LCDBg panel, "O" for the
            // OrangeBG panel. Any other value, including empty, falls back to the grid. In each
            // branch exactly one of the three is shown and repainted.
            if (DataFace == "G")
            {
                grid1.Show();
                LCDBg.Hide();                    
                OrangeBG.Hide();
                grid1.Invalidate();               
            }
            else if (DataFace == "L")
            {
                grid1.Hide();
                LCDBg.Show();
                OrangeBG.Hide();
                LCDBg.Invalidate();
            }
            else if (DataFace == "O")
            {
                grid1.Hide();
                LCDBg.Hide();
                OrangeBG.Show();
                OrangeBG.Invalidate();
            }
            else
            {
                grid1.Show();
                LCDBg.Hide();
                OrangeBG.Hide();
                grid1.Invalidate();
            }
            // When TemperatureLoc is set, a separate FormTool window opens and is kept above other
            // windows.
            if (TemperatureLoc)
            {
                MetWeather.FormTool radarDesn = new MetWeather.FormTool();
                radarDesn.Show();
                radarDesn.TopMost = true;
            }

            // With no location stored, FindMetar is left as the only enabled toolbar action, so
            // choosing a location is the one path forward.
            if (zipcodeBox.Text == "")
            {
                this.Animate.Enabled = false;
                this.NatLoop.Enabled = false;
                this.printD.Enabled = false;
                this.PPreview.Enabled = false;
                this.PrintSet.Enabled = false;
                this.FindMetar.Enabled = true;
                this.forcast.Enabled = false;
                this.updateButton.Enabled = false;
                this.extrema.Enabled = false;
                this.Options.Enabled = false;
                this.zoomLevelA.Enabled = false;
                this.Interface.Enabled = false;
            }
            // When not minimized, the form is shown, repainted and focused right away. When
            // minimized (for example with "/m") and hideCBa is set, it is hidden instead.
            if (WindowState != FormWindowState.Minimized)
            {
                base.Show();
                Refresh();
                Focus();
            }
            else
            {
                if (hideCBa)
                {
                this.Hide();
                }
            }
            // Uses the same thread start as ApplicationContext. MetTime shows the retrieving
            // message until the update writes the report time.
            if (zipcodeBox.Text.Length != 0)
            {                                
                MetTime.Text = "Retrieving Current Conditions...";                
                firstThread = new WorkerThread();
                Thread workerThread1 = new Thread(FirstEntryPoint);
                if (workerThread1.IsAlive)
                {
                    firstThread.Kill();
                    // Start the thread calling the worker object's DoWork method.
                    workerThread1.Start();
                }
                else
                {
                    // Start the thread calling the worker object's DoWork method.
                    workerThread1.Start();
                }
            }
        }
       
        /// <summary>
        /// Runs on a worker thread. While it works, the update, loop and print buttons are
        /// disabled, and zoomLevelA is enabled. Steps run in order: time zone and sun times, report
        /// setup, the data folder, the local radar image, the national image, then the forecast or
        /// extrema. SecondEntryPoint runs on its own thread without taking updateLock, so it can
        /// still be running after this lock is released and the next update begins.
        /// </summary>
        public void FirstEntryPoint()
        {
            // One update at a time: one started by the timer or a click while another runs
            // waits for it to end.
            lock (updateLock)
            {
            this.updateButton.Enabled = false;
            this.zoomLevelA.Enabled = true;            
            this.Animate.Enabled = false;
            this.NatLoop.Enabled = false;
            this.printD.Enabled = false;
            this.PPreview.Enabled = false;
            this.PrintSet.Enabled = false;
            LoadTimeZValues();          
            MetarInit();
            // paintRadar is cleared before loading. It is set again, together with addRadar, only
            // when a local image loaded and TemperatureLocRadar is on.
            MetWeather.FormTool.paintRadar = false;
            String cFolder = Application.StartupPath;
            cFolder += "\\data";
            // The data folder under the startup path is created if missing before the image
            // loading steps run.
            if (!Directory.Exists(cFolder))
            {
                Directory.CreateDirectory(cFolder);
            }
            LoadImage();
            if (imgCtrl.Image != null)
            {
                if (TemperatureLocRadar)
                {
                MetWeather.FormTool.paintRadar = true;                
                MetWeather.FormTool.addRadar = true;
                newLocation = false;
                }
            }
            LoadNationalImage();
            if (imgCrtlNation.Image != null)
            {
                newLocation = false;
            }
            forcast.Enabled = false;
            // ConnectionsError chooses the path: online runs GetForecast and then enables the
            // forecast button, and offline runs SaveExtrema and leaves that button disabled.
            if (!ConnectionsError)
            {
            GetForecast();
            forcast.Enabled = true;
            }
            else
            {
            SaveExtrema();
            }
            updateButton.Enabled = true;
            Options.Enabled = true;                      
            secondThread = new WorkerThread();
            Thread workerThread2 = new Thread(SecondEntryPoint);
            if (workerThread2.IsAlive)
            {
                secondThread.Kill();
                // Start the thread calling the worker object's DoWork method.
                workerThread2.Start();
            }
            else
            {
                // Start the thread calling the worker object's DoWork method.
                workerThread2.Start();
            }
            }
        }

        /// <summary>
        /// Turns the PC's Windows zone names into abbreviations; zones outside the seven listed
        /// leave stdtz or dlitz empty. When tz is set and sunTimeh is on, offset becomes the hour
        /// difference between the PC zone and the zone in tz. Example: a PC at UTC-5 with tz "PST"
        /// gives metarTZOffset -8. Since -8 is less than -5, sign is -1, and offset = -1 * |-5 -
        /// (-8)| = -3. An abbreviation not in the list leaves metarTZOffset at 0.
        /// </summary>
        public void LoadTimeZValues()
        {
            try
            {
                offset = 0;
                double mLat = 0;
                double mLong = 0;
                DateTime dt1 = DateTime.Now;
                DateTime dt2 = DateTime.Now.AddDays(1);
                TimeZone z = TimeZone.CurrentTimeZone;
                string stdtz = "";
                string dlitz = "";
                switch (z.StandardName)
                {
                    case "Hawaiian Standard Time":
                        stdtz = "HST";
                        break;
                    case "Alaskan Standard Time":
                        stdtz = "AST";
                        break;
                    case "Yukon Standard Time":
                        stdtz = "YST";
                        break;
                    case "Pacific Standard Time":
                        stdtz = "PST";
                        break;
                    case "Mountain Standard Time":
                        stdtz = "MST";
                        break;
                    case "Central Standard Time":
                        stdtz = "CST";
                        break;
                    case "Eastern Standard Time":
                        stdtz = "EST";
                        break;
                }
                switch (z.DaylightName)
                {
                    case "Hawaiian Daylight Time":
                        dlitz = "HDT";
                        break;
                    case "Alaskan Daylight Time":
                        dlitz = "ADT";
                        break;
                    case "Yukon Daylight Time":
                        dlitz = "YDT";
                        break;
                    case "Pacific Daylight Time":
                        dlitz = "PDT";
                        break;
                    case "Mountain Daylight Time":
                        dlitz = "MDT";
                        break;
                    case "Central Daylight Time":
                        dlitz = "CDT";
                        break;
                    case "Eastern Daylight Time":
                        dlitz = "EDT";
                        break;
                }
                // LoopImageTZ always gets the trimmed tz, even when no offset is computed.
                TemperatureForm.LoopImageTZ = tz.Trim();
                if (tz != "" && sunTimeh)
                {
                    if (tz.Trim() != stdtz || tz.Trim() != dlitz)
                    {
                        double metarTZOffset = 0;
                        switch (tz.Trim())
                        {
                            case "HST":
                                metarTZOffset = -10;
                                break;
                            case "AST":
                                metarTZOffset = -9;
                                break;
                            case "YST":
                                metarTZOffset = -9;
                                break;
                            case "PST":
                                metarTZOffset = -8;
                                break;
                            case "MST":
                                metarTZOffset = -7;
                                break;
                            case "CST":
                                metarTZOffset = -6;
                                break;
                            case "EST":
                                metarTZOffset = -5;
                                break;
                            case "HDT":
                                metarTZOffset = -9;
                                break;
                            case "ADT":
                                metarTZOffset = -8;
                                break;
                            case "YDT":
                                metarTZOffset = -8;
                                break;
                            case "PDT":
                                metarTZOffset = -7;
                                break;
                            case "MDT":
                                metarTZOffset = -6;
                                break;
                            case "CDT":
                                metarTZOffset = -5;
                                break;
                            case "EDT":
                                metarTZOffset = -4;
                                break;
                        }
                        int sign = 1;
                        // Only the whole-hours part of the PC's current UTC offset is used, so any
                        // extra minutes in the offset are dropped from the result.
                        if (metarTZOffset < z.GetUtcOffset(dt1).Hours)
                        {
                        sign = -1;
                        }
                        offset = sign * (Math.Abs(z.GetUtcOffset(dt1).Hours - metarTZOffset));
                    }
                }
                // After these four checks, optiontoOffset ends false when tz matches either local
                // abbreviation, because the equality checks come last and override, and true when
                // it matches neither.
                if (tz.Trim() != stdtz)
                {
                    optiontoOffset = true;
                }
               if (tz.Trim() != dlitz)
                {
                    optiontoOffset = true;
                }
               if (tz.Trim() == stdtz)
               {
                   optiontoOffset = false;
               }
               if (tz.Trim() == dlitz)
               {
                   optiontoOffset = false;
               }
                // Sun times are computed only when both coordinates are present. Double.Parse uses
                // the current culture and throws on text it cannot read; that is caught below,
                // leaving the sun fields as they were. Today and tomorrow each get Official and
                // Civil thresholds, shifted by offset hours.
                if (MetLat != "" && MetLong != "")
                {
                    mLat = Double.Parse(MetLat);
                    mLong = Double.Parse(MetLong);                   
                    SSCalc.SunriseSunsetCalculator.SunInfo sunInfo2 = SSCalc.SunriseSunsetCalculator.GetSunInformation(dt1, offset, mLat, mLong, SSCalc.SunriseSunsetCalculator.SunThreshold.Official);
                    SSCalc.SunriseSunsetCalculator.SunInfo sunInfo3 = SSCalc.SunriseSunsetCalculator.GetSunInformation(dt1, offset, mLat, mLong, SSCalc.SunriseSunsetCalculator.SunThreshold.Civil);
                    SSCalc.SunriseSunsetCalculator.SunInfo sunInfo4 = SSCalc.SunriseSunsetCalculator.GetSunInformation(dt2, offset, mLat, mLong, SSCalc.SunriseSunsetCalculator.SunThreshold.Official);
                    SSCalc.SunriseSunsetCalculator.SunInfo sunInfo5 = SSCalc.SunriseSunsetCalculator.GetSunInformation(dt2, offset, mLat, mLong, SSCalc.SunriseSunsetCalculator.SunThreshold.Civil);

                    this.timeNow = dt1;
                    this.sunrise = sunInfo2.Sunrise;
                    this.sunset = sunInfo2.Sunset;
                    this.twiRise = sunInfo3.Sunrise;
                    this.twiSet = sunInfo3.Sunset;
                    this.timeNext = dt2;
                    this.sunrise2 = sunInfo4.Sunrise;
                    this.sunset2 = sunInfo4.Sunset;
                    this.twiRise2 = sunInfo5.Sunrise;
                    this.twiSet2 = sunInfo5.Sunset;
                    // Only the 250x45 strip at (12, 33) is invalidated, so just that part of the
                    // form repaints with the new times.
                    Rectangle rectTZ = new Rectangle(12, 33, 250, 45);
                    this.Invalidate(rectTZ, false);                   
                }
            }
            catch (Exception LoadTimeZValues_Ex)
            {
                // Exceptions are logged and not rethrown. offset was already reset to 0 at the
                // top, so a failure after that point leaves it at 0.
                LogFile.MetLogStream.MetLog(LoadTimeZValues_Ex.ToString());
            }
        }

        /// <summary>
        /// Looks at the saved .jpg files in the USFore folder and finds how long ago the newest one
        /// was written. Online, it downloads the nine auxiliary maps when that age is at least
        /// 7,200,000 ms (two hours) or no .jpg exists; imgCrtlNation is disabled during the
        /// downloads. tsLastNatSaveN starts at 100 ticks, so if reading the times fails, only an
        /// empty folder triggers a refresh. With an empty folder, reading the last element throws
        /// and is logged, but the Length == 0 test still starts the downloads.
        /// </summary>
        public void SecondEntryPoint()
        {            
            DateTime[] imageLength = null;
            m_imagePathNat = Application.StartupPath;
            m_imagePathNat += "\\data\\USAux\\USFore";
            if (!Directory.Exists(m_imagePathNat))
            {
                Directory.CreateDirectory(m_imagePathNat);
            }
            TimeSpan tsLastNatSaveN = new TimeSpan(100);
            string[] imgCountN = Directory.GetFiles(m_imagePathNat, "*.jpg");
            int thisSizeN = imgCountN.Length;
            if (!ConnectionsError)
            {
                try
                {
                    imageLength = new DateTime[imgCountN.Length];
                    for (int ii = 0; ii < imgCountN.Length; ii++)
                    {
                        imageLength[ii] = File.GetLastWriteTime(imgCountN[ii]);
                    }
                    // Array.Sort with two arrays sorts the file names along with their write times
                    // in ascending order, so the last entry is the newest file.
                    Array.Sort(imageLength, imgCountN);
                    DateTime timeNowN = DateTime.Now;
                    DateTime timeThenN = imageLength[imgCountN.Length - 1];
                    tsLastNatSaveN = timeNowN.Subtract(timeThenN);
                }
                catch (Exception SecondEntryPoint_Ex)
                {
                    LogFile.MetLogStream.MetLog(SecondEntryPoint_Ex.ToString());
                }
                if (tsLastNatSaveN.TotalMilliseconds >= 7200000 || imgCountN.Length == 0)
                {
                    imgCrtlNation.Enabled = false;
                    this.SaveAuxUS("http://www.hpc.ncep.noaa.gov/noaa/noaa.gif", "USFore");
                    this.SaveAuxUS("http://www.weather.gov/forecasts/graphical/images/conus/MaxT1_conus.png", "HT");
                    this.SaveAuxUS("http://www.weather.gov/forecasts/graphical/images/conus/MinT1_conus.png", "LT");
                    this.SaveAuxUS("http://www.weather.gov/forecasts/graphical/images/conus/Wx3_conus.png", "Weather");
                    this.SaveAuxUS("http://www.weather.gov/forecasts/graphical/images/conus/WindSpd3_conus.png", "Wind");
                    this.SaveAuxUS("http://www.weather.gov/forecasts/graphical/images/conus/PoP121_conus.png", "PerAmt");
                    this.SaveAuxUS("http://www.weather.gov/forecasts/graphical/images/conus/WaveHeight1_conus.png", "Wave");
                    this.SaveAuxUS("http://www.epa.gov/airnow/current/current-outlook-large.gif", "Air");
                    this.SaveAuxUS("http://www.cpc.ncep.noaa.gov/products/stratosphere/uv_index/uvi_map_big.gif", "UV");                    
                    imgCrtlNation.Enabled = true;
                }
            }
            else
            {
                // Offline, the national image stays clickable only when maps saved earlier are on
                // disk.
                if (imgCountN.Length > 0)
                {                  
                    imgCrtlNation.Enabled = true;
                    return;
                }
                else
                {
                    imgCrtlNation.Enabled = false;
                }
            }
        }

        // Method used to save PictureBoxes as an image of the type specified by the file extension in sFile
        private void SaveImage(System.Windows.Forms.PictureBox pb, string sFile)
        {
            //if the file to save to already exists then delete it
            if (System.IO.File.Exists(sFile))
                System.IO.File.Delete(sFile);

            FileIOPermission writePermission = new
            FileIOPermission(FileIOPermissionAccess.Write, Application.StartupPath+ "\\" + sFile);

            //craate a new Bitmap to store the image of the PictureBox
            Bitmap bmpPaint = new Bitmap(pb.Width, pb.Height);

            // Create a graphics object to associate with the Bitmap
            Graphics x = System.Drawing.Graphics.FromImage(bmpPaint);

            //create a PaintEventArgs to paint the picturebox to the graphics of the Bitmap
            //easier to follow out of the brackets in the InvokePaint() statement
            PaintEventArgs pea = new
            PaintEventArgs(x, new System.Drawing.Rectangle(System.Drawing.Point.Empty, bmpPaint.Size));

            //this causes the PictureBox to be painted to the graphics context (the Bitmap) associated with the
            //PaintEventArgs
            this.InvokePaint(pb, pea);

            //get the format of the image and save the bitmap to a file in that format
            System.Drawing.Imaging.ImageFormat imFormat;
            // The extension is matched case-insensitively, so "radar.JPG" saves as Jpeg. A missing
            // or unlisted extension saves as Bmp. The file is named after this format, not after
            // the format of the image shown in the PictureBox.
            string csFileLower = sFile.ToLower();

            if (csFileLower.EndsWith(".emf"))
                imFormat = System.Drawing.Imaging.ImageFormat.Emf;
            else if (csFileLower.EndsWith(".exif"))
                imFormat = System.Drawing.Imaging.ImageFormat.Exif;
            else if (csFileLower.EndsWith(".gif"))
                imFormat = System.Drawing.Imaging.ImageFormat.Gif;
            else if (csFileLower.EndsWith(".jpg") || csFileLower.EndsWith(".jpeg"))
                imFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
            else if (csFileLower.EndsWith(".png"))
                imFormat = System.Drawing.Imaging.ImageFormat.Png;
            else if (csFileLower.EndsWith(".tif") || csFileLower.EndsWith(".tiff"))
                imFormat = System.Drawing.Imaging.ImageFormat.Tiff;
            else if (csFileLower.EndsWith(".wmf"))
                imFormat = System.Drawing.Imaging.ImageFormat.Wmf;
            else
                imFormat = System.Drawing.Imaging.ImageFormat.Bmp;

            //save the bitmap to sFile
            bmpPaint.Save(sFile, imFormat);

            //Dispose of unmanaged Objects ( Better than letting the Garbage Collector Do it )

            x.Dispose();
            bmpPaint.Dispose();
            pea.Dispose();
        }
        /// <summary>
        /// Encodes both images as BMP in memory and compares their Base64 strings. The result is
        /// true only when the two encodings are identical byte for byte, which requires the same
        /// dimensions, pixel format and pixel data. The comparison costs a full encoding of each
        /// image.
        /// </summary>
        public bool CompareImages(Image first, Image second)
        {
            byte[] temp1, temp2;
            string sTemp1, sTemp2;
            MemoryStream m1 = new MemoryStream();
            MemoryStream m2 = new MemoryStream();
            first.Save(m1, ImageFormat.Bmp);
            temp1 = m1.ToArray();
            second.Save(m2, ImageFormat.Bmp);
            temp2 = m2.ToArray();

            sTemp1 = Convert.ToBase64String(temp1);
            sTemp2 = Convert.ToBase64String(temp2);

            return (sTemp1 == sTemp2);
        }

        public bool CompareImagesB(Image first, Image second)
        {            
            return true;
        }

        /// <summary>
        /// Needs at least two .jpg files in path; with fewer it returns false. The files are sorted
        /// by write time, and the oldest (index 0) is opened and decoded with Image.FromStream, so
        /// a file that is not a valid image throws, which is logged and returns false. Returns true
        /// when the file's byte length equals sLA. Both numbers are shown in a message box before
        /// the comparison.
        /// </summary>
        public bool CompareImageLength(long sLA, string path)
        {
            DateTime[] imageLength = null;            
            int thisSize = 0;
            try
            {
                string[] imgCountF = Directory.GetFiles(path, "*.jpg");
                thisSize = imgCountF.Length;              
                if (thisSize > 1)
                {
                    imageLength = new DateTime[imgCountF.Length];
                    for (int ii = 0; ii < imgCountF.Length; ii++)
                    {
                        imageLength[ii] = File.GetLastWriteTime(imgCountF[ii]);
                    }
                    Array.Sort(imageLength, imgCountF);
                    FileStream fs = new FileStream(imgCountF[0], FileMode.Open);
                    Image.FromStream(fs);
                    long le = fs.Length;
                    fs.Close();
                    MessageBox.Show(sLA.ToString()+" : "+le.ToString());
                    if (sLA == le)
                    {
                     return true;
                    }
                    else
                    {
                     return false;
                    }
                }
                else
                {                 
                 return false;
                }
            }
            catch (Exception CompareImageLength_Ex)
            {
                LogFile.MetLogStream.MetLog(CompareImageLength_Ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// With sequential true, returns how long ago the newest .jpg in path was written;
        /// otherwise, returns the span between the oldest and newest write times. Example: files
        /// written at 10:00, 10:06 and 10:12, checked at 10:20, give 8 minutes and 12 minutes. An
        /// empty folder returns zero.
        /// </summary>
        private TimeSpan ImageInterval(string path, bool sequential)
        {
            DateTime[] imageLength = null;
            int thisSize = 0;
            TimeSpan tsThisRadar = new TimeSpan(100);
            try
            {
                string[] imgCount = Directory.GetFiles(path, "*.jpg");
                thisSize = imgCount.Length;
                if (thisSize > 0)
                {
                    imageLength = new DateTime[imgCount.Length];
                    for (int i = 0; i < imgCount.Length; i++)
                    {
                        imageLength[i] = File.GetLastWriteTime(imgCount[i]);
                    }
                    // The same paired sort as in SecondEntryPoint: ascending write times, so index
                    // 0 is the oldest file and the last index the newest.
                    Array.Sort(imageLength, imgCount);
                    if (sequential)
                    {
                        DateTime timeNow = DateTime.Now;
                        DateTime timeRadar = imageLength[imgCount.Length - 1];
                        tsThisRadar = timeNow.Subtract(timeRadar);
                    }
                    else
                    {
                        DateTime timeRadar = imageLength[0];
                        DateTime timeRadar2 = imageLength[imgCount.Length - 1];
                        tsThisRadar = timeRadar2.Subtract(timeRadar);
                    }
                    return tsThisRadar;
                }
                else
                {
                    tsThisRadar = new TimeSpan(0);
                    return tsThisRadar;
                }
            }
            catch (Exception ImageInterval_Ex)
            {
                // On any exception the result is now minus now, a zero span, the same value an
                // empty folder gives, so callers cannot tell the two cases apart.
                LogFile.MetLogStream.MetLog(ImageInterval_Ex.ToString());
                DateTime timeNow = DateTime.Now;
                DateTime timeRadar = timeNow;
                tsThisRadar = timeNow.Subtract(timeRadar);
                return tsThisRadar;
            }
        }

    }
}

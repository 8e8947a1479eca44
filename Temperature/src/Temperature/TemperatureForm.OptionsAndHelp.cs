/*
 * Partial form code that reacts to shell and session window messages and opens the warning details
 * and options dialogs. After the options dialog returns OK, it applies changed settings from a set
 * of static flags. It also opens help topics and external pages, and sets ClearType text rendering
 * for several labels. The static fields below hold settings and view state that other code reads
 * and writes; the options handler clears each change flag once it has applied that change.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.XPath;
using MetWeather;

namespace Temperature
{
    public partial class TemperatureForm : System.Windows.Forms.Form
	{

        #region Variables Identifiers  (PUBLIC)

        #region Booleans
        /// <summary>
        /// Static fields are shared by every instance and form in the process, so these values act
        /// as settings that other code reads and writes.
        /// </summary>
        public static bool isOpen = false;
        public static bool warningIssue = false;
        public static bool goWebsite = false;


        public static bool sunTimeh = false;
        public static bool sunTimeZone = false;
        public static bool optiontoOffset = false;
        public static bool showToolTip = false;
        public static bool ConnectionsError = false;
        public static bool hideCBa = true;
        public static bool startWin = true;
        public static bool radio5a = false;
        public static bool radio10a = false;
        public static bool radio20a = false;
        public static bool autoUpdate = true;
        public static bool autoUpdateChanged = false;
        /// <summary>
        /// Change flags like this one and its neighbours are only read and cleared in
        /// Options_Click, after the options dialog returns OK.
        /// </summary>
        public static bool timeIntChanged = false;
        public static bool fontChanged = false;
        public static bool taskBarChanged = false;
       
        #endregion

        #region Strings
        public static string DataFace = "G";
        public static string TaskSkin = "FC";
        public static string TaskURp = "50";
        public static string TaskLRp = "50";
        public static string TaskfontName = "Microsoft Sans Serif";
        public static string TemperatureLocOpacity = "0.7";
        #endregion

        #region Numeric
        public static float TaskfontSize = 9.75f;
        #endregion

        #region Font Style
        public static FontStyle TaskfontStyle = FontStyle.Regular;
        #endregion

        #region Color
        public static Color TaskfontColor = Color.Black;
        #endregion

        #endregion

        #region variable Identifiers

        #region Booleans
        public static bool USRad = false;
        #endregion

        #region Numeric
        public static int countIcons=0;
        #endregion

        #region Font
        /// <summary>
        /// Static initializers run in textual order within a file, so TaskfontName, TaskfontSize
        /// and TaskfontStyle are already set here; later changes to them take effect only when
        /// Options_Click rebuilds this font.
        /// </summary>
        public static Font taskFont = new Font(TaskfontName, TaskfontSize, TaskfontStyle);
        #endregion

        #endregion

        #region Other Vars
        public static string fullCityName = "";
        public static string reportTime = "";
        public static string ForecastC = "";

        public static bool newLocation = false;

        public static float mouseZoomX;
        public static float mouseZoomY;

        public static float memMousePosX = 0;
        public static float memMousePosY = 0;
        public static float rectXsize = 0;
        public static float rectYsize = 0;


        #endregion


        #region Resize Colored Array
        public static int _mouseX = 0;
        public static int _mouseY = 0;
        #endregion


        #region zoom
        public static float zoom = 1F;
        #endregion

        public static string oldMetCode = "";

        /// <summary>
        /// Under code access security this demands full trust from callers before the override
        /// runs.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {           
            // The shell broadcasts this message when the taskbar is recreated, so the radar
            // repaint is flagged and the taskbar display is rebuilt.
            if (m.Msg == WM_TASKBARCREATED)
            {
                ExplorerCrash = true;

                if (TemperatureLocRadar) {
                    FormTool.paintRadar = true;
                }

                UpdateTaskBar();
            }
            // Either end-session message sets WindowsClosing, and base.WndProc still runs
            // afterwards so normal message handling continues.
            if (m.Msg == WM_QUERYENDSESSION ||
            m.Msg == WM_ENDSESSION)
            {
                WindowsClosing = true;
            }
            base.WndProc(ref m);
        }

        private void warning_Click(object sender, EventArgs e)
        {
            // The placeholder text must match exactly, including its five leading spaces; any
            // other text means there is something to show, so the details form opens.
            if (warning.Text != "     No Watches, Warnings, or Advisories...") 
            {
                Form8 forecastForm = new Form8();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // explicitly once the dialog returns.
                forecastForm.ShowDialog();
                forecastForm.Dispose();
            }
        }

        private void warning_MouseEnter(object sender, System.EventArgs e)
        {
            // Uses the same placeholder test as warning_Click, so the hand cursor appears only
            // when a click would open something.
            if (warning.Text != "     No Watches, Warnings, or Advisories...")
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void warning_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void Options_Click(object sender, EventArgs e)
        {
            Form9 optionsForm = new Form9();
            // TopMost is cleared while the modal dialog is open and restored afterwards only if
            // the Topmost item is still checked.
            if (Topmost.Checked) { TopMost = false;}
            // The current zoom image is stored before the dialog opens.
            CurrentRadarRegion = imgCtrlZoom.Image;
            if (optionsForm.ShowDialog() == DialogResult.OK)
            {
                SaveSettings();

                // Covers x 12 to 262 and y 33 to 78. Passing false to Invalidate leaves child
                // controls out of the repaint.
                Rectangle clearLocation = new Rectangle(12, 33, 250, 45);

                Invalidate(clearLocation, false);

                //start / stop Auto Update Timer
                if (autoUpdateChanged)
                {
                    // Applied only when the flag is set, so the timer is left alone if the option
                    // was not touched.
                    if (autoUpdate) { timer1.Start(); } else { timer1.Stop();  }
                    autoUpdateChanged = false;
                }

                //restart Auto Update Timer
                if (timeIntChanged)
                {
                    // A changed interval also flags a radar repaint. Each flag is cleared after
                    // use so the next OK does not apply it again.
                    UpdateTimer();

                    FormTool.paintRadar = true;
                    timeIntChanged = false;
                }

                //change TaskBar font
                if (fontChanged)
                {
                    // A Font cannot be changed in place, so a new one is built from the three
                    // static values before the taskbar display is refreshed.
                    taskFont = new Font(TaskfontName, TaskfontSize, TaskfontStyle);
                    UpdateTaskBar();
                    fontChanged = false;
                }

                //change TaskBar colors
                if (taskBarChanged)
                {

                    // The notifier is hidden before TaskNotifyUpdate is called with the current
                    // skin code.
                    taskbarNotifier.Hide();
                    TaskNotifyUpdate(TaskSkin);
                    taskBarChanged = false;
                }

                if (sunTimeZone)
                {
                    LoadTimeZValues();
                    sunTimeZone = false;
                }

                // Tooltips are reapplied on every OK, with no change flag involved.
                ShowToolTips(showToolTip);
            }
            // Dispose runs whether or not the dialog returned OK.
            optionsForm.Dispose();
            if (Topmost.Checked) { TopMost = true; }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // If the help file is not found, the user gets a message box instead of a help window.
            if (File.Exists(helpPath))
            {
                Help.ShowHelp(this, helpPath, HelpNavigator.Topic, "Main_Features.htm");
            }
            else
            {
                MessageBox.Show("The Help file \"MetWeather.chm\" is either missing or corrupt.\r\nReinstalling MetWeather may be needed to restore this file");
            }
        }

        private void imgCtrl_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, helpPath, HelpNavigator.Topic, "Local_Radar_Features.htm");
        }
        private void menuThis_Click(object sender, EventArgs e)
        {
            // Reuses the existence check above; the null EventArgs is never read by that handler.
            buttonHelp_Click(this, null);
        }

        private void menuIndex_Click(object sender, EventArgs e)
        {
            // Opens the help file at its index rather than at a named topic.
            Help.ShowHelp(this, helpPath, HelpNavigator.Index);
        }

        private void menuContents_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, helpPath, HelpNavigator.Topic, "introduction.htm");
        }

        private void menuQS_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, helpPath, HelpNavigator.Topic, "quickstart.htm");
        }

        private void menuWeb_Click(object sender, EventArgs e)
        {
            // Process.Start with a web address opens it through the system's default handler,
            // normally the browser.
            Process.Start("http://www.weatherapp.example");
        }

        private void menuWebHelp_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.weatherapp.example/support.asp");
        }

        private void menuTutorial_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, helpPath, HelpNavigator.Topic, "General_Weather_Information.htm");
        }

        private void menuForum_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.weatherapp.example/forums/default.asp");
        }

        private void Donate_Click(object sender, System.EventArgs e)
        {
            // Starts the same donation request as menuDonate_Click, so an edit to one address
            // should be copied to the other.
            Process.Start("https://www.paypal.com/cgi-bin/webscr?cmd=_xclick&business=donations%40weatherapp%2eexample&item_name=MetWeather&no_shipping=0&no_note=1&tax=0&currency_code=USD&lc=US&bn=PP%2dDonationsBF&charset=UTF%2d8");
        }

        private void menuDonate_Click(object sender, System.EventArgs e)
        {
            Process.Start("https://www.paypal.com/cgi-bin/webscr?cmd=_xclick&business=donations%40weatherapp%2eexample&item_name=MetWeather&no_shipping=0&no_note=1&tax=0&currency_code=USD&lc=US&bn=PP%2dDonationsBF&charset=UTF%2d8");
        }

        #region Graphic Settings (MetWeather Form)
        private void zoomPercent_Paint(object sender, PaintEventArgs e)
        {
            // Each of these Paint handlers only sets ClearType grid-fit text rendering on the
            // Graphics object for that paint event.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }

        private void zoomLabel_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }

        private void CityLocation_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }

        private void MetTime_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }

        private void warning_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }
        #endregion
    }
}

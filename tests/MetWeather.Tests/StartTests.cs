/*
 * Checks how the main window and its options dialog start, show and end, driving the forms through
 * Program's helpers and reaching private members by reflection. Much of the program's state lives
 * in static fields of TemperatureForm and in the single settings.xml under the shared settings
 * folder. Both outlive one window, so a test that changes them puts them back before it ends: it
 * resets DataFace or TemperatureLoc, or calls PutSettings with no keys, so that the tests after it
 * start from the shipped defaults.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Temperature;
using Xunit;

namespace MetWeather.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheMainWindowLoadsTheDefaultSettingsWithNoLocation()
        {
            using (TemperatureForm main = Program.Start())
            {
                Assert.Contains("Default Location not set", main.AllText);
                Assert.Equal("Default Location not set.", Program.Get<NotifyIcon>(main, "notifyIcon1").Text);
                Assert.False(Program.Get<Button>(main, "Animate").Enabled);
                Assert.True(Program.Get<Button>(main, "FindMetar").Enabled);
                // The shipped settings give 10 × 60 × 1000 = 600000 ms, so the window updates once
                // every ten minutes.
                Assert.Equal(10 * 60 * 1000, Program.Get<Timer>(main, "timer1").Interval);
            }
        }

        [Fact]
        public void DisplayOptionsOkSwitchesTheDataFace()
        {
            TemperatureForm.DataFace = "G";
            using (Form4 options = new Form4())
            {
                Program.Get<RadioButton>(options, "radioLCD").Checked = true;
                // OK is expected to store the face whose radio is checked, so the "G" set above
                // turns into "L" for the LCD face.
                Program.Click(options, "OKa_Click");
            }
            Assert.Equal("L", TemperatureForm.DataFace);

            // closed by the title bar, the dialog puts back what its buttons changed
            TemperatureForm.TemperatureLocSm = true;
            using (Form4 options = new Form4())
            {
                options.Show();
                Program.Get<RadioButton>(options, "radioLg").Checked = true;
                options.Close();
            }
            Assert.True(TemperatureForm.TemperatureLocSm);
        }

        [Fact]
        public void TheWindowTabOpensWithTheReadingOfTheSettings()
        {
            // With tempLoc "True" the window opens its tab, and Single then requires exactly one
            // FormTool. With tempSmData "DP" the tab checks the dew point menu instead of the
            // temperature menu. The size and style keys give a 12-point bold task font.
            Program.PutSettings("tempLoc", "True", "tempSmData", "DP", "size", "12", "style", "Bold");
            using (TemperatureForm main = new TemperatureForm())
            {
                main.Show();
                Assert.Equal(12f, TemperatureForm.taskFont.Size);
                Assert.True(TemperatureForm.taskFont.Bold);
                FormTool tab = Application.OpenForms.OfType<FormTool>().Single();
                Assert.True(Program.Get<MenuItem>(tab, "menuDew").Checked);
                Assert.False(Program.Get<MenuItem>(tab, "menuTemp").Checked);

                // an opacity from the menu, where the decimal separator is a comma
                System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                // Both the menu click and the timer tick run under German number formatting, where
                // the decimal separator is a comma. The finally block restores the culture even
                // when an assertion fails, so later code on this thread does not parse numbers
                // with commas.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    Program.Click(tab, "menu30p_Click");
                    Program.Call(tab, "timer1_Tick", tab, EventArgs.Empty);
                    Assert.Equal(0.3, tab.Opacity, 2);
                }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }

                // the radar corner gives up, until the next image, with no radar shown or no image to show
                using (System.Drawing.Bitmap canvas = new System.Drawing.Bitmap(62, 57))
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(canvas))
                    foreach (bool radar in new[] { false, true })
                    {
                        // Both passes point the radar at a file that does not exist. With the
                        // radar off there is nothing to draw, and with it on the image cannot
                        // load. Either way paintRadar must end up cleared.
                        TemperatureForm.TemperatureLocRadar = radar;
                        TemperatureForm.publicPathLR = "missing.jpg";
                        FormTool.paintRadar = true;
                        Program.Call(tab, "radarPanel_Paint", tab, new PaintEventArgs(g, new System.Drawing.Rectangle(0, 0, 62, 57)));
                        Assert.False(FormTool.paintRadar);
                    }
                tab.Close();
            }
            // TemperatureLoc is static and outlives this window, so it is cleared here to keep the
            // next test from starting with it set.
            TemperatureForm.TemperatureLoc = false;
        }

        [Fact]
        public void AlwaysOnTopIsKeptInTheSettings()
        {
            using (TemperatureForm main = Program.Start())
            {
                // Checking the box must set TopMost at once. Leaving the using block disposes the
                // window, and the file read next must then hold top as "True".
                Program.Get<CheckBox>(main, "Topmost").Checked = true;
                Assert.True(main.TopMost);
            }
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(System.IO.Path.Combine(Program.SettingsFolder, "settings.xml"));
            Assert.Equal("True", doc.SelectSingleNode("//top").InnerText);
            // Writes the shipped defaults back so that later windows do not open always on top.
            Program.PutSettings();
        }

        [Fact]
        public void ExitAndTheCloseButtonAskOnceThenSaveTheSettingsAndEnd()
        {
            // The Exit button's handler and a plain Close must behave alike: each asks one
            // question, saves DataFace into the Iface key and disposes the window.
            foreach (Action<TemperatureForm> exit in new Action<TemperatureForm>[] { main => Program.Click(main, "button1_Click"), main => main.Close() })
            {
                using (TemperatureForm main = Program.Start())
                {
                    TemperatureForm.DataFace = "L";
                    int questions = 0;
                    // Yes to the first question; No ends a second one
                    Program.Answering(() => exit(main), box =>
                        box.Controls.OfType<Button>().First(b => b.Text == (++questions == 1 ? "Yes" : "No")).PerformClick());
                    // A count of two would mean the Yes led to a second question, which the
                    // handler answered with No.
                    Assert.Equal(1, questions);
                    Assert.True(main.IsDisposed);
                }
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(System.IO.Path.Combine(Program.SettingsFolder, "settings.xml"));
                Assert.Equal("L", doc.SelectSingleNode("//Iface").InnerText);
            }
            TemperatureForm.DataFace = "G";
            Program.PutSettings();
        }
    }
}

using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Win32;
using Temperature;
using Xunit;

namespace MetWeather.Tests
{
    public class HostTests
    {
        [Fact]
        public void OptionsApplyKeepsTheIntervalAndLoopLengthAcrossARestart()
        {
            using (TemperatureForm main = Program.Start())
                Program.InDialog<Form9>(main, "Options_Click", options =>
                {
                    // the size table follows the interval checked now, not the one saved (10 minutes)
                    Program.Get<RadioButton>(options, "radio5").Checked = true;
                    string withSaved = TableOf(options);
                    TemperatureForm.radio10a = false;
                    Assert.Equal(TableOf(options), withSaved);
                    TemperatureForm.radio10a = true;
                    Program.Get<RadioButton>(options, "radio20").Checked = true;
                    Program.Get<RadioButton>(options, "radio12").Checked = true;
                    Program.Get<CheckBox>(options, "startWinCB").Checked = true;
                    Program.Click(options, "OK_Click");
                });
            using (RegistryKey run = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true))
            {
                Assert.EndsWith("MetWeather.exe /m", (string)run.GetValue("MetWeather"));
                run.DeleteValue("MetWeather");
            }

            TemperatureForm.LoopTime = "";
            TemperatureForm.radio20a = false;
            using (TemperatureForm restarted = new TemperatureForm())
            {
                restarted.Show();
                Assert.Equal("12", TemperatureForm.LoopTime);
                Assert.True(TemperatureForm.radio20a);
            }
            Program.PutSettings();
        }

        /// <summary>The options' loop-duration table as the dialog paints it.</summary>
        static string TableOf(Form9 options)
        {
            using (Bitmap canvas = new Bitmap(400, 150))
            using (Graphics g = Graphics.FromImage(canvas))
            using (System.IO.MemoryStream png = new System.IO.MemoryStream())
            {
                Program.Call(options, "Form9_Paint", options, new PaintEventArgs(g, new Rectangle(0, 0, 400, 150)));
                canvas.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                return System.Convert.ToBase64String(png.ToArray());
            }
        }

        [Fact]
        public void TheTrayPopUpShowsTheCurrentConditions()
        {
            using (TemperatureForm main = Program.Start())
            {
                TemperatureForm.tz = "CST";
                main.zipcodeBox.Text = "KORD";
                Program.Call(main, "MetarInit");
                TemperatureForm.temperature = "77.0"; // a whole degree, as the digits leave it
                Program.Call(main, "UpdateTaskBar");
                TemperatureForm.temperature = "24.8";
                Program.Get<Label>(main, "CityLocation").Text = "Chicago O'Hare, Illinois";
                Program.Call(main, "TaskNotifyUpdate", "CC");
                Program.Call(main, "notifyIcon1_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));

                CustomUIControls.TaskbarNotifier popUp = Program.Get<CustomUIControls.TaskbarNotifier>(main, "taskbarNotifier");
                Assert.True(popUp.Visible);
                Assert.Equal("Chicago O'Hare, Illinois", popUp.TitleText);
                Assert.StartsWith("Reported Time: 12/18/2026", popUp.ContentText);
                popUp.Hide();

                // the alternative table is drawn where the conditions table would be
                popUp.grid = false;
                popUp.gridEX = true;
                using (Bitmap shot = new Bitmap(400, 300))
                using (Graphics g = Graphics.FromImage(shot))
                {
                    Program.Call(popUp, "OnPaintBackground", new PaintEventArgs(g, new Rectangle(0, 0, shot.Width, shot.Height)));
                    Assert.Equal(Color.FromArgb(169, 169, 169).ToArgb(), shot.GetPixel(100, 164).ToArgb());
                }
            }
        }

        [Fact]
        public void TheMainPagePrintsTheConditionsAndTheSunTable()
        {
            using (TemperatureForm main = Program.Start())
            {
                main.zipcodeBox.Text = "KORD";
                Program.Call(main, "MetarInit");
                PrintDocument document = Program.Get<PrintDocument>(main, "printDocument1");
                PreviewPrintController preview = new PreviewPrintController();
                document.PrintController = preview;
                document.Print();
                PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
                Assert.Single(pages);
                Bitmap page = new Bitmap(pages[0].Image);
                int inked = 0;
                for (int y = 0; y < page.Height / 2; y += 2)
                    for (int x = 0; x < page.Width; x += 2)
                        if (page.GetPixel(x, y).GetBrightness() < 0.5) inked++;
                Assert.True(inked > 1000, "the page is blank: " + inked);
            }

            // the print shortcuts keep one size for each kind of page
            using (PrintSelect shortcuts = new PrintSelect())
            {
                Program.Get<RadioButton>(shortcuts, "radioSCcImageryFULL").Checked = true;
                Program.Get<RadioButton>(shortcuts, "radioSCforecastSHRINK").Checked = true;
                Assert.True(Program.Get<RadioButton>(shortcuts, "radioSCcImageryFULL").Checked);
            }
        }
    }
}

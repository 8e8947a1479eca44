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

        [Fact]
        public void TheTrayPopUpShowsTheCurrentConditions()
        {
            using (TemperatureForm main = Program.Start())
            {
                TemperatureForm.tz = "CST";
                main.zipcodeBox.Text = "KORD";
                Program.Call(main, "MetarInit");
                Program.Get<Label>(main, "CityLocation").Text = "Chicago O'Hare, Illinois";
                Program.Call(main, "TaskNotifyUpdate", "CC");
                Program.Call(main, "notifyIcon1_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));

                CustomUIControls.TaskbarNotifier popUp = Program.Get<CustomUIControls.TaskbarNotifier>(main, "taskbarNotifier");
                Assert.True(popUp.Visible);
                Assert.Equal("Chicago O'Hare, Illinois", popUp.TitleText);
                Assert.StartsWith("Reported Time: 12/18/2026", popUp.ContentText);
                popUp.Hide();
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
        }
    }
}

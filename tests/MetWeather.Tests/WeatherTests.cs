using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Temperature;
using Xunit;

namespace MetWeather.Tests
{
    public class WeatherTests
    {
        /// <summary>
        /// The window writes forecast.xml into the settings folder, and the forecast window reads
        /// it from there.
        /// </summary>
        static string Forecast { get { return Path.Combine(Program.SettingsFolder, "forecast.xml"); } }

        /// <summary>Whether the newest local frame shows the stand-in's radar image of the site.</summary>
        static bool FrameOf(string site)
        {
            string served = Path.Combine(Program.ServedData, "radar.weather.gov/ridge/RadarImg/N0R/" + site + "_N0R_0.gif");
            // The newest frame is chosen by last write time, so older frames in the folder do not
            // matter. Last throws when there is no frame at all.
            string frame = Directory.GetFiles(Program.DataFolder, "*.jpg").OrderBy(File.GetLastWriteTime).Last();
            using (System.Drawing.Bitmap a = new System.Drawing.Bitmap(served))
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(frame)))))
            {
                int same = 0;
                // Samples every fifth pixel in each direction over the served image's size.
                for (int x = 0; x < a.Width; x += 5)
                    for (int y = 0; y < a.Height; y += 5)
                        if (a.GetPixel(x, y) == b.GetPixel(x, y)) same++;
                // More than 95% of the samples must match. For example, a 600 × 550 image gives
                // 120 × 110 = 13200 samples and needs at least 12541 alike, which allows for
                // pixels a JPEG frame may have altered.
                return same > 0.95 * (a.Width / 5) * (a.Height / 5);
            }
        }

        static int Frames(string folder)
        {
            string path = Path.Combine(Program.DataFolder, folder);
            // A folder that has not been made yet counts as zero frames instead of throwing.
            return Directory.Exists(path) ? Directory.GetFiles(path, "*.jpg").Length : 0;
        }

        [Fact]
        public void ChoosingTwoStationsShowsEachOnesConditionsRadarMapsAndWarning()
        {
            using (TemperatureForm main = Program.Start())
            {
                Metar.Grid grid = Program.Get<Metar.Grid>(main, "grid1");
                Label warning = Program.Get<Label>(main, "warning");

                // Choosing a station fills the code box, the place name and the time zone straight
                // away. The readings, the forecast file and the UV map come later from the update,
                // hence the wait.
                Program.ChooseLocation(main, "Illinois", "Chicago O'Hare");
                Assert.Equal("KORD", main.zipcodeBox.Text);
                Assert.Equal("Chicago O'Hare, Illinois", Program.Get<Label>(main, "CityLocation").Text);
                Assert.Equal("CST", TemperatureForm.tz);
                Assert.True(Program.WaitFor(() => grid.getValue(1, 0) == "24.8°F" && File.Exists(Forecast)
                    && Frames(Path.Combine("USAux", "UV")) == 1));
                // Wind group 36012KT is 12 knots from 360°: 12 × 1.15078 ≈ 13.8 mph, from N.
                Assert.Equal("13.8  mph N", grid.getValue(1, 4));
                Assert.Contains("No Watches", warning.Text);
                // Frames("") counts only the top of the data folder, not the US or USAux
                // subfolders.
                Assert.Equal(1, Frames(""));
                Assert.True(FrameOf("LOT"));
                Assert.Equal(1, Frames("US"));

                // After the switch the radar URL names IWA. The top-level count stays at one and
                // its newest frame is the IWA image, so the Chicago frame is not kept beside it.
                // The update button turning enabled again marks the end of the update.
                Program.ChooseLocation(main, "Arizona", "Phoenix");
                Assert.Equal("http://radar.weather.gov/ridge/RadarImg/N0R/IWA_N0R_0.gif", main.RadImage);
                Assert.True(Program.WaitFor(() => warning.Text.Contains("HEAT ADVISORY")
                    && Program.Get<Button>(main, "updateButton").Enabled));
                Assert.Equal("100.4°F", grid.getValue(1, 0));
                Assert.Equal(1, Frames(""));
                Assert.True(FrameOf("IWA"));
                // Only one warning is expected here, so the label shows no "More" prompt.
                Assert.DoesNotContain("More", warning.Text);
                Assert.Equal("MST", TemperatureForm.tz);
            }
        }

        [Fact]
        public void TheReportIsReadIntoEachReading()
        {
            using (TemperatureForm main = new TemperatureForm())
            {
                // M04 is −4 °C, and −4 × 9/5 + 32 = 24.8 °F. Likewise M09 gives 15.8 °F and 38 °C
                // gives 100.4 °F. A3021 reads as 30.21 inches of mercury.
                Assert.Equal("24.8", main.Temp("KORD 181751Z 36012KT 10SM BKN035 M04/M09 A3021"));
                Assert.Equal("15.8", main.Dew("KORD 181751Z 36012KT 10SM BKN035 M04/M09 A3021"));
                Assert.Equal("100.4", main.Temp("KPHX 181751Z 27008KT 10SM FEW120 38/08 A2985"));
                Assert.Equal("30.21", main.Barom("KORD 181751Z 36012KT 10SM BKN035 M04/M09 A3021"));
                // Wind returns speed and gust in mph joined by "|": 15 kt gives 17.3 and the 25 kt
                // gust gives 28.8. A calm report, 00000KT, gives "0.0|0.0".
                Assert.Equal("17.3|28.8", main.Wind("KIND 181754Z 27015G25KT 10SM OVC020 02/M03 A2998"));
                Assert.Equal("0.0|0.0", main.Wind("KSPI 181754Z 00000KT 10SM CLR M07/M12 A3030"));
                // Directions come from the report's degrees: 360° is N, 270° is W and 220° is SW.
                Assert.Equal("N", main.WindDirection("KORD 181751Z 36012KT 10SM BKN035 M04/M09 A3021"));
                Assert.Equal("W", main.WindDirection("KIND 181754Z 27015G25KT 10SM OVC020 02/M03 A2998"));
                Assert.Equal("SW", main.WindDirection("KJFK 181751Z 22008KT 10SM FEW250 08/01 A3005"));
                // Clds returns the three-letter cover code, OVC from OVC020 and CLR as written.
                Assert.Equal("OVC", main.Clds("KIND 181754Z 27015G25KT 10SM OVC020 02/M03 A2998"));
                Assert.Equal("CLR", main.Clds("KSPI 181754Z 00000KT 10SM CLR M07/M12 A3030"));
                main.zipcodeBox.Text = "kord"; // a code kept in lower case finds the report all the same
                TemperatureForm.tz = "CST";
                // The report time is expected in month/day/year order.
                Assert.Contains("12/18/2026", main.Metartime("2026/12/18 17:51\nKORD 181751Z 36012KT 10SM BKN035 M04/M09 A3021"));
            }
        }

        [Fact]
        public void EachRadarUpdateAfterTheIntervalKeepsAFrameAndTheLoopExportsThemToAvi()
        {
            using (TemperatureForm main = Program.Start())
            {
                main.RadImage = "http://radar.weather.gov/ridge/RadarImg/N0R/LOT_N0R_0.gif";
                Directory.CreateDirectory(Program.DataFolder); // as FirstEntryPoint does
                using (Form3 empty = new Form3()) // a loop with no frames yet does not step
                    Program.Call(empty, "framePos_Scroll", empty, EventArgs.Empty);
                // The first load saves exactly one frame, and Single fails on none or more.
                Program.Call(main, "LoadImage");
                string first = Directory.GetFiles(Program.DataFolder, "*.jpg").Single();
                File.SetLastWriteTime(first, DateTime.Now.AddMinutes(-10)); // the update interval has passed
                TemperatureForm.LoopTime = "7"; // a loop length beside the four keeps its hours too
                Program.Call(main, "LoadImage");
                // The frame from the older load is kept beside the new one.
                Assert.Equal(2, Directory.GetFiles(Program.DataFolder, "*.jpg").Length);

                GradientControls.ColorTrackBar slider = Program.Get<GradientControls.ColorTrackBar>(main, "zoomLevelA");
                slider.Value = 50;
                // The test expects a slider value of 50 to show "50%" and to give a zoom factor of
                // 2.
                Program.Call(main, "zoomLevelA_Scroll", slider, EventArgs.Empty);
                Assert.Equal("50%", Program.Get<Label>(main, "zoomPercent").Text);
                Assert.Equal(2f, TemperatureForm.zoom);

                using (Form3 loop = new Form3())
                {
                    // Form3 counts its frames when it is built, which is before broken.jpg exists.
                    Assert.Equal(2, Program.Get<int>(loop, "fileCount"));
                    File.WriteAllText(Path.Combine(Program.DataFolder, "broken.jpg"), "no image"); // left out of the AVI
                    string avi = Path.Combine(Path.GetTempPath(), "loop.avi");
                    Program.Call(loop, "CreateAvi", avi, Program.DataFolder);
                    byte[] bytes = File.ReadAllBytes(avi);
                    // The file opens "RIFF", a four-byte size, "AVI ". Then LIST, its size, hdrl,
                    // avih and the header size place the main header at byte 32, so total frames
                    // sits at 48, width at 64 and height at 68. The RIFF size covers every byte
                    // after the first eight.
                    Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(bytes, 0, 4));
                    Assert.Equal("AVI ", System.Text.Encoding.ASCII.GetString(bytes, 8, 4));
                    Assert.Equal(2, BitConverter.ToInt32(bytes, 48));      // avih: total frames
                    Assert.Equal(600, BitConverter.ToInt32(bytes, 64));    // avih: width
                    Assert.Equal(bytes.Length - 8, BitConverter.ToInt32(bytes, 4));
                }
            }
        }

        [Fact]
        public void TheNationalRadarIsKeptForTheUSLoopAndItsAvi()
        {
            using (TemperatureForm main = Program.Start())
            {
                main.RadImage = "http://radar.weather.gov/ridge/RadarImg/N0R/LOT_N0R_0.gif";
                Directory.CreateDirectory(Program.DataFolder);
                Program.Call(main, "LoadImage"); // a local frame beside the national one
                Program.Call(main, "LoadNationalImage");
                // The national frame goes into the US subfolder, apart from the local frame at the
                // top.
                Assert.Single(Directory.GetFiles(Path.Combine(Program.DataFolder, "US"), "*.jpg"));
                using (Form6 loop = new Form6())
                {
                    // Form6 counts only the US frame, not the local one.
                    Assert.Equal(1, Program.Get<int>(loop, "fileCount"));
                    Assert.StartsWith("U.S. Radar Loop", loop.Text);
                    string avi = Path.Combine(Path.GetTempPath(), "us.avi");
                    // Deleting the old file first means the bytes read below come only from this
                    // export.
                    File.Delete(avi);
                    // The handler serves both the usual save dialog and Mono's "Output
                    // Destination..." dialog. Mono's dialog needs the path typed into its Local
                    // combo box before Save or OK is pressed.
                    Program.Answering(() => Program.Click(loop, "Cavi_Click"), dialog =>
                    {
                        if (dialog.Text == "Output Destination...") dialog.Controls.OfType<ComboBox>().First(c => c.Text.StartsWith("Local")).Text = avi;
                        dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "OK").PerformClick();
                    });
                    byte[] bytes = File.ReadAllBytes(avi);
                    Assert.Equal(1, BitConverter.ToInt32(bytes, 48));      // avih: total frames
                    // The national frame is expected to be 400 pixels high, where the local frames
                    // above were 600 wide.
                    Assert.Equal(400, BitConverter.ToInt32(bytes, 68));    // avih: height of the national frame
                }
            }
        }

        [Fact]
        public void TheUSRadarWindowShowsTheMaps()
        {
            using (TemperatureForm main = Program.Start())
            {
                Program.Call(main, "LoadNationalImage");
                Program.Call(main, "SecondEntryPoint");
                string title = null;
                System.Drawing.Size shown = System.Drawing.Size.Empty;
                // Form5 is modal, so its title and image size are copied out inside the handler
                // and asserted only after Click returns, once the dialog has closed.
                Program.InDialog<Form5>(main, "imgCrtlNation_Click", usRadar =>
                {
                    Program.Click(usRadar, "HT_Click");
                    title = usRadar.Text;
                    shown = Program.Get<PictureBox>(usRadar, "pictureBox1").Image.Size;
                    usRadar.Close();
                });
                // HT_Click is expected to switch the window to the high-temperature map, shown at
                // 400 × 300.
                Assert.StartsWith("Current US Predicted High Temperatures", title);
                Assert.Equal(new System.Drawing.Size(400, 300), shown);
            }
        }

        [Fact]
        public void TheForecastIsWrittenWhereTheForecastWindowReadsIt()
        {
            using (TemperatureForm main = Program.Start())
            {
                main.ForecastLoc = "http://weather.noaa.gov/pub/data/forecasts/zone/az/azz023.txt";
                Program.Call(main, "GetForecast");
                Program.Call(main, "GetForecast"); // a second fetch counts its own warnings
                Label warning = Program.Get<Label>(main, "warning");
                Assert.Contains("HEAT ADVISORY", warning.Text);
                Assert.DoesNotContain("More", warning.Text);

                XmlDocument doc = new XmlDocument();
                doc.Load(Forecast);
                Assert.Contains("HEAT ADVISORY", doc.SelectSingleNode("//Warning").InnerText);
                // Form8 is built after the forecast file is written, so it reads this forecast.
                using (Form8 window = new Form8())
                {
                    string shown = Program.Get<RichTextExLib.RichTextBoxEx>(window, "richForcast").Text;
                    Assert.Contains("HEAT ADVISORY", shown);
                    Assert.Contains("SATURDAY", shown);
                }

                // a period whose sky is named on its second line gets the sky's icon
                main.ForecastLoc = "http://weather.noaa.gov/pub/data/forecasts/zone/in/inz048.txt";
                Program.Call(main, "GetForecast");
                doc.Load(Forecast);
                // "1" is the icon value the sky named on the period's second line is expected to
                // give.
                Assert.Equal("1", doc.SelectSingleNode("//GSkyN2").InnerText);
            }
        }

        [Fact]
        public void TheExtremaKeepTheHighAndTheLowAndFillTheTable()
        {
            using (TemperatureForm main = Program.Start())
            {
                // Removing earlier extrema files lets the first report here set both records.
                foreach (string f in Directory.GetFiles(Program.SettingsFolder, "extrema*.xml")) File.Delete(f);
                TemperatureForm.tz = "EST";
                main.zipcodeBox.Text = "KIND";
                // KIND's 02 °C is 35.6 °F and KORD's −4 °C is 24.8 °F. After both reports the high
                // is 35.6 and the low is 24.8.
                Program.Call(main, "MetarInit");
                main.zipcodeBox.Text = "KORD";
                Program.Call(main, "MetarInit");

                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(Program.SettingsFolder, "extrema.xml"));
                Assert.Equal("35.6", doc.SelectSingleNode("//Temperature").InnerText);
                Assert.Equal("24.8", doc.SelectSingleNode("//TemperatureL").InnerText);

                // a report with no temperature keeps the records, one with no dew point sets none
                TemperatureForm.temperature = TemperatureForm.dew = TemperatureForm.RH = "--";
                TemperatureForm.HeatIndex = TemperatureForm.WindChill = "N/A";
                // Each state is saved both to extrema.xml and to the extremaLTY file, which is why
                // both are checked below.
                Program.Call(main, "SaveExtrema");
                Program.Call(main, "SaveExtremaLT", "extremaLTY");
                // 30.2 lies between the two records, so this save must leave both unchanged, while
                // dew stays "--".
                TemperatureForm.temperature = "30.2";
                Program.Call(main, "SaveExtrema");
                Program.Call(main, "SaveExtremaLT", "extremaLTY");
                Assert.Equal("24.8", TemperatureForm.temperatureElowDigital);
                foreach (string kept in new[] { "extrema.xml", "extremaLTY.xml" })
                {
                    doc.Load(Path.Combine(Program.SettingsFolder, kept));
                    Assert.Equal("35.6", doc.SelectSingleNode("//Temperature").InnerText);
                    Assert.Equal("24.8", doc.SelectSingleNode("//TemperatureL").InnerText);
                    // The dew point low stays at KORD's −9 °C, that is 15.8 °F.
                    Assert.Equal("15.8", doc.SelectSingleNode("//DewPointL").InnerText);
                    Assert.Equal("N/A", doc.SelectSingleNode("//HeatIndexL").InnerText);
                }
                using (Form7 table = new Form7())
                {
                    SourceGrid2.Grid grid = Program.Get<SourceGrid2.Grid>(table, "grid1");
                    // Form7 reads the saved records: row 1 holds the high and row 2 the low, both
                    // in column 2.
                    Assert.Equal("35.6", grid[1, 2].ToString());
                    Assert.Equal("24.8", grid[2, 2].ToString());
                }
            }
        }

        [Fact]
        public void TheSunTableFollowsTheStation()
        {
            using (TemperatureForm main = new TemperatureForm())
            {
                // These are the coordinates of the Chicago station, on Central time.
                TemperatureForm.MetLat = "41.9786";
                TemperatureForm.MetLong = "-87.9048";
                TemperatureForm.tz = "CST";
                main.LoadTimeZValues();
                DateTime twiRise = Program.Get<DateTime>(main, "twiRise"), sunrise = Program.Get<DateTime>(main, "sunrise");
                DateTime sunset = Program.Get<DateTime>(main, "sunset"), twiSet = Program.Get<DateTime>(main, "twiSet");
                Assert.True(twiRise < sunrise && sunrise < sunset && sunset < twiSet);
                // The daylight bounds hold for any day of the year at about 42° N, whatever date
                // the calculation uses.
                Assert.InRange((sunset - sunrise).TotalHours, 8.5, 15.5);

                // in the polar night and the midnight sun there is neither a rise nor a set
                SSCalc.SunriseSunsetCalculator.SunInfo night = SSCalc.SunriseSunsetCalculator.GetSunInformation(
                    new DateTime(2026, 12, 21), 0, 71.29, -156.79, SSCalc.SunriseSunsetCalculator.SunThreshold.Official);
                SSCalc.SunriseSunsetCalculator.SunInfo day = SSCalc.SunriseSunsetCalculator.GetSunInformation(
                    new DateTime(2026, 6, 21), 0, 71.29, -156.79, SSCalc.SunriseSunsetCalculator.SunThreshold.Official);
                Assert.Equal(DateTime.MinValue, night.Sunset);
                Assert.Equal(DateTime.MaxValue, day.Sunrise);
            }
        }
    }
}

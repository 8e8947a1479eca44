using System.Drawing;
using MetWeather;
using MetWeather.Mathrgb;
using Xunit;

namespace MetWeather.Tests
{
    public class HSLFilteringTests
    {
        // The reflectivity swatches of Form10's fifteen levels, weakest first.
        static readonly Color[] Levels =
        {
            Color.FromArgb(0, 236, 236), Color.FromArgb(1, 160, 246), Color.FromArgb(0, 0, 246),
            Color.FromArgb(0, 255, 0), Color.FromArgb(0, 200, 0), Color.FromArgb(0, 144, 0),
            Color.FromArgb(255, 255, 0), Color.FromArgb(231, 192, 0), Color.FromArgb(255, 144, 0),
            Color.FromArgb(255, 0, 0), Color.FromArgb(214, 0, 0), Color.FromArgb(192, 0, 0),
            Color.FromArgb(255, 0, 255), Color.FromArgb(153, 85, 201), Color.FromArgb(255, 255, 255),
        };

        static Bitmap Swatches()
        {
            Bitmap b = new Bitmap(Levels.Length, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            for (int i = 0; i < Levels.Length; i++) b.SetPixel(i, 0, Levels[i]);
            return b;
        }

        static bool[] Removed(int hueMin, int hueMax, double lumMin, double lumMax, bool outside = false)
        {
            HSLFiltering filter = new HSLFiltering();
            filter.Hue = new Range(hueMin, hueMax);
            filter.Saturation = new RangeD(0, 1);
            filter.Luminance = new RangeD(lumMin, lumMax);
            filter.FillOutsideRange = outside;
            return Changed(filter.Apply(Swatches()));
        }

        static bool[] Changed(Image shown)
        {
            Bitmap b = (Bitmap)shown;
            bool[] changed = new bool[Levels.Length];
            for (int i = 0; i < Levels.Length; i++) changed[i] = b.GetPixel(i, 0).ToArgb() != Levels[i].ToArgb();
            return changed;
        }

        [Fact]
        public void TheEnhancedLocalRadarRemovesTheBlueEchoesOnly()
        {
            Form5.imgName = "Local";
            Temperature.TemperatureForm.CurrentRadar = Swatches();
            using (Form5 radar = new Form5())
            {
                System.Windows.Forms.CheckBox enhanced = Program.Get<System.Windows.Forms.CheckBox>(radar, "checkEnh");
                System.Windows.Forms.PictureBox picture = Program.Get<System.Windows.Forms.PictureBox>(radar, "pictureBox1");
                enhanced.Checked = true;
                Assert.Equal(new[] { true, true, true, false, false, false, false, false, false, false, false, false, false, false, false },
                    Changed(picture.Image));
                enhanced.Checked = false;
                Assert.DoesNotContain(true, Changed(picture.Image));
            }
        }

        [Fact]
        public void TheWarningAreaShowsAndCountsTheSelectedRegion()
        {
            // a black region in a white radar image, selected 10 wide and 20 high around its centre
            Bitmap radar = new Bitmap(620, 620);
            using (Graphics g = Graphics.FromImage(radar))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, 240, 240, 140, 140);
            }
            Temperature.TemperatureForm.CurrentRadarRegion = radar;
            Temperature.TemperatureForm.rectXsize = 10;
            Temperature.TemperatureForm.rectYsize = 20;
            Temperature.TemperatureForm._mouseX = Temperature.TemperatureForm._mouseY = 48;
            Temperature.TemperatureForm.zoom = 1;
            using (Form10 area = new Form10())
            using (Bitmap canvas = new Bitmap(100, 150))
            using (Graphics g = Graphics.FromImage(canvas))
            {
                System.Windows.Forms.PictureBox result = Program.Get<System.Windows.Forms.PictureBox>(area, "pictureResult");
                Assert.Equal(new Size(65, 130), result.Size);
                Program.Get<System.Windows.Forms.TrackBar>(area, "trackDBZ").Value = 15; // counts white alone
                Program.Call(area, "trackDBZ_Scroll", area, System.EventArgs.Empty);
                Program.Call(area, "pictureResult_Paint", result, new System.Windows.Forms.PaintEventArgs(g, new Rectangle(0, 0, 100, 150)));
                Assert.StartsWith("0\r\n", Program.Get<System.Windows.Forms.Label>(area, "enumT").Text);
            }
        }

        [Fact]
        public void AHueRangeWhoseMinIsAboveMaxWrapsThroughRed()
        {
            // Form10's level 13 keeps magenta and the levels above it, removing all that is below.
            bool[] removed = Removed(322, 260, 0.273, 0.91);
            for (int i = 0; i < 12; i++) Assert.True(removed[i], "level " + (i + 1));
            Assert.False(removed[12]);
            Assert.False(removed[13]);
        }

        [Fact]
        public void FillOutsideRangeFillsAndCountsTheComplement()
        {
            HSLFiltering filter = new HSLFiltering();
            filter.Hue = new Range(170, 260);
            filter.FillOutsideRange = true;
            Assert.Equal(Levels.Length - 3, filter.CountPix(Swatches()));
            bool[] removed = Removed(170, 260, 0, 1, true);
            Assert.False(removed[2]);
            Assert.True(removed[3]);
        }
    }
}

/*
 * Holds a pair of doubles as a minimum and a maximum, and neither the constructor nor the setters
 * check that min is not above max.
 */
namespace MetWeather.Mathrgb
{
    public struct RangeD
    {
        private double min;
        private double max;

        public double Min { get{return this.min;} set{this.min = value;} }
        public double Max { get{return this.max;} set{this.max = value;} }

        public RangeD(double min, double max)
        {
            this.min = min;
            this.max = max;
        }
    }
}

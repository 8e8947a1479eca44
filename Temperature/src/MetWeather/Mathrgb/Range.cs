namespace MetWeather.Mathrgb
{
    public struct Range
    {
        private int min;
        private int max;

        public int Min { get{return this.min;} set{this.min = value;} }
        public int Max { get{return this.max;} set{this.max = value;} }

        public Range(int min, int max)
        {
            this.min = min;
            this.max = max;
        }
    }
}

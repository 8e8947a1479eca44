namespace ImgProcessing
{
    /// <summary>One pixel of a 24bpp bitmap as it lies in memory: blue, green, red.</summary>
    public struct PixelData
    {
        public byte blue;
        public byte green;
        public byte red;
    }
}

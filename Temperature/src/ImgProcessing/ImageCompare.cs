/*
 * Compares two bitmaps pixel by pixel and returns true only when both have the same size and every
 * pixel matches in red, green and blue. Each bitmap gets an ImageInfo holding its locked pixel
 * buffer, base pointer and padded row length. The private LockBitmap fills these, PixelAt turns a
 * column and row into a pointer, and UnlockBitmap releases and clears them. The public lock and
 * unlock pair does the same for one bitmap but keeps its state in the class's own fields, so only
 * one such bitmap can be locked through it at a time.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace ImgProcessing
{
    /// <summary>
    /// Per-bitmap lock state: pBase and bitmapData are set only between LockBitmap and
    /// UnlockBitmap, and width is the row length in bytes after padding.
    /// </summary>
    class ImageInfo
    {
        public unsafe byte* pBase = null;
        public Bitmap bitmap;
        public int width;
        public BitmapData bitmapData = null;
    }

    class ImageCompare
    {
        private unsafe byte* pBase = null;
        private unsafe byte* pBase2 = null;
        private unsafe byte* pBase3 = null;

        private ImageInfo imagea;
        private ImageInfo imageb;

        private int width;
        private int width2;
        private int width3;

        private BitmapData bitmapData = null;
        private BitmapData bitmapData2 = null;
        private BitmapData bitmapData3 = null;

        public unsafe void LockBitmap(Bitmap bitmap)
        {
            // Get bounds of bitmap
            GraphicsUnit unit = GraphicsUnit.Pixel;
            RectangleF bounds = bitmap.GetBounds(ref unit);

            // Create rectangle to lock
            Rectangle rect = new Rectangle((int)bounds.X, (int)bounds.Y, (int)bounds.Width, (int)bounds.Height);

            // Lock bitmap and return bitmap data
            width = ((int)bounds.Width) * sizeof(PixelData);
            // Rounds the row byte count up to a multiple of four, so 15 becomes 4*(3+1)=16, while
            // 16 is left as it is.
            if (width % 4 != 0) width = 4 * (width / 4 + 1);

            bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            pBase = (byte*)bitmapData.Scan0.ToPointer();
        }

        /// <summary>
        /// Must follow the public LockBitmap on the same bitmap, because it releases the bitmapData
        /// that call stored in the class fields.
        /// </summary>
        public unsafe void UnlockBitmap(Bitmap bitmap)
        {

            bitmap.UnlockBits(bitmapData);
            bitmapData = null;
            pBase = null;
        }

        public unsafe bool Compare(Bitmap a, Bitmap b)
        {

            Point pixelSize;


            imagea = new ImageInfo();
            imagea.bitmap = a;

            imageb = new ImageInfo();
            imageb.bitmap = b;


            // Bitmaps of different sizes return false before anything is locked.
            if (imagea.bitmap.Height != imageb.bitmap.Height || imagea.bitmap.Width != imageb.bitmap.Width)
                return false;

            pixelSize = PixelSize(imagea);

            // Lock the bitmap's bits.  
            LockBitmap(imagea);
            // If locking the second bitmap throws, the first is released before rethrowing, so
            // neither stays locked.
            try { LockBitmap(imageb); }
            catch { UnlockBitmap(imagea); throw; }

            for (int y = 0; y < pixelSize.Y; y++)
            {
                // Row pointers are recomputed for each row from the padded width, so the padding
                // bytes at row ends are never compared.
                PixelData* p = PixelAt(imagea, 0, y);
                PixelData* p2 = PixelAt(imageb, 0, y);

                for (int x = 0; x < pixelSize.X; x++)
                {

                    bool different = false;

                    if (p->red != p2->red || p->green != p2->green || p->blue != p2->blue)
                        different = true;

                    if (different)
                    {
                        // Both bitmaps are unlocked before the early return on the first differing
                        // pixel.
                        UnlockBitmap(imagea);
                        UnlockBitmap(imageb);

                        return false;
                    }

                    p++;
                    p2++;

                }

            }

            // Unlock the bits.

            UnlockBitmap(imagea);
            UnlockBitmap(imageb);

            return true;
        }

        public Point PixelSize(ImageInfo info)
        {
            GraphicsUnit unit = GraphicsUnit.Pixel;
            RectangleF bounds = info.bitmap.GetBounds(ref unit);

            return new Point((int)bounds.Width, (int)bounds.Height);
        }

        private unsafe PixelData* PixelAt(ImageInfo info, int x, int y)
        {
            // The byte offset is the row times the padded row length plus the column times the
            // pixel size.
            return (PixelData*)(info.pBase + y * info.width + x * sizeof(PixelData));
        }

        private unsafe void LockBitmap(ImageInfo info)
        {
            GraphicsUnit unit = GraphicsUnit.Pixel;
            RectangleF boundsF = info.bitmap.GetBounds(ref unit);
            Rectangle bounds = new Rectangle((int)boundsF.X,
                            (int)boundsF.Y,
                            (int)boundsF.Width,
                            (int)boundsF.Height);

            info.width = (int)boundsF.Width * sizeof(PixelData);
            if (info.width % 4 != 0)
            {
                info.width = 4 * (info.width / 4 + 1);
            }

            info.bitmapData = info.bitmap.LockBits(bounds, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            info.pBase = (byte*)info.bitmapData.Scan0.ToPointer();
        }

        private unsafe void UnlockBitmap(ImageInfo info)
        {
            info.bitmap.UnlockBits(info.bitmapData);
            info.bitmapData = null;
            info.pBase = null;
        }

    }
}

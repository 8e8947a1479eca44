// Stand-in for the AviWriter library, which wrapped Windows' Video for Windows (not here).
// It writes the AVI file itself: RIFF 'AVI ' with one video stream of uncompressed 24-bit
// frames, the size of the first frame, and an idx1 index.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace MetWeather
{
    public class AviWriter
    {
        private const int HeaderLength = 224; // RIFF, hdrl with avih, strl (strh, strf), and the movi list header
        private BinaryWriter file;
        private int frameRate;
        private int width;
        private int height;
        private readonly List<int> frameOffsets = new List<int>();

        public void Open(string path, int frameRate)
        {
            this.frameRate = frameRate;
            file = new BinaryWriter(new FileStream(path, FileMode.Create));
            file.Write(new byte[HeaderLength]);
        }

        public void AddFrame(Bitmap bitmap)
        {
            if (frameOffsets.Count == 0)
            {
                width = bitmap.Width;
                height = bitmap.Height;
            }
            using (Bitmap frame = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(frame))
                    g.DrawImage(bitmap, 0, 0, width, height);
                frameOffsets.Add((int)file.BaseStream.Position - (HeaderLength - 4));
                Chunk("00db", FrameSize);
                BitmapData bits = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                byte[] row = new byte[Stride];
                for (int y = height - 1; y >= 0; y--) // a DIB is stored bottom-up
                {
                    System.Runtime.InteropServices.Marshal.Copy(new IntPtr(bits.Scan0.ToInt64() + (long)y * bits.Stride), row, 0, width * 3);
                    file.Write(row);
                }
                frame.UnlockBits(bits);
            }
        }

        public void Close()
        {
            int moviEnd = (int)file.BaseStream.Position;
            Chunk("idx1", 16 * frameOffsets.Count);
            foreach (int offset in frameOffsets)
            {
                Fourcc("00db");
                file.Write(0x10);           // AVIIF_KEYFRAME
                file.Write(offset);
                file.Write(FrameSize);
            }
            int fileEnd = (int)file.BaseStream.Position;
            file.Seek(0, SeekOrigin.Begin);
            Chunk("RIFF", fileEnd - 8); Fourcc("AVI ");
            Chunk("LIST", 4 + 64 + 12 + 64 + 48); Fourcc("hdrl");
            Chunk("avih", 56);
            file.Write(1000000 / Math.Max(1, frameRate));
            file.Write(FrameSize * frameRate);
            file.Write(0);
            file.Write(0x10);               // AVIF_HASINDEX
            file.Write(frameOffsets.Count);
            file.Write(0);
            file.Write(1);
            file.Write(FrameSize);
            file.Write(width);
            file.Write(height);
            file.Write(new byte[16]);
            Chunk("LIST", 4 + 64 + 48); Fourcc("strl");
            Chunk("strh", 56);
            Fourcc("vids"); Fourcc("DIB ");
            file.Write(0); file.Write(0); file.Write(0);
            file.Write(1); file.Write(frameRate); file.Write(0);
            file.Write(frameOffsets.Count);
            file.Write(FrameSize);
            file.Write(-1); file.Write(0);
            file.Write((short)0); file.Write((short)0); file.Write((short)width); file.Write((short)height);
            Chunk("strf", 40);
            file.Write(40); file.Write(width); file.Write(height);
            file.Write((short)1); file.Write((short)24);
            file.Write(0); file.Write(FrameSize);
            file.Write(new byte[16]);
            Chunk("LIST", moviEnd - HeaderLength + 4); Fourcc("movi");
            file.Close();
        }

        private int Stride { get { return (width * 3 + 3) & ~3; } }
        private int FrameSize { get { return Stride * height; } }

        private void Chunk(string id, int length)
        {
            Fourcc(id);
            file.Write(length);
        }

        private void Fourcc(string id)
        {
            file.Write(Encoding.ASCII.GetBytes(id));
        }
    }
}

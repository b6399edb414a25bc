// Stand-in for Unity's Texture, Texture2D, TextureFormat and Sprite: pixels in memory, PNG/JPG through Stb.
using System;
using System.IO;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4
    }

    public class Texture : Object
    {
        protected int w;
        protected int h;

        public int width
        {
            get { return w; }
        }

        public int height
        {
            get { return h; }
        }
    }

    /// <summary>Pixels are kept bottom row first, as Unity addresses them.</summary>
    public class Texture2D : Texture
    {
        private Color[] pixels;
        private TextureFormat format;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            w = width;
            h = height;
            format = textureFormat;
            pixels = new Color[width * height];
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[Mathf.Clamp(y, 0, h - 1) * w + Mathf.Clamp(x, 0, w - 1)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && x < w && y >= 0 && y < h)
            {
                pixels[y * w + x] = color;
            }
        }

        public Color[] GetPixels()
        {
            return (Color[])pixels.Clone();
        }

        public void SetPixels(Color[] colors)
        {
            Array.Copy(colors, pixels, pixels.Length);
        }

        public void Apply()
        {
        }

        public void Compress(bool highQuality)
        {
        }

        /// <summary>Copies from the screen, which is blank (opaque black).</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    SetPixel(destX + x, destY + y, new Color(0f, 0f, 0f, 1f));
                }
            }
        }

        public byte[] EncodeToPNG()
        {
            bool alpha = format != TextureFormat.RGB24;
            MemoryStream ms = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(ToBytes(alpha), w, h,
                alpha ? StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha : StbImageWriteSharp.ColorComponents.RedGreenBlue, ms);
            return ms.ToArray();
        }

        public byte[] EncodeToJPG(int quality)
        {
            MemoryStream ms = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WriteJpg(ToBytes(false), w, h, StbImageWriteSharp.ColorComponents.RedGreenBlue, ms, quality);
            return ms.ToArray();
        }

        /// <summary>Replaces size and pixels with a decoded PNG or JPG; false when the data is no image.</summary>
        public bool LoadImage(byte[] data)
        {
            StbImageSharp.ImageResult img;
            try
            {
                img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception)
            {
                return false;
            }
            w = img.Width;
            h = img.Height;
            pixels = new Color[w * h];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int i = ((h - 1 - y) * w + x) * 4;
                    pixels[y * w + x] = new Color(img.Data[i] / 255f, img.Data[i + 1] / 255f, img.Data[i + 2] / 255f, img.Data[i + 3] / 255f);
                }
            }
            return true;
        }

        // Top row first, as the image files keep them.
        private byte[] ToBytes(bool alpha)
        {
            int n = alpha ? 4 : 3;
            byte[] bytes = new byte[w * h * n];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    Color c = pixels[(h - 1 - y) * w + x];
                    int i = (y * w + x) * n;
                    bytes[i] = ToByte(c.r);
                    bytes[i + 1] = ToByte(c.g);
                    bytes[i + 2] = ToByte(c.b);
                    if (alpha)
                    {
                        bytes[i + 3] = ToByte(c.a);
                    }
                }
            }
            return bytes;
        }

        private static byte ToByte(float v)
        {
            return (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255f);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }
}

// Stand-in for Unity's Resources.Load of images: a .png under Resources/ loads as a Texture2D or a Sprite.
using System;
using System.IO;

namespace UnityEngine
{
    public static partial class Resources
    {
        static partial void LoadOther(string path, Type type, ref Object result)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file))
            {
                return;
            }
            Texture2D tex = new Texture2D(2, 2);
            if (!tex.LoadImage(File.ReadAllBytes(file)))
            {
                return;
            }
            tex.name = Path.GetFileName(path);
            if (type == typeof(Sprite))
            {
                result = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                result.name = tex.name;
            }
            else if (type == null || type.IsAssignableFrom(typeof(Texture2D)))
            {
                result = tex;
            }
        }
    }
}

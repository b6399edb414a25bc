// Stand-in for Unity's AssetBundle: a bundle file is a JSON list of asset names; each loads as a blank placeholder.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private List<string> names;
        private readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        private bool unloaded;

        /// <summary>Null when the bytes are not a JSON list of names.</summary>
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            try
            {
                // Parses the bytes as a JSON list of asset names, not Unity's bundle format, and
                // every asset then loads as a blank placeholder.
                List<string> names = JsonConvert.DeserializeObject<List<string>>(System.Text.Encoding.UTF8.GetString(binary));
                return names == null ? null : new AssetBundle { names = names };
            }
            catch (JsonException)
            {
                Debug.LogError("AssetBundle: not a bundle");
                return null;
            }
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return LoadAsset(name, typeof(T)) as T;
        }

        /// <summary>The placeholder of that name and type (the same one each time); null for a name the bundle lacks.</summary>
        public Object LoadAsset(string name, Type type)
        {
            string found = unloaded ? null : names.Find(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (found == null)
            {
                return null;
            }
            string key = type.FullName + "/" + found;
            Object asset;
            if (!loaded.TryGetValue(key, out asset))
            {
                asset = Placeholder(found, type);
                loaded[key] = asset;
            }
            return asset;
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            List<T> all = new List<T>();
            foreach (string n in names)
            {
                T a = LoadAsset<T>(n);
                if (a != null)
                {
                    all.Add(a);
                }
            }
            return all.ToArray();
        }

        /// <summary>Later loads give null; true also destroys the assets loaded from it.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            unloaded = true;
            if (unloadAllLoadedObjects)
            {
                foreach (Object o in loaded.Values)
                {
                    Destroy(o);
                }
            }
            loaded.Clear();
        }

        private static Object Placeholder(string name, Type type)
        {
            Object asset;
            if (type == typeof(GameObject))
            {
                asset = GameObject.CreateAsset(name);
            }
            else if (type == typeof(Sprite))
            {
                // A 1x1 sprite on a blank texture, not the bundle's real image.
                asset = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            }
            else if (type == typeof(Texture2D) || type == typeof(Texture))
            {
                asset = new Texture2D(1, 1);
            }
            else if (type == typeof(Material))
            {
                asset = new Material(Shader.Find("Standard"));
            }
            else if (!type.IsAbstract && typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type))
            {
                asset = (Object)Activator.CreateInstance(type, true);
            }
            else
            {
                // Component types give null here, while Unity returns that component of a bundled
                // prefab.
                return null;
            }
            asset.name = name;
            return asset;
        }
    }
}

// Stand-in for Unity's assets and textures (UnityEngine: Texture, Texture2D, Sprite, Material,
// WebCamTexture, TextAsset, Resources). PNG decoding and encoding are handed on to StbImageSharp and
// StbImageWriteSharp; the phone's cameras are a back and a front camera of this stand-in.
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        byte[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        /// <summary>
        /// The format and mipmap flag are dropped, so the pixels are always four bytes each in red,
        /// green, blue, alpha order, unlike Unity, which keeps the texture in the format asked for.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        public bool LoadImage(byte[] data)
        {
            try
            {
                var image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                width = image.Width;
                height = image.Height;
                pixels = image.Data;
                return true;
            }
            catch { return false; }
        }

        public byte[] EncodeToPNG()
        {
            using var stream = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Bounds bounds { get; private set; }

        /// <summary>The pivot is a fraction of the rect; 100 pixels make a unit.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
        {
            float w = rect.width / pixelsPerUnit, h = rect.height / pixelsPerUnit;
            return new Sprite
            {
                texture = texture,
                bounds = new Bounds(new Vector3((0.5f - pivot.x) * w, (0.5f - pivot.y) * h, 0), new Vector3(w, h, 0.2f)),
            };
        }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public struct WebCamDevice
    {
        public string name;
        public bool isFrontFacing;
    }

    public class WebCamTexture : Texture
    {
        /// <summary>The phone's cameras; the host may set others.</summary>
        public static WebCamDevice[] devices = DefaultDevices();
        public static readonly (int width, int height) FrameSize = (1280, 720);

        public string deviceName;
        public bool isPlaying { get; private set; }

        public WebCamTexture() : this(devices.Length > 0 ? devices[0].name : string.Empty) { }
        public WebCamTexture(string deviceName) { this.deviceName = deviceName; width = height = 16; }
        /// <summary>Each stand-in camera has one mode, FrameSize, the nearest to any request.</summary>
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight) : this(deviceName) { }

        public static WebCamDevice[] DefaultDevices() => new[]
        {
            new WebCamDevice { name = "Back camera", isFrontFacing = false },
            new WebCamDevice { name = "Front camera", isFrontFacing = true },
        };

        public void Play()
        {
            isPlaying = true;
            (width, height) = FrameSize;
            Debug.Log("[camera] " + deviceName + " plays");
        }

        public void Stop() => isPlaying = false;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public override string ToString() => text;
    }

    /// <summary>The Resources folder lies under Application.dataPath.</summary>
    public static class Resources
    {
        static string Root => Path.Combine(Application.dataPath, "Resources");

        /// <summary>
        /// Only a .xml or .txt file becomes an asset here, and any other path gives null, unlike
        /// Unity, which loads sprites, prefabs and other asset types by this call too.
        /// </summary>
        public static Object Load(string path)
        {
            foreach (var ext in new[] { ".xml", ".txt" })
            {
                var file = Path.Combine(Root, path + ext);
                if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            return null;
        }

        /// <summary>
        /// Only .png files directly in the folder are read, each as a sprite named by its path
        /// under Resources, while Unity also searches subfolders, loads other asset types and names
        /// a sprite by its file name alone.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var dir = Path.Combine(Root, path);
            var files = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.png").OrderBy(f => Path.GetFileName(f), System.StringComparer.Ordinal).ToArray()
                : File.Exists(dir + ".png") ? new[] { dir + ".png" } : new string[0];
            return files.Select(LoadSprite).OfType<T>().ToArray();
        }

        static Sprite LoadSprite(string file)
        {
            var texture = new Texture2D(1, 1);
            texture.LoadImage(File.ReadAllBytes(file));
            var sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            sprite.name = Path.ChangeExtension(Path.GetRelativePath(Root, file), null);
            return sprite;
        }

        public static void UnloadUnusedAssets() { }

        /// <summary>The scene's objects and components, active or not.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object =>
            Engine.Objects.SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>().ToArray();
    }
}

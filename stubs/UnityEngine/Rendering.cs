// Stand-in for UnityEngine's rendering types (Unity engine is not on this machine): the state the scripts set and read, nothing drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material shared;
        bool instanced;     // shared is this renderer's own copy, made by reading material

        public bool enabled = true;

        public Material sharedMaterial
        {
            get { return shared; }
            // The renderer's own instance given back stays its own, as Unity keeps its owner.
            set { shared = value; instanced = value != null && value.owner == this; }
        }

        // The renderer's own copy of its material, made on the first read, as Unity does.
        public Material material
        {
            get
            {
                if (!instanced)
                {
                    Material from = shared ?? new Material(Shader.Find("Sprites/Default")) { name = "Sprites-Default" };
                    shared = new Material(from) { name = from.name + " (Instance)", owner = this };
                    instanced = true;
                }
                return shared;
            }
            set { sharedMaterial = value; }
        }

        // A copy makes its own instance when it is read.
        internal override void Cloned()
        {
            instanced = false;
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class Sprite : Object
    {
        public Rect rect { get; private set; }
        Vector2 pivot;
        float pixelsPerUnit;

        // pivot is normalized (0.5, 0.5 the centre); the sprite is rect / pixelsPerUnit units big.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
        }

        internal Vector2 size { get { return new Vector2(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit); } }
        internal Vector2 center { get { return new Vector2((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y); } }
    }

    public sealed class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures;
        internal Renderer owner;    // the renderer whose material read made this instance

        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader.name;
            textures = new Dictionary<string, Texture>();
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public void SetTexture(string propertyName, Texture texture)
        {
            textures[propertyName] = texture;
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    // Pixels kept in memory, row by row from the bottom; a new texture is Unity's grey.
    public sealed class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = new Color(0.804f, 0.804f, 0.804f, 0.804f);
            }
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
            : this(width, height)
        {
        }

        public Color[] GetPixels()
        {
            return (Color[])pixels.Clone();
        }

        public void SetPixels(Color[] colors)
        {
            pixels = (Color[])colors.Clone();
        }

        public void Apply()
        {
        }
    }

    public sealed class RenderTexture : Texture
    {
        public static RenderTexture active;
        public bool isPowerOfTwo;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public bool Create()
        {
            return true;
        }

        public void Release()
        {
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
        {
            RenderTexture t = new RenderTexture(width, height, depthBuffer);
            t.Create();
            return t;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            temp.Release();
        }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void DrawTexture(Rect screenRect, Texture texture, Material mat = null)
        {
        }
    }

    public static class GL
    {
        public static void PushMatrix()
        {
        }

        public static void PopMatrix()
        {
        }

        public static void LoadPixelMatrix(float left, float right, float bottom, float top)
        {
        }
    }

    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    // Plays while its object is active (play on awake).
    public sealed class ParticleSystem : Component
    {
        bool playing;

        public bool enableEmission = true;

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = true;
        }

        internal override void Live(bool on)
        {
            playing = on;
        }
    }
}

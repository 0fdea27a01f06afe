// Stand-in for the game engine's rendering types as plain state: Renderer, MeshRenderer, Material,
// Shader, Texture, Texture2D, Font, TextAsset.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material m_Material;

        public bool enabled { get; set; } = true;

        public Material material {
            // The first read gives a blank white Material here, whereas Unity returns a copy of
            // the renderer's shared material.
            get { return m_Material ?? (m_Material = new Material()); }
            set { m_Material = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        internal Material() { }
        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
    }

    public sealed class Shader : Object
    {
        internal Shader() { }

        /// <summary>
        /// Any name gives a new Shader here, while Unity returns null for an unknown name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
        public int GetNativeTextureID() { return GetInstanceID(); }
    }

    public sealed class Texture2D : Texture
    {
        internal Texture2D() { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }

    public sealed class Font : Object { }

    public class TextAsset : Object
    {
        public TextAsset() : this(string.Empty) { }
        public TextAsset(string text) { this.text = text; }

        public string text { get; private set; }
    }
}

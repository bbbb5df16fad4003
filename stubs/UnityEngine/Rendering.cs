// Stand-in for the engine's API: renderers, materials, shaders, textures, cameras and animation
// components. Nothing is drawn or animated; they keep what the scripts set, for the host and tests.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_All = new Dictionary<string, Shader>();
        Shader() { }
        /// <summary> One shader per name. </summary>
        public static Shader Find(string name)
        {
            Shader s;
            if (!s_All.TryGetValue(name, out s)) s_All[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        internal Renderer owner;
        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            shader = source.shader;
            mainTexture = source.mainTexture;
            color = source.color;
            name = source.name + " (Instance)";
        }
    }

    /// <summary> material gives the renderer its own copy of its first shared material, made on first use. </summary>
    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }
        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
        }
        public Material material
        {
            get { Own(0); return sharedMaterial; }
            set { sharedMaterial = value; }
        }
        public Material[] materials
        {
            get { for (int i = 0; i < m_Materials.Length; i++) Own(i); return sharedMaterials; }
            set { sharedMaterials = value; }
        }
        void Own(int i)
        {
            if (i < m_Materials.Length && m_Materials[i] != null && m_Materials[i].owner != this)
            {
                m_Materials[i] = new Material(m_Materials[i]) { owner = this };
            }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        /// <summary> The first enabled camera tagged MainCamera on an active object. </summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>()) if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
    }

    public class AnimationClip : Object
    {
        /// <summary> Seconds (settable here, so the host can make clips of a length). </summary>
        public float length { get; set; }
    }

    /// <summary> Keeps the parameters set on it; SetTrigger records the trigger in Triggers. </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        public float speed { get; set; } = 1f;
        public List<string> Triggers = new List<string>();

        public void SetBool(string name, bool value) { m_Bools[name] = value; }
        public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }
        public void SetTrigger(string name) { Triggers.Add(name); }
    }

    /// <summary> Plays nothing; Play(name) on an active object records the clip name in LastPlayed. </summary>
    public class Animation : Behaviour
    {
        bool m_Playing;
        public AnimationClip clip { get; set; }
        public string LastPlayed;
        public bool isPlaying { get { return m_Playing && gameObject.activeInHierarchy; } }

        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation)
        {
            if (!gameObject.activeInHierarchy) return false;
            LastPlayed = animation;
            m_Playing = true;
            return true;
        }
        public void Stop() { m_Playing = false; }
    }
}

// Stand-in for the engine's API: renderers, materials, shaders, textures, cameras and animation
// components. Nothing is drawn; they keep what the scripts set, for the host and tests. Animation
// and Animator play clips only for their events.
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

    /// <summary> A point on a clip: when the clip's time passes time, functionName is sent to the playing object. </summary>
    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        /// <summary> Seconds (settable here, so the host can make clips of a length). </summary>
        public float length { get; set; }
        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    /// <summary> Plays one clip at a time on an object, at its time in the clip. </summary>
    internal class ClipPlayer
    {
        AnimationClip m_Clip;
        float m_Time;

        public void Play(AnimationClip clip)
        {
            m_Clip = clip;
            m_Time = 0f;
        }
        public void Stop() { m_Clip = null; }

        /// <summary>
        /// Plays dt seconds more: sends each event whose time it passes (at the end, every event
        /// left) to go's scripts, logging one that no script takes. At its end the clip stops, unless
        /// one of those events played another.
        /// </summary>
        public void Advance(GameObject go, float dt)
        {
            AnimationClip clip = m_Clip;
            if (clip == null) return;
            float from = m_Time, to = m_Time += dt;
            bool end = to >= clip.length;
            if (end) m_Clip = null;
            foreach (AnimationEvent e in clip.events.ToArray())
            {
                if (e.time >= from && (e.time < to || end) && !Engine.Deliver(go, e.functionName, false, null))
                {
                    Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + clip.name + "' has no receiver on '" + go.name + "'");
                }
            }
        }
    }

    /// <summary>
    /// Keeps the parameters set on it; SetTrigger records the trigger in Triggers. Turning on a bool
    /// that the host gave a clip (SetClip) plays that clip, with its events, until it ends or the
    /// bool goes off.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        // Lists, not a dictionary, so that a clone keeps them (the engine's copy keeps lists).
        readonly List<string> m_ClipBools = new List<string>();
        readonly List<AnimationClip> m_Clips = new List<AnimationClip>();
        readonly ClipPlayer m_Player = new ClipPlayer();
        string m_StateBool;
        public float speed { get; set; } = 1f;
        public List<string> Triggers = new List<string>();

        /// <summary> For the host: the clip that plays while the bool parameter is on. </summary>
        public void SetClip(string parameter, AnimationClip clip)
        {
            m_ClipBools.Add(parameter);
            m_Clips.Add(clip);
        }

        public void SetBool(string name, bool value)
        {
            int i = m_ClipBools.IndexOf(name);
            if (value && !GetBool(name) && i >= 0)
            {
                m_Player.Play(m_Clips[i]);
                m_StateBool = name;
            }
            else if (!value && m_StateBool == name)
            {
                m_Player.Stop();
            }
            m_Bools[name] = value;
        }
        public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }
        public void SetTrigger(string name) { Triggers.Add(name); }

        internal void Tick() { m_Player.Advance(gameObject, Time.deltaTime * speed); }
    }

    /// <summary>
    /// Holds clips (AddClip); Play(name) on an active object plays the held clip of that name, stopping
    /// the one before, and records the name in LastPlayed. A playing clip sends its events on scaled time.
    /// </summary>
    public class Animation : Behaviour
    {
        readonly List<string> m_Names = new List<string>();
        readonly List<AnimationClip> m_Clips = new List<AnimationClip>();
        readonly ClipPlayer m_Player = new ClipPlayer();
        public string LastPlayed;

        public void AddClip(AnimationClip clip, string newName)
        {
            m_Names.Add(newName);
            m_Clips.Add(clip);
        }

        public bool Play(string animation)
        {
            int i = m_Names.IndexOf(animation);
            if (i < 0)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            if (!gameObject.activeInHierarchy) return false;
            LastPlayed = animation;
            m_Player.Play(m_Clips[i]);
            return true;
        }
        public void Stop() { m_Player.Stop(); }

        internal void Tick() { m_Player.Advance(gameObject, Time.deltaTime); }
    }
}

// Stand-in for the Unity engine: animation, sound, particles, physics, camera and rendering
// components record what they are told and play nothing; there is no Android player.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;

        /// <summary>
        /// Host side: the state last played.
        /// </summary>
        public string state;

        public void Play(string stateName) => state = stateName;

        public void Play(int stateNameHash) => state = stateNameHash.ToString();

        public void CrossFade(string stateName, float normalizedTransitionDuration) => state = stateName;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Host side: every clip played by PlayClipAtPoint.
        /// </summary>
        public static readonly List<(AudioClip clip, Vector3 position, float volume)> clipsPlayed = new List<(AudioClip, Vector3, float)>();

        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop is called, while Unity's clears when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => clipsPlayed.Add((clip, position, volume));
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Collider : Component
    {
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.all.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            // Any name yields a shader here, made on first use, while Unity's Shader.Find gives
            // null for a name it does not know.
            if (!shaders.TryGetValue(name, out Shader shader))
            {
                shaders[name] = shader = new Shader { name = name };
            }
            return shader;
        }
    }

    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
        }
    }

    public class Renderer : Component
    {
        private bool ownCopy;
        public Material sharedMaterial;

        /// <summary>
        /// The first read gives the renderer its own copy of the shared material.
        /// </summary>
        public Material material
        {
            get
            {
                if (!ownCopy)
                {
                    // The copy keeps the source's name, where Unity's instance adds (Instance) to
                    // it.
                    sharedMaterial = new Material(sharedMaterial);
                    ownCopy = true;
                }
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                ownCopy = false;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Sprite : Object
    {
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) => throw new NotSupportedException("No Android player here");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName) => throw new NotSupportedException("No Android player here");
    }
}

// Stand-in for the Unity engine: cameras, sound, animation, particles, colliders and assets, holding values only.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 1f;
        public float depth;
        public int cullingMask = -1;
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    // Plays nothing; isPlaying tells whether Play came after the last Stop.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1f;
        public float volume = 1f;
        bool playing;

        public bool isPlaying
        {
            get { return playing; }
        }

        public void Play()
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    // Plays nothing: the names asked for are recorded in PlayedClips (stand-in only). A clip held in clips
    // ("name function", from the prefab data) ends at once and raises its end event, sent up from the object to its
    // parents (the screen that has the function).
    public class Animation : Behaviour
    {
        public readonly List<string> PlayedClips = new List<string>();
        public string[] clips = new string[0];

        public bool isPlaying
        {
            get { return false; }
        }

        public bool Play(string animation)
        {
            PlayedClips.Add(animation);
            foreach (string clip in clips)
            {
                string[] parts = clip.Split(' ');
                if (parts[0] == animation)
                {
                    gameObject.SendMessageUpwards(parts[1], SendMessageOptions.DontRequireReceiver);
                    return true;
                }
            }
            return false;
        }

        public void Stop(string name)
        {
        }
    }

    public class ParticleSystem : Component
    {
        public float startLifetime = 5f;
    }

    public class ParticleEmitter : Component
    {
        public float minEnergy = 3f;
        public float maxEnergy = 3f;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    // What a touch hit: the collider is a plain field here, so the host can set it.
    public struct RaycastHit
    {
        public Collider collider;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public class Shader : Object
    {
        static Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            Shader shader;
            if (!shaders.TryGetValue(name, out shader))
            {
                shader = new Shader();
                shader.name = name;
                shaders[name] = shader;
            }
            return shader;
        }
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : "";
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class AssetBundle : Object
    {
        public Object mainAsset;

        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }

    // No network: only a local file (a path or file:// address) loads; anything else fails.
    public class WWW : IDisposable
    {
        readonly byte[] data;
        readonly string failure;

        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(path))
            {
                data = File.ReadAllBytes(path);
            }
            else
            {
                failure = "Couldn't open " + url + " (the stand-in has no network)";
            }
        }

        public bool isDone
        {
            get { return true; }
        }

        public string error
        {
            get { return failure; }
        }

        public byte[] bytes
        {
            get { return data; }
        }

        public string text
        {
            get { return data == null ? null : System.Text.Encoding.UTF8.GetString(data); }
        }

        public AssetBundle assetBundle
        {
            get { return data == null ? null : new AssetBundle(); }
        }

        public void Dispose()
        {
        }
    }
}

// Stand-in for the Unity engine's rendering and sound (Animator, AudioSource, AudioClip, Texture,
// RenderTexture, Light, Renderer, Material, CanvasGroup): state only, nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }
        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }
        /// <summary>
        /// Also true for a trigger that was set.
        /// </summary>
        public bool GetBool(string name)
        {
            bool value;
            return parameters.TryGetValue(name, out value) && value;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// isPlaying is fixed false here, and PlayOneShot only logs the clip's name, while Unity
        /// plays the clip through the source.
        /// </summary>
        public bool isPlaying { get { return false; } }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("play " + clip.name);
        }
    }

    public class Texture : Object
    {
    }

    public class RenderTexture : Texture
    {
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Vector2 mainTextureOffset;

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }
        public Texture GetTexture(string name)
        {
            Texture value;
            return textures.TryGetValue(name, out value) ? value : null;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}

// Stand-in for the Unity engine's assets and built-in components that the game's scripts touch:
// blank assets, and components that hold what the scripts set. Nothing is drawn or played.
namespace UnityEngine
{
    public class Material : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>
        /// There is no sound device here.
        /// </summary>
        public void Play()
        {
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Animator : Behaviour
    {
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Nothing plays here, so there is nothing to stop.
        /// </summary>
        public void Stop()
        {
        }
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];

        /// <summary>
        /// A copy on get, as in Unity: the change counts only once the array is set back.
        /// </summary>
        public Material[] materials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = (Material[])value.Clone(); }
        }
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData;
    }

    public class TerrainData : Object
    {
        public SplatPrototype[] splatPrototypes;
    }

    public class SplatPrototype
    {
        public Texture2D texture;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }
}

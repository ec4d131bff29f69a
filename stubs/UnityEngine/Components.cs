// Stand-in for the Unity engine (UnityEngine), not the engine itself: the built-in components and
// assets, with just the members that the game's scripts, the example and the tests use.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip lastPlayed;

        /// <summary>
        /// Only records the clip in lastPlayed and plays nothing, unlike Unity's PlayOneShot, which
        /// plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
    }

    public class Animation : Behaviour
    {
        public string lastPlayed;

        /// <summary>
        /// Only records the name in lastPlayed, unlike Unity's Play, which plays the clip and
        /// returns whether it could.
        /// </summary>
        public void Play(string animation) => lastPlayed = animation;
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// A plain field: nothing here moves the object by its velocity, unlike Unity's physics.
        /// </summary>
        public Vector3 velocity;
    }

    /// <summary>Every collider is a box of its size around its object's position.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;
        public Bounds bounds => new Bounds(transform.position, size);
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData;
    }

    /// <summary>Holds square alphamaps of alphamapResolution texels, one weight a layer.</summary>
    public class TerrainData
    {
        public int alphamapResolution, alphamapLayers;
        float[,,] maps;

        public int alphamapWidth => alphamapResolution;
        public int alphamapHeight => alphamapResolution;

        float[,,] Maps()
        {
            if (maps == null || maps.GetLength(0) != alphamapResolution || maps.GetLength(2) != alphamapLayers)
            {
                maps = new float[alphamapResolution, alphamapResolution, alphamapLayers];
            }
            return maps;
        }

        public float[,,] GetAlphamaps(int x, int y, int width, int height)
        {
            var region = new float[height, width, alphamapLayers];
            for (int j = 0; j < height; j++)
                for (int i = 0; i < width; i++)
                    for (int l = 0; l < alphamapLayers; l++)
                        region[j, i, l] = Maps()[y + j, x + i, l];
            return region;
        }

        public void SetAlphamaps(int x, int y, float[,,] map)
        {
            for (int j = 0; j < map.GetLength(0); j++)
                for (int i = 0; i < map.GetLength(1); i++)
                    for (int l = 0; l < map.GetLength(2); l++)
                        Maps()[y + j, x + i, l] = map[j, i, l];
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount;
    }
}

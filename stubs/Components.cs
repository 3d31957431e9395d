// Stand-in for the Unity engine's built-in components the game uses: 2D box colliders and
// overlap tests, audio (a device that records what it played), the Animator (records triggers)
// and the sprite renderer's material. Not the engine; nothing is rendered or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public static class Physics2D
    {
        // Active box colliders on a layer in the mask whose scaled box touches the given one (angle 0).
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask) =>
            GameObject.Live().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<BoxCollider2D>())
                .Where(c =>
                {
                    Vector3 scale = c.transform.lossyScale, center = c.transform.position;
                    float x = center.x + c.offset.x * scale.x, y = center.y + c.offset.y * scale.y;
                    return System.Math.Abs(x - point.x) * 2 <= size.x + System.Math.Abs(c.size.x * scale.x)
                        && System.Math.Abs(y - point.y) * 2 <= size.y + System.Math.Abs(c.size.y * scale.y);
                })
                .ToArray<Collider2D>();
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        /// <summary>Host side: each clip played, with the volume it was played at.</summary>
        public List<(AudioClip clip, float volume)> played { get; } = new List<(AudioClip, float)>();

        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add((clip, volume * volumeScale));

        public void Play()
        {
            isPlaying = true;
            played.Add((clip, volume));
        }

        public void Pause() => isPlaying = false;

        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        /// <summary>Host side: the triggers set, in order.</summary>
        public List<string> triggers { get; } = new List<string>();

        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class SpriteRenderer : Component
    {
        public Material material { get; } = new Material();
    }
}

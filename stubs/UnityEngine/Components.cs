// Stand-in for the Unity engine (UnityEngine): the built-in components that the game uses.
// What a player would see or hear is written to standard output, one line each.
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = Vector3.forward;
        public Transform parent;

        public void LookAt(Transform target)
        {
            var to = target.position - position;
            if (to.magnitude > 0) forward = to.normalized;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    /// <summary>Looks along +z: the screen point (x, y) is the ray through world (x, y).</summary>
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null && enabled && gameObject.activeInHierarchy) Engine.Show("sound " + clip.name);
        }
    }

    public class Animation : Behaviour
    {
        public void Play(string animation) => Engine.Show("animation " + animation + " on " + name);
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }
}

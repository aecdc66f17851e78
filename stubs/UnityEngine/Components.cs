/*
 * Stand-in for the Unity engine, not the engine itself: the built-in components that the scripts
 * use, each holding the state that its callers read. Nothing is drawn and no sound is heard;
 * AudioSource calls are printed through Engine.Print instead.
 */
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// An orthographic camera looking along +z: one world unit is Screen.height / 2 /
    /// orthographicSize pixels, and the screen's centre is the camera's position.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Engine.Active().FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - Screen.width / 2f) * unit, centre.y + (position.y - Screen.height / 2f) * unit, centre.z + position.z);
        }

        /// <summary>
        /// The ray starts on the near clip plane, 0.3 in front of the camera.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0.3f)), new Vector3(0, 0, 1));
        }
    }

    /// <summary>
    /// A body of mass 1; Engine moves it each frame under gravity 9.81 times gravityScale.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
        }
    }

    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    /// <summary>
    /// Keeps whether it plays and how far it has played; time runs on while it plays.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public float time;
        public bool isPlaying;
        bool paused;

        public void Play(ulong delay = 0)
        {
            time = 0;
            isPlaying = true;
            paused = false;
            Tell("Play");
        }

        public void Stop()
        {
            time = 0;
            isPlaying = paused = false;
            Tell("Stop");
        }

        public void Pause()
        {
            paused = isPlaying;
            isPlaying = false;
            Tell("Pause");
        }

        public void UnPause()
        {
            isPlaying = isPlaying || paused;
            paused = false;
            Tell("UnPause");
        }

        public void PlayOneShot(AudioClip clip)
        {
            Tell("PlayOneShot " + clip.name);
        }

        void Tell(string call)
        {
            Engine.Print("Audio: " + call + " (" + gameObject.name + ")");
        }
    }

    public class AudioClip : Object
    {
    }

    public class ParticleSystem : Component
    {
        public MainModule main = new MainModule();

        public class MainModule
        {
            public MinMaxCurve startLifetime = new MinMaxCurve();
            public float simulationSpeed = 1;
        }

        public class MinMaxCurve
        {
            public float constant = 5;
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class LineRenderer : Behaviour
    {
        public bool useWorldSpace;
        public int numCapVertices;
        public readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
    }

    public class Light : Behaviour
    {
        public float range = 10;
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
        float fill = 1;

        /// <summary>
        /// Kept between 0 and 1, as the engine does.
        /// </summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }
}

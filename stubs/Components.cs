// Stand-in for UnityEngine's built-in components: Animator, Animation, AudioSource, Rigidbody, Collider, Mesh and NavMeshAgent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        List<ClipEvent> clipEvents = new List<ClipEvent>();

        class ClipEvent
        {
            public string state;
            public float time;
            public Action call;
        }

        public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }

        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            bools[name] = value;
            if (value && !was && isActiveAndEnabled)
            {
                Play(name);
            }
        }

        public float GetLayerWeight(int layerIndex) { return layerWeights.ContainsKey(layerIndex) ? layerWeights[layerIndex] : 0; }

        public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }

        // For the host's show: the bools that are on, then the layer weights that are set.
        public string Dump()
        {
            return string.Join(" ", bools.Where(b => b.Value).Select(b => b.Key + " on")
                .Concat(layerWeights.Select(l => "layer " + l.Key + "=" + l.Value.ToString(CultureInfo.InvariantCulture))));
        }

        // An animation event: `time` seconds after the state turns on, the clip makes the call.
        // A null state is the clip that plays as soon as the Animator is on.
        public void AddClipEvent(string state, float time, Action call)
        {
            clipEvents.Add(new ClipEvent { state = state, time = time, call = call });
        }

        void Play(string state)
        {
            foreach (ClipEvent clipEvent in clipEvents.Where(e => e.state == state))
            {
                Engine.After(this, null, clipEvent.time, clipEvent.call);
            }
        }

        internal override void Activated(bool on)
        {
            if (on)
            {
                Play(null);
            }
        }
    }

    public class Animation : Behaviour
    {
        internal string playing;

        public void CrossFade(string animation) { playing = animation; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezeRotation = 112
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
        public RigidbodyConstraints constraints;

        // A force applied over one physics step of 0.02 s to a body of mass 1.
        public void AddForce(Vector3 force) { velocity += force * 0.02f; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;
    }

    public class Mesh : Object
    {
        Vector3[] points = new Vector3[0];

        // Like Unity's, the getter hands out a copy.
        public Vector3[] vertices
        {
            get { return (Vector3[])points.Clone(); }
            set { points = (Vector3[])value.Clone(); }
        }

        public void RecalculateBounds() { }
        public void RecalculateNormals() { }
        public void Optimize() { }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    // Walks straight to its destination at speed; there is no navigation mesh.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        bool hasPath;
        Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        internal override void EngineUpdate()
        {
            if (hasPath)
            {
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
            }
        }
    }
}

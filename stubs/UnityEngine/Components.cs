// Stand-in for the Unity engine: assets and components that only keep state here (no drawing, no
// sound device, no physics), and the old NavMeshAgent, which moves its object for real.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A blank placeholder: no image data.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Collider : Component
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public struct AnimatorClipInfo
    {
    }

    /// <summary>
    /// Keeps the parameters and layer weights it is given; its one current clip is always playing.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly HashSet<string> triggers = new HashSet<string>();
        readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public void SetLayerWeight(int layerIndex, float weight)
        {
            layerWeights[layerIndex] = weight;
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return new AnimatorClipInfo[1];
        }
    }

    /// <summary>
    /// While resumed it moves its object straight toward the destination at speed and turns it to
    /// face the way it goes, stopping radius short of it, as an agent's body keeps it off another;
    /// Stop pauses it and keeps the destination.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float radius = 0.5f;
        Vector3 destination;
        bool hasDestination, stopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        public void Resume()
        {
            stopped = false;
        }

        public void Stop()
        {
            stopped = true;
        }

        void Update()
        {
            if (stopped || !hasDestination)
            {
                return;
            }
            Vector3 way = destination - transform.position;
            way.y = 0;
            if (way.magnitude > radius)
            {
                transform.rotation = Quaternion.LookRotation(way);
                transform.position = Vector3.MoveTowards(transform.position, destination - way.normalized * radius, speed * Time.deltaTime);
            }
        }
    }
}

// Stand-in for the Unity engine: assets and components that do nothing here (no drawing, no sound
// device, no physics), and the old NavMeshAgent, which moves its object for real.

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

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    /// <summary>
    /// A blank placeholder with only its length in seconds.
    /// </summary>
    public class AnimationClip : Object
    {
        public float length;
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }

    /// <summary>
    /// Nothing is animated: parameters and layer weights are taken and dropped; its one clip, which
    /// the host sets in place of a controller, is always the current one.
    /// </summary>
    public class Animator : Behaviour
    {
        public AnimationClip clip;

        public void SetBool(string name, bool value)
        {
        }

        public void SetTrigger(string name)
        {
        }

        public void SetLayerWeight(int layerIndex, float weight)
        {
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return new[] { new AnimatorClipInfo { clip = clip } };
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

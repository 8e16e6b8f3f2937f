using UnityEngine;

namespace BrireLio.GameDevKit
{
    /// <summary>
    /// Persistent singleton playing the music loop and the interface's one-shot sounds.
    /// </summary>
    public class SFXController : MonoBehaviour
    {
        [Header("Sources")]
        public AudioSource MusicSource;
        public AudioSource EffectsSource;
        [Header("Clips")]
        public AudioClip MusicLoop;
        public AudioClip LevelSelectedClip;
        public AudioClip ButtonPressedClip;

        [HideInInspector]
        public bool isInitialized;

        public static SFXController Instance { get; private set; }

        void Awake()
        {
            if (Instance != null)
            {
                DestroyImmediate(gameObject);
                return;
            }
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// Starts the music loop; the screens call it until it has started once.
        /// </summary>
        public void PlayAudioLoops()
        {
            MusicSource.clip = MusicLoop;
            MusicSource.loop = true;
            MusicSource.Play();
            isInitialized = true;
        }

        public void LevelSelected()
        {
            EffectsSource.PlayOneShot(LevelSelectedClip);
        }

        public void ButtonPressed()
        {
            EffectsSource.PlayOneShot(ButtonPressedClip);
        }
    }
}

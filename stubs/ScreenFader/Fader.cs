// Stand-in for the Screen Fader package's Fader, built on the pieces src/ScreenFaderComponents
// holds: FadeIn, Pause, LoadLevel and FadeOut each queue one step (an IAction), and the steps run
// one after another. A fade moves the overlay's alpha toward 1 (in) or 0 (out) at 1/duration a
// second of unscaled time; nothing is drawn.
using System.Collections.Generic;
using ScreenFaderComponents.Actions;
using ScreenFaderComponents.Enumerators;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fader : MonoBehaviour
{
    static Fader instance;
    readonly Queue<IAction> steps = new Queue<IAction>();

    /// <summary>
    /// The overlay's alpha: 1 covers the screen.
    /// </summary>
    public float Alpha { get; private set; }

    /// <summary>
    /// Made on first use, and kept across scene loads.
    /// </summary>
    public static Fader Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject("Fader");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<Fader>();
            }
            return instance;
        }
    }

    public Fader FadeIn(float duration)
    {
        steps.Enqueue(new FadeAction(this, FadeDirection.In, duration));
        return this;
    }

    public Fader FadeOut(float duration)
    {
        steps.Enqueue(new FadeAction(this, FadeDirection.Out, duration));
        return this;
    }

    public Fader Pause(float duration)
    {
        steps.Enqueue(new PauseAction(duration));
        return this;
    }

    public Fader LoadLevel(string sceneName)
    {
        steps.Enqueue(new LoadLevelAction(sceneName));
        return this;
    }

    void Update()
    {
        // A step that ends at once lets the next one start in the same frame.
        while (steps.Count > 0)
        {
            IAction step = steps.Peek();
            step.Execute();
            if (!step.Completed)
            {
                break;
            }
            steps.Dequeue();
        }
    }

    class FadeAction : IAction
    {
        readonly Fader fader;
        readonly FadeDirection direction;
        readonly float duration;

        public FadeAction(Fader fader, FadeDirection direction, float duration)
        {
            this.fader = fader;
            this.direction = direction;
            this.duration = duration;
        }

        public bool Completed { get; set; }

        public void Execute()
        {
            float target = direction == FadeDirection.In ? 1 : 0;
            fader.Alpha = duration > 0 && fader.Alpha != target ? Mathf.MoveTowards(fader.Alpha, target, Time.unscaledDeltaTime / duration) : target;
            Completed = fader.Alpha == target;
        }
    }

    class PauseAction : IAction
    {
        readonly float duration;
        float elapsed;

        public PauseAction(float duration)
        {
            this.duration = duration;
        }

        public bool Completed { get; set; }

        public void Execute()
        {
            elapsed += Time.unscaledDeltaTime;
            Completed = elapsed >= duration - 1e-4f;
        }
    }

    class LoadLevelAction : IAction
    {
        readonly string sceneName;

        public LoadLevelAction(string sceneName)
        {
            this.sceneName = sceneName;
        }

        public bool Completed { get; set; }

        public void Execute()
        {
            SceneManager.LoadScene(sceneName);
            Completed = true;
        }
    }
}

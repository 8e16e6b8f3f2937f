/*
 * Drives a level-select screen. On start it clears any pause, loads save data once per
 * GameManager, and collects the buttons under LevelsPanel in numeric order, wiring each to
 * SelectLevel with its 1-based level number. SelectLevel records the choice in GameManager, moves
 * the highlight, sets button states and shows the level's info text. PlayLevel fades out, and
 * LevelStart then shows the loading screen and begins an async load of NextScene with activation
 * held back. Update fills the progress bar from that load and, once it reaches 0.9, starts
 * LoadLevel, which fades and then lets the scene activate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Linq;
using UnityEngine.UI;

namespace BrireLio.GameDevKit
{
    /// <summary>
    /// The info text LevelSelection shows for one level.
    /// </summary>
    [System.Serializable]
    public class LevelDetails
    {
        /// <summary>
        /// Read by SelectLevel as LevelInfo[level - 1], so entry 0 describes level 1.
        /// </summary>
        public string Info;
    }

    public class LevelSelection : MonoBehaviour
    {
        [Header("Scene Selection")]
        public Scenes PreviousScene;
        public Scenes NextScene;
        [Header("Scene Settings")]
        [Range(0, 2)]
        public float FadeDuration = 0.5f;
        /// <summary>
        /// Buttons at index PlayableLevels or above are always disabled and have their "Level"
        /// child hidden, whether or not Locked is set.
        /// </summary>
        public int PlayableLevels = 6;
        [Header("Settings")]
        public bool Locked;
        /// <summary>
        /// Reparented onto the selected button with zero offsets so it stretches to fill that
        /// button's rect.
        /// </summary>
        public RectTransform HighlightObject;
        public Transform LevelsPanel;
        [Header("UI Panels")]
        public GameObject LoadingScreen;
        public Text LevelInfoText;
        public Slider FillBar;
        [Space(1f)]
        public bool UseLevelInfo;
        public GameObject LevelInfoPanel;
        public LevelDetails[] LevelInfo;
        [Header("Ad Sequence ID")]
        public bool EnableAd;
        [Space(2f)]
        public int SequenceID;
        /// <summary>
        /// After LevelsInit, index i holds the button for level i + 1.
        /// </summary>
        List<Button> LevelButton = new List<Button>();

        /// <summary>
        /// Null until LevelStart begins the scene load; Update does nothing with the bar before
        /// then.
        /// </summary>
        private AsyncOperation async;
        /// <summary>
        /// Set the first time progress reaches 0.9 so LoadLevel starts only once, even though
        /// Update sees that value every frame.
        /// </summary>
        private bool activating;

        void Start()
        {
            // WaitForSeconds runs on scaled time, so a time scale left at 0 by a previous scene
            // would stall the load coroutines.
            Time.timeScale = 1;
            AudioListener.pause = false;
            AdsManager.DestroyBanner();
            if (!GameManager.Instance.Initialized)
            {
                InitializeGame();
            }
            if (SFXController.Instance != null && !SFXController.Instance.isInitialized)
            {
                SFXController.Instance.PlayAudioLoops();
            }
            LevelsInit();
            // When locked, the screen opens on the saved level; otherwise it opens on level 1.
            if (Locked) { SelectLevel(SaveData.Instance.Level); }
            else { SelectLevel(1); }
            if (EnableAd) { ShowAds(SequenceID); }
        }

        void Update()
        {
            if (async != null)
            {
                FillBar.value = async.progress;

                // While scene activation is held back, Unity's load progress stops at 0.9.
                // Reaching that value means the scene is ready to activate, which is started once.
                if (async.progress >= 0.9f && async.progress != 1)
                {
                    FillBar.value = 1;
                    if (!activating)
                    {
                        activating = true;
                        StartCoroutine(LoadLevel());
                    }
                }
            }

        }
        private void ShowAds(int id)
        {
            AdsManager.ShowAdvertisement(id, "Level Selection");
        }
        void InitializeGame()
        {
            SaveData.Instance = new SaveData();
            SaveLoad.LoadProgress();
            GameManager.Instance.Initialized = true;
        }
        void LevelsInit()
        {
            Button[] buttons = LevelsPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons.Length; i++)
            {
                LevelButton.Add(buttons[i]);
            }
            // Every button name must parse as an integer, or int.Parse throws. Sorting is numeric,
            // so "1", "2", "10" come out in that order rather than "1", "10", "2".
            LevelButton = LevelButton.OrderBy(x => int.Parse(x.gameObject.name)).ToList();
            for (int i = 0; i < LevelButton.Count; i++)
            {
                // A per-iteration copy gives each listener its own number; capturing i would hand
                // every listener the loop's final value.
                int Level = i + 1;
                LevelButton[i].onClick.AddListener(() => SelectLevel(Level));
            }

        }
        public void SelectLevel(int level)
        {
            if (SFXController.Instance != null)
            {
                SFXController.Instance.LevelSelected();
            }
            GameManager.Instance.CurrentLevel = level;
            LevelStateSwitch(level);
            if (UseLevelInfo)
            {
                // For example, level 3 reads LevelInfo[2]. A level past the array's end logs an
                // error and leaves the previous text shown.
                if (level <= LevelInfo.Length)
                {
                    LevelInfoText.text = LevelInfo[level - 1].Info;
                }
                else { Debug.LogError("Level Info not defined for Level #" + level + " !"); }
            }
            else { LevelInfoPanel.SetActive(false); }
        }
        /// <summary>
        /// With Locked, a button is usable only below both the saved level and PlayableLevels.
        /// Saved level 3 with PlayableLevels 6 enables indices 0 to 2 and disables 3 to 5. The
        /// selected button gets the highlight but no interactable change.
        /// </summary>
        void LevelStateSwitch(int level)
        {

            for (int i = 0; i < LevelButton.Count; i++)
            {
                if (!Locked)
                {

                    if (i < PlayableLevels)
                    {
                        if (i == level - 1)
                        {
                            HighlightObject.transform.SetParent(LevelButton[i].gameObject.transform);
                            HighlightObject.offsetMin = new Vector2(0, 0);
                            HighlightObject.offsetMax = new Vector2(0, 0);
                        }
                        else
                        {
                            LevelButton[i].interactable = true;
                        }
                    }
                    else
                    {
                        LevelButton[i].interactable = false;
                        LevelButton[i].transform.FindChild("Level").gameObject.SetActive(false);
                    }
                }
                else if (Locked)
                {
                    if (i < SaveData.Instance.Level && i < PlayableLevels)
                    {
                        if (i == level - 1)
                        {
                            HighlightObject.transform.SetParent(LevelButton[i].gameObject.transform);
                            HighlightObject.offsetMin = new Vector2(0, 0);
                            HighlightObject.offsetMax = new Vector2(0, 0);
                        }
                        else
                        {
                            LevelButton[i].interactable = true;
                        }
                    }
                    else
                    {
                        LevelButton[i].interactable = false;
                        LevelButton[i].transform.FindChild("Level").gameObject.SetActive(false);
                    }
                }
            }
        }
        public void PlayLevel()
        {
            GameManager.Instance.DefaultSession = true;
            // The selected level's info text is handed to GameManager before the scene changes.
            GameManager.Instance.levelInfo = LevelInfoText.text;
            Fader.Instance.FadeIn(FadeDuration).Pause(FadeDuration).FadeOut(FadeDuration);
            // LevelStart waits FadeDuration before showing the loading screen, so it appears only
            // once the fade has covered the screen.
            StartCoroutine(LevelStart());
        }
        public void ButtonPressedFX()
        {
            if (SFXController.Instance != null)
            {
                SFXController.Instance.ButtonPressed();
            }
        }
        IEnumerator LoadLevel()
        {
            Fader.Instance.FadeIn(FadeDuration);
            // With FadeDuration 0.5, activation is allowed 0.7 seconds after the fade starts.
            yield return new WaitForSeconds(FadeDuration + 0.2f);
            async.allowSceneActivation = true;
        }
        IEnumerator LevelStart()
        {
            yield return new WaitForSeconds(FadeDuration);
            LoadingScreen.SetActive(true);
            yield return new WaitForSeconds(1);
            async = SceneManager.LoadSceneAsync(NextScene.ToString());
            // Holding activation keeps progress at 0.9, which is the signal Update waits for.
            async.allowSceneActivation = false;
            yield return async;
        }
        public void BackBtn()
        {
            // Going back skips the loading screen and leaves scene loading to Fader.
            Fader
                .Instance
                .FadeIn(FadeDuration)
                .LoadLevel(PreviousScene.ToString())
                .FadeOut(FadeDuration);
        }

    }
}

/*
 * Runs the main menu. On start it resets time scale and audio pause, loads save data once per
 * GameManager, hides the help and exit panels, starts the audio loops if needed, and optionally
 * shows an ad with a banner. Play and Sandbox set GameManager.SandboxMode and fade to their target
 * scenes. The other handlers pass on to in-app purchases, the rating prompt, ads, save reset or
 * quitting.
 */
using UnityEngine;

namespace BrireLio.GameDevKit
{
    public class MainMenu : MonoBehaviour
    {
        [Header("Scene Selection")]
        public Scenes NextScene;
        [Header("Scene Settings")]
        [Range(0, 2)]
        public float FadeDuration = 0.5f;
        [Header("UI Panels")]
        public GameObject HelpScreen;
        public GameObject ExitDialogue;
        [Header("Ad Sequence ID")]
        public bool EnableAd;
        [Space(2f)]
        public int SequenceID;
        /// <summary>
        /// Used only by MoreFunBtn, kept apart from SequenceID, which is shown on start.
        /// </summary>
        public int MoreFunSequenceID;

        void Start()
        {
            Time.timeScale = 1;
            AudioListener.pause = false;
            if (!GameManager.Instance.Initialized)
            {
                InitializeGame();
            }
            InitializeUI();
            if (SFXController.Instance != null && !SFXController.Instance.isInitialized)
            {
                SFXController.Instance.PlayAudioLoops();
            }
            if (EnableAd) { ShowAds(SequenceID); }
        }


        void InitializeGame()
        {
            SaveData.Instance = new SaveData();
            SaveLoad.LoadProgress();
            GameManager.Instance.Initialized = true;
        }

        private void ShowAds(int id)
        {
            AdsManager.ShowAdvertisement(id, "Main Menu");
            AdsManager.ShowBanner();
        }
        void Update()
        {
            #region Android Key Handling
            if (Application.platform == RuntimePlatform.Android)
            {
                // Unity reports the Android back button as Escape; GetKey stays true while it is
                // held, which simply keeps re-activating the dialogue.
                if (Input.GetKey(KeyCode.Escape))
                {
                    ExitDialogue.SetActive(true);
                }
            }
            #endregion
        }
        void InitializeUI()
        {
            // Both panels start hidden regardless of how they were saved in the scene.
            HelpScreen.SetActive(false);
            ExitDialogue.SetActive(false);
        }

        public void PlayBtn()
        {
            // Cleared here so a previous sandbox session does not carry over into normal play.
            GameManager.Instance.SandboxMode = false;
            Fader.Instance
                 .FadeIn(FadeDuration)
                 .LoadLevel(NextScene.ToString())
                 .FadeOut(FadeDuration);
        }
        public void SandboxBtn()
        {
            GameManager.Instance.SandboxMode = true;
            Fader.Instance
                 .FadeIn(FadeDuration)
                 .LoadLevel(Scenes.PlayerSelection.ToString())
                 .FadeOut(FadeDuration);
        }
        public void RemoveAds()
        {
            // Product index 0 is the purchase behind this remove-ads button.
            InAppController.Instance.BuyInAppProduct(0);
        }
        public void RestorePurchases()
        {
            InAppController.Instance.RestorePurchases();
        }
        public void ShowRateUs()
        {
            NPBinding.Utility.RateMyApp.AskForReviewNow();
        }
        public void Exit()
        {
            Application.Quit();
        }

        public void ResetSaveData()
        {
            // Stored progress is deleted first, so the new SaveData loads a fresh state, and
            // SaveData.Instance is set again before the method returns.
            SaveData.Instance = null;
            SaveLoad.DeleteProgress();
            SaveData.Instance = new SaveData();
            SaveLoad.LoadProgress();
        }
        public void MoreFunBtn()
        {
            AdsManager.ShowAdvertisement(MoreFunSequenceID, "More Fun");
        }

        public void ButtonPressedFX()
        {
            if (SFXController.Instance != null)
            {
                SFXController.Instance.ButtonPressed();
            }
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BrireLio.GameDevKit
{
    /// <summary>
    /// Persistent singleton holding the game session: the mode, the level played and the two teams
    /// PlayerSelection hands to the battle. It ends a level on its own level-end panel.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        [Header("Scene Selection")]
        public Scenes NextScene = Scenes.LevelSelection;
        [Header("Scene Settings")]
        [Range(0, 2)]
        public float FadeDuration = 0.5f;
        [Header("Level End")]
        public GameObject LevelEndPanel;
        public Text LevelEndText;
        public List<string> FailureMessages = new List<string>();

        [HideInInspector]
        public bool Initialized, SandboxMode, DefaultSession;
        /// <summary>
        /// One-based, as the level buttons count.
        /// </summary>
        [HideInInspector]
        public int CurrentLevel = 1;
        [HideInInspector]
        public string levelInfo;
        [HideInInspector]
        public List<BaseProperties> TeamA = new List<BaseProperties>(),
            TeamB = new List<BaseProperties>();

        public static GameManager Instance { get; private set; }

        void Awake()
        {
            if (Instance != null)
            {
                DestroyImmediate(gameObject);
                return;
            }
            Instance = this;
            DontDestroyOnLoad(gameObject);
            LevelEndPanel.SetActive(false);
        }

        /// <summary>
        /// The level is won. Winning the furthest level reached opens the next one.
        /// </summary>
        public void TaskComplete()
        {
            if (CurrentLevel >= SaveData.Instance.Level)
            {
                SaveData.Instance.Level = CurrentLevel + 1;
                SaveLoad.SaveProgress();
            }
            EndLevel("LEVEL COMPLETE");
        }

        /// <summary>
        /// The level is lost; index picks the message from FailureMessages.
        /// </summary>
        public void GameLoose(int index)
        {
            EndLevel(FailureMessages[index]);
        }

        void EndLevel(string message)
        {
            LevelEndText.text = message;
            LevelEndPanel.SetActive(true);
            StartCoroutine(LeaveLevel());
        }

        IEnumerator LeaveLevel()
        {
            yield return new WaitForSeconds(2f);
            Fader.Instance
                 .FadeIn(FadeDuration)
                 .LoadLevel(NextScene.ToString())
                 .FadeOut(FadeDuration);
            // The panel goes once the fade has covered the screen.
            yield return new WaitForSeconds(FadeDuration);
            LevelEndPanel.SetActive(false);
        }

        public void PauseTimer()
        {
            Time.timeScale = 0;
            AudioListener.pause = true;
        }

        public void ResumeTimer()
        {
            Time.timeScale = 1;
            AudioListener.pause = false;
        }

        /// <summary>
        /// index is the team PlayerSelection places for (1 Team A, 2 Team B); state false places for
        /// none.
        /// </summary>
        public void SwitchPlayer(int index, bool state)
        {
            PlayerSelection playerSelection = FindObjectOfType<PlayerSelection>();
            if (playerSelection != null)
            {
                if (state)
                {
                    playerSelection.CurrentTeam = (Teams)index;
                }
                else
                {
                    playerSelection.CurrentTeam = Teams.None;
                }
            }
        }
    }
}

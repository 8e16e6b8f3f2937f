using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BrireLio.GameDevKit
{
    /// <summary>
    /// Unit shop and placement screen. The selected shop item is placed on the grid's UICells for
    /// the current team, paid from tempCoins; Play hands both teams to the battle.
    /// </summary>
    public class PlayerSelection : MonoBehaviour
    {
        [Header("Scene Selection")]
        public Scenes PreviousScene = Scenes.LevelSelection;
        public Scenes NextScene = Scenes.GamePlay;
        [Header("Scene Settings")]
        [Range(0, 2)]
        public float FadeDuration = 0.5f;
        [Header("Shop")]
        public List<Character> Characters = new List<Character>();
        public GameObject CharacterButtonPrefab;
        public Transform ShopPanel;
        public GameObject OutlineImage;
        public int Coins;
        public Text CoinsText;
        [Header("Grid")]
        public int Rows;
        public int Columns;
        public GameObject UICellPrefab;
        public Transform GridPanel;
        [Header("Level")]
        public GameLevel GameLevel;
        public Text LevelInfoText;

        [HideInInspector]
        public BaseProperties TempItem = new BaseProperties();
        [HideInInspector]
        public int tempCoins;
        [HideInInspector]
        public Teams CurrentTeam = Teams.TeamA;

        List<UICell> Cells = new List<UICell>();
        List<BaseProperties> TeamA = new List<BaseProperties>(),
            TeamB = new List<BaseProperties>();

        void Start()
        {
            Time.timeScale = 1;
            AudioListener.pause = false;
            tempCoins = Coins;
            ShowCoins();
            BuildShop();
            BuildGrid();
            // Sandbox mode plays no level, so it shows no level text.
            if (GameManager.Instance.SandboxMode)
            {
                LevelInfoText.text = "";
            }
            else
            {
                LevelInfoText.text = GameManager.Instance.levelInfo;
            }
            // LevelSelection leaves the fader covering the screen when it loads this one.
            Fader.Instance.FadeOut(FadeDuration);
        }

        void ShowCoins()
        {
            CoinsText.text = tempCoins.ToString();
        }

        void BuildShop()
        {
            for (int i = 0; i < Characters.Count; i++)
            {
                GameObject Obj = Instantiate(CharacterButtonPrefab, Vector3.zero, Quaternion.identity) as GameObject;
                Obj.transform.SetParent(ShopPanel);
                Obj.name = Characters[i].Name;

                CharacterButton Item = Obj.GetComponent<CharacterButton>();
                Item.CharacterProperties = Characters[i];
                Item.SetButton();
                Obj.GetComponent<Button>().onClick.AddListener(Item.SelectItem);
            }
        }

        /// <summary>
        /// Cells are named "row,column" and carry the same indices the battle grid spawns at.
        /// </summary>
        void BuildGrid()
        {
            for (int row = 0; row < Rows; row++)
            {
                for (int column = 0; column < Columns; column++)
                {
                    GameObject Obj = Instantiate(UICellPrefab, Vector3.zero, Quaternion.identity) as GameObject;
                    Obj.transform.SetParent(GridPanel);
                    Obj.name = row + "," + column;

                    UICell Cell = Obj.GetComponent<UICell>();
                    Cell.CacheMatrix(row, column);
                    Cells.Add(Cell);
                }
            }
        }

        /// <summary>
        /// Team A is always placed by the player, Team B only in sandbox mode.
        /// </summary>
        public bool CheckGridValue()
        {
            return CurrentTeam == Teams.TeamA || (CurrentTeam == Teams.TeamB && GameManager.Instance.SandboxMode);
        }

        /// <summary>
        /// Pays price from tempCoins when there is enough.
        /// </summary>
        public bool CheckCoinAmount(int price)
        {
            if (tempCoins < price)
            {
                Debug.LogWarning("Not enough coins.");
                return false;
            }
            tempCoins -= price;
            ShowCoins();
            return true;
        }

        public void AddToTeam(BaseProperties Properties)
        {
            switch (CurrentTeam)
            {
                case Teams.TeamA:
                    TeamA.Add(Properties);
                    break;

                case Teams.TeamB:
                    TeamB.Add(Properties);
                    break;
            }
        }

        /// <summary>
        /// Takes the unit out of whichever team holds it and refunds its price.
        /// </summary>
        public void RemoveFromTeam(BaseProperties Properties)
        {
            bool Removed = TeamA.Remove(Properties);
            if (Removed == false)
            {
                Removed = TeamB.Remove(Properties);
            }
            if (Removed)
            {
                tempCoins += Properties.ObjPrice;
                ShowCoins();
            }
        }

        /// <summary>
        /// Each cell refunds its own price as it clears.
        /// </summary>
        public void ClearBtn()
        {
            for (int i = 0; i < Cells.Count; i++)
            {
                Cells[i].ClearCell();
            }
            TeamA.Clear();
            TeamB.Clear();
            ShowCoins();
        }

        /// <summary>
        /// In a level, Team B is the level's own army.
        /// </summary>
        public void PlayBtn()
        {
            int level = GameManager.Instance.CurrentLevel;
            List<BaseProperties> Enemies;
            if (GameManager.Instance.SandboxMode)
            {
                Enemies = TeamB;
            }
            else if (level <= GameLevel.Levels.Length)
            {
                Enemies = GameLevel.Levels[level - 1].TeamB;
            }
            else
            {
                Enemies = new List<BaseProperties>();
            }
            if (TeamA.Count == 0 || Enemies.Count == 0)
            {
                Debug.LogWarning("Both teams need at least one unit to play.");
                return;
            }
            GameManager.Instance.TeamA = new List<BaseProperties>(TeamA);
            GameManager.Instance.TeamB = new List<BaseProperties>(Enemies);
            GameManager.Instance.DefaultSession = true;
            Fader.Instance
                 .FadeIn(FadeDuration)
                 .LoadLevel(NextScene.ToString())
                 .FadeOut(FadeDuration);
        }

        public void BackBtn()
        {
            Scenes Back = PreviousScene;
            if (GameManager.Instance.SandboxMode)
            {
                Back = Scenes.MainMenu;
            }
            Fader.Instance
                 .FadeIn(FadeDuration)
                 .LoadLevel(Back.ToString())
                 .FadeOut(FadeDuration);
        }
    }
}

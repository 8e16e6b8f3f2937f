/*
 * Tests the menu, level-selection, unit-placement, pause, camera and tutorial screens by working
 * their named objects. Text and Interactable read the Text or Button component of an object found
 * by name. Each test starts from Play.Open, which sets the saved level, the sandbox flag and the
 * current level before it loads the screen. The tests then click, hover, hold keys or set axes and
 * check the current scene, the save data, the coin count and the console lines captured with
 * Play.Output. All tests share one static world, so a test that changes a global flag, a key or an
 * axis sets it back before it ends.
 */
using System.Collections.Generic;
using System.IO;
using BrireLio.GameDevKit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    /// <summary>
    /// The named object must exist and carry a Text component.
    /// </summary>
    static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    static bool Interactable(string name)
    {
        return GameObject.Find(name).GetComponent<Button>().interactable;
    }

    [Fact]
    public void SplashLoadsSavedProgressThenShowsMainMenu()
    {
        // Level 3 is written to disk, then the in-memory level is lowered to 1, so a 3 afterwards
        // can only come from the splash screen reading the save.
        Play.Open(Scenes.MainMenu, level: 3);
        SaveLoad.SaveProgress();
        SaveData.Instance.Level = 1;
        // Cleared so the splash screen sets the game up again, as on a first start.
        GameManager.Instance.Initialized = false;
        Host.LoadScene(Scenes.SplashScreen.ToString());
        // After one second the save is already loaded but the splash screen is still showing; two
        // more seconds bring the main menu.
        Host.Run(1);
        Assert.Equal(3, SaveData.Instance.Level);
        Assert.Equal("SplashScreen", Host.CurrentScene);
        Host.Run(2);
        Assert.Equal("MainMenu", Host.CurrentScene);
    }

    [Fact]
    public void MainMenuPlayAndSandboxOpenTheirScreensInTheirMode()
    {
        Play.Open(Scenes.MainMenu, sandbox: true);
        // Play clears the sandbox flag that Open set.
        Host.Click("Play");
        Assert.False(GameManager.Instance.SandboxMode);
        Host.Run(1.5f);
        Assert.Equal("LevelSelection", Host.CurrentScene);

        Play.Open(Scenes.MainMenu);
        // Set first so the empty LevelInfo below shows that Sandbox clears the text.
        GameManager.Instance.levelInfo = "Two knights hold the field.";
        Host.Click("Sandbox");
        Host.Run(1.5f);
        Assert.Equal("PlayerSelection", Host.CurrentScene);
        Assert.True(GameManager.Instance.SandboxMode);
        Assert.Equal("", Text("LevelInfo"));
    }

    [Fact]
    public void MainMenuPanelsOpenAndExitQuits()
    {
        Play.Open(Scenes.MainMenu);
        Assert.Null(GameObject.Find("ExitDialogue"));
        // The key is read on the next frame, so one Step is needed before the dialogue appears.
        Host.HoldKey(KeyCode.Escape);
        Host.Step();
        Assert.NotNull(GameObject.Find("ExitDialogue"));
        Host.Click("ExitNo");
        Assert.Null(GameObject.Find("ExitDialogue"));
        Host.Click("Help");
        Assert.NotNull(GameObject.Find("HelpScreen"));
        // Rate Us only writes a console line here, and that line is what the test checks.
        Assert.Contains("review requested", Play.Output(() => Host.Click("RateUs")));
        Host.Click("Exit");
        Host.Click("ExitYes");
        Assert.True(Host.QuitRequested);
        // Set back because later tests share the same host.
        Host.QuitRequested = false;
    }

    [Fact]
    public void ResetSaveDataBringsLevelBackToOne()
    {
        Play.Open(Scenes.MainMenu, level: 3);
        SaveLoad.SaveProgress();
        Host.Click("ResetSaveData");
        Assert.Equal(1, SaveData.Instance.Level);
        // Reset also deletes the save file under the persistent data path, not just the level held
        // in memory.
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "SaveData.json")));
    }

    [Fact]
    public void RemoveAdsAnswersUnpaidUnlessTheStoreIsPaid()
    {
        Play.Open(Scenes.MainMenu);
        // While the billing answers unpaid, the purchase reports failure and the flag stays false.
        Assert.Contains("was not completed", Play.Output(() => Host.Click("RemoveAds")));
        Assert.False(SaveData.Instance.RemoveAds);
        Assert.Contains("Chartboost: more apps shown", Play.Output(() => Host.Click("MoreFun")));
        Assert.Contains("No purchases to restore", Play.Output(() => Host.Click("RestorePurchases")));

        // Makes NPBinding.Billing answer every purchase as paid; the finally block turns this off
        // again so later tests see unpaid answers.
        NPBinding.Billing.AnswersPaid = true;
        try
        {
            Host.Click("RemoveAds");
            Assert.True(SaveData.Instance.RemoveAds);
            // Once ads are removed, More Fun writes nothing.
            Assert.Equal("", Play.Output(() => Host.Click("MoreFun")));
            // Cleared so that only RestorePurchases can set it again.
            SaveData.Instance.RemoveAds = false;
            Host.Click("RestorePurchases");
            Assert.True(SaveData.Instance.RemoveAds);
        }
        finally
        {
            NPBinding.Billing.AnswersPaid = false;
        }
    }

    [Fact]
    public void LevelButtonsOpenUpToTheSavedLevel()
    {
        Play.Open(Scenes.LevelSelection, level: 2);
        Assert.Equal(2, GameManager.Instance.CurrentLevel);
        // With the save at level 2, button 1 opens, button 3 stays shut with its Level child
        // hidden, and clicking 4 gives false.
        Assert.True(Interactable("1"));
        Assert.False(Interactable("3"));
        Assert.False(GameObject.Find("3").transform.FindChild("Level").gameObject.activeSelf);
        Assert.False(Host.Click("4"));
    }

    [Fact]
    public void UnlockedLevelsOpenUpToPlayableLevels()
    {
        Play.Open(Scenes.MainMenu);
        Host.LoadScene(Scenes.LevelSelection.ToString());
        // Cleared before the first Step so the screen's setup sees it: levels 2 and 3 open with
        // the save still at 1, while 4 stays shut.
        Play.One<LevelSelection>().Locked = false;
        Host.Step();
        Assert.True(Interactable("2"));
        Assert.True(Interactable("3"));
        Assert.False(Interactable("4"));
    }

    [Fact]
    public void SelectingALevelShowsItsInfo()
    {
        Play.Open(Scenes.LevelSelection, level: 3);
        Host.Click("1");
        Assert.Equal(1, GameManager.Instance.CurrentLevel);
        Assert.Equal("Two knights hold the field.", Text("LevelInfoText"));
        // Level 4 has no info: a message is written and the text keeps level 1's info.
        string output = Play.Output(() => Play.One<LevelSelection>().SelectLevel(4));
        Assert.Contains("Level Info not defined for Level #4", output);
        Assert.Equal("Two knights hold the field.", Text("LevelInfoText"));
    }

    [Fact]
    public void LevelPlayGoesThroughTheLoadingScreenAndBackGoesToMenu()
    {
        Play.Open(Scenes.LevelSelection, level: 2);
        Host.Click("Play");
        // Partway through the change, the loading screen is up.
        Host.Run(0.6f);
        Assert.NotNull(GameObject.Find("LoadingScreen"));
        Assert.True(Play.Until(() => Host.CurrentScene == "PlayerSelection", 5));
        // One more frame lets PlayerSelection fill its LevelInfo text from GameManager.levelInfo.
        Host.Step();
        Assert.Equal("A spearman leads two knights.", GameManager.Instance.levelInfo);
        Assert.Equal("A spearman leads two knights.", Text("LevelInfo"));

        Play.Open(Scenes.LevelSelection);
        Host.Click("Back");
        Host.Run(1.5f);
        Assert.Equal("MainMenu", Host.CurrentScene);
    }

    [Fact]
    public void UnitsAreBoughtPlacedAndRemovedWithRefund()
    {
        Play.Open(Scenes.PlayerSelection);
        Play.Place("Knight", "0,0", "1,0");
        // The coins start at 100, as Clear shows below. Knights cost 10 each, so two leave 80.
        Assert.Equal("80", Text("Coins"));
        Assert.True(GameObject.Find("0,0").GetComponent<UICell>().Occupied);
        Assert.Equal(Teams.TeamA, GameObject.Find("0,0").GetComponent<UICell>().Team);
        // Hovering a cell again with the same unit removes it and refunds its 10 coins.
        Host.Hover("1,0");
        Assert.Equal("90", Text("Coins"));
        Assert.False(GameObject.Find("1,0").GetComponent<UICell>().Occupied);
        Host.Click("Clear");
        Assert.Equal("100", Text("Coins"));
        Assert.False(GameObject.Find("0,0").GetComponent<UICell>().Occupied);
    }

    [Fact]
    public void LockedCharacterAndTooFewCoinsPlaceNothing()
    {
        Play.Open(Scenes.PlayerSelection);
        // Outside sandbox the Giant is locked: the click fails and the unlock hint is shown
        // instead.
        Assert.False(Host.Click("Giant"));
        Assert.Equal("Complete Level 2", Text("LockedText"));

        Play.Open(Scenes.PlayerSelection, sandbox: true);
        // In sandbox giants cost 40. Two fit into 100 and leave 20, so the third cell stays empty
        // with price 0.
        Play.Place("Giant", "0,0", "0,1", "0,2");
        Assert.Equal("20", Text("Coins"));
        UICell last = GameObject.Find("0,2").GetComponent<UICell>();
        Assert.False(last.Occupied);
        Assert.Equal(0, last.UICellProperties.ObjPrice);
    }

    [Fact]
    public void CellToggleNeedsASelectionAnAllowedTeamAndTheSameUnitToRemove()
    {
        Play.Open(Scenes.PlayerSelection);
        // Without a character chosen, hovering places nothing.
        Host.Hover("0,0");
        Assert.False(GameObject.Find("0,0").GetComponent<UICell>().Occupied);
        // Outside sandbox team B cannot be chosen for placement, so the knight is not placed.
        Host.Click("TeamB");
        Play.Place("Knight", "0,0");
        Assert.False(GameObject.Find("0,0").GetComponent<UICell>().Occupied);
        Host.Click("TeamA");
        Play.Place("Knight", "0,0");
        // A different unit neither replaces nor removes the knight: the coins stay at 90, the
        // price of one knight.
        Play.Place("Spearman", "0,0");
        Assert.Equal("90", Text("Coins"));
        Assert.True(GameObject.Find("0,0").GetComponent<UICell>().Occupied);
    }

    [Fact]
    public void PlayNeedsUnitsThenOpensTheBattleWithBothArmies()
    {
        Play.Open(Scenes.PlayerSelection, level: 2);
        // With no unit for team A, Play writes a message and the scene stays.
        Assert.Contains("Both teams need", Play.Output(() => Host.Click("Play")));
        Host.Run(1.5f);
        Assert.Equal("PlayerSelection", Host.CurrentScene);
        Play.Place("Spearman", "1,1");
        Host.Click("Play");
        Host.Run(1.5f);
        Assert.Equal("GamePlay", Host.CurrentScene);
        Assert.Single(Host.FindActive<HumanoidAI>().FindAll(ai => ai.transform.parent.name == "Team:A - Objects"));
        // Level 2 fields three fighters for team B.
        Assert.Equal(3, Host.FindActive<HumanoidAI>().FindAll(ai => ai.transform.parent.name == "Team:B - Objects").Count);
    }

    [Fact]
    public void SandboxPlacesBothTeamsAndBackGoesToMenu()
    {
        Play.Open(Scenes.PlayerSelection, sandbox: true);
        Play.Place("Knight", "0,0");
        Host.Click("TeamB");
        Assert.Equal(Teams.TeamB, Play.One<PlayerSelection>().CurrentTeam);
        Play.Place("Giant", "2,2");
        Assert.Equal(Teams.TeamB, GameObject.Find("2,2").GetComponent<UICell>().Team);
        Host.Click("Play");
        Host.Run(1.5f);
        // The giant bought at "2,2" keeps row 2 in the team list handed to the battle.
        Assert.Equal(2, GameManager.Instance.TeamB[0].RowIndex);
        Assert.Equal(2, Host.FindActive<HumanoidAI>().Count);

        Play.Open(Scenes.PlayerSelection, sandbox: true);
        Host.Click("Back");
        Host.Run(1.5f);
        Assert.Equal("MainMenu", Host.CurrentScene);
    }

    [Fact]
    public void PauseAndResumeStopAndRestartTime()
    {
        Play.Open(Scenes.GamePlay);
        Host.Click("Pause");
        // Pause stops time and audio together, and Resume restarts both.
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Host.Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void CameraMovesWithTheAxesWithinItsLimits()
    {
        Play.Open(Scenes.GamePlay);
        Transform view = Play.One<CameraMovement>().transform;
        Host.SetAxis("Vertical", 1);
        Host.Run(1);
        Assert.Equal(-20, view.position.z, 2);
        // An axis of 100 pushes far past the range, so z stops at 40, the upper limit.
        Host.SetAxis("Vertical", 100);
        Host.Run(1);
        // Axes are set back to 0 so the static input does not keep moving the camera in later
        // tests.
        Host.SetAxis("Vertical", 0);
        Assert.Equal(40, view.position.z, 3);
        Host.SetAxis("Mouse X", 3);
        Host.Run(1);
        Host.SetAxis("Mouse X", 0);
        // A forward x of 1 means the view has turned to face along +x.
        Assert.Equal(1, view.forward.x, 2);
    }

    [Fact]
    public void TutorialShowsInstructionsInOrderThenCompletesTheTask()
    {
        Play.Open(Scenes.MainMenu, level: 1);
        // The scene is built by hand, with instructions added in the order 2 then 1. Instruction 1
        // still shows first, so the tutorial goes by Index and not by list order.
        Host.RegisterScene("Tutorial", () =>
        {
            GameTutorial tutorial = new GameObject("Tutorial").AddComponent<GameTutorial>();
            // With a 0.5 s delay the first instruction is up after 0.6 s. While it shows, time
            // runs at 0.5.
            tutorial.TimeDelay = 0.5f;
            tutorial.TimeScale = 0.5f;
            tutorial.TutorialPanel = new GameObject("TutorialPanel");
            var targets = new GameObject("Targets");
            for (int index = 2; index >= 1; index--)
            {
                var instruction = new GameObject("Instruction" + index);
                new GameObject("Next" + index).AddComponent<Button>().transform.SetParent(instruction.transform);
                var target = new GameObject("Target" + index);
                target.transform.SetParent(targets.transform);
                tutorial.Instructions.Add(new Tutorial { Index = index, Instruction = instruction, TargetObject = target.transform });
            }
        });
        Host.LoadScene("Tutorial");
        Host.Run(0.6f);
        Assert.NotNull(GameObject.Find("Instruction1"));
        Assert.Null(GameObject.Find("Instruction2"));
        // While its instruction shows, the target sits under TutorialPanel. Next puts it back
        // under Targets.
        Assert.Equal("TutorialPanel", GameObject.Find("Target1").transform.parent.name);
        Assert.Equal(0.5f, Time.timeScale);
        Host.Click("Next1");
        Assert.Equal("Targets", GameObject.Find("Target1").transform.parent.name);
        Host.Run(0.6f);
        Assert.NotNull(GameObject.Find("Instruction2"));
        Host.Click("Next2");
        // Finishing the last instruction ends the level as won and saves level 2.
        Assert.Equal("LEVEL COMPLETE", GameManager.Instance.LevelEndText.text);
        Assert.Equal(2, SaveData.Instance.Level);
    }
}

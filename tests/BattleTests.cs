/*
 * Runs whole battles through the game's own screens. Each test opens a screen with Play.Open, buys
 * units by clicking a character and hovering cells, clicks Play, then steps frames with Play.Until
 * until a condition holds. Fighters are told apart by their parent object's name, which carries
 * the team letter. The checks cover the level-end text, saved progress, sandbox results, the
 * health and team bars, one fighter's sequence of AI states, and how long each fighter waits
 * before it first searches.
 */
using System.Collections.Generic;
using BrireLio.GameDevKit;
using UnityEngine;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Keeps the fighters whose parent is named after the team: Fighters("A") matches the parent
    /// "Team:A - Objects".
    /// </summary>
    static List<HumanoidAI> Fighters(string team)
    {
        return Host.FindActive<HumanoidAI>().FindAll(ai => ai.transform.parent.name == "Team:" + team + " - Objects");
    }

    /// <summary>
    /// Finding an object named LevelEndPanel is taken as the battle being over.
    /// </summary>
    static bool LevelEnded()
    {
        return GameObject.Find("LevelEndPanel") != null;
    }

    [Fact]
    public void WinningALevelSavesTheNextOneAndReturnsToLevelSelection()
    {
        Play.Open(Scenes.PlayerSelection, level: 1);
        Play.Place("Spearman", "0,0", "1,0", "2,0", "0,1", "1,1", "2,1");
        Host.Click("Play");
        // 120 seconds is 7200 frames at the 60 frames per second that Play.Until counts with.
        Assert.True(Play.Until(LevelEnded, 120));
        Assert.Equal("LEVEL COMPLETE", GameManager.Instance.LevelEndText.text);
        // The in-memory save is replaced and then reloaded, so level 2 must have been written to
        // disk and not only set in memory.
        SaveData.Instance = new SaveData();
        SaveLoad.LoadProgress();
        Assert.Equal(2, SaveData.Instance.Level);
        Assert.True(Play.Until(() => Host.CurrentScene == "LevelSelection", 5));
    }

    [Fact]
    public void LosingALevelShowsTheFailureMessageAndOpensNothing()
    {
        Play.Open(Scenes.PlayerSelection, level: 1);
        Play.Place("Knight", "1,1");
        Host.Click("Play");
        Assert.True(Play.Until(LevelEnded, 120));
        Assert.Equal("YOUR ARMY WAS BEATEN", GameManager.Instance.LevelEndText.text);
        Assert.Equal(1, SaveData.Instance.Level);
        Assert.True(Play.Until(() => Host.CurrentScene == "LevelSelection", 5));
    }

    [Theory]
    [InlineData(3, "YOU WON")]
    [InlineData(0, "YOU LOST")]
    public void SandboxBattleEndsThenReturnsToPlayerSelection(int spearmenForA, string result)
    {
        Play.Open(Scenes.PlayerSelection, sandbox: true);
        Play.Place("Knight", "0,0");
        // The range takes the first spearmenForA cells. With 3, a knight and three spearmen face
        // two spearmen. With 0, the knight fights alone, but the Spearman button is still clicked.
        Play.Place("Spearman", new[] { "0,1", "1,1", "2,1" }[..spearmenForA]);
        Host.Click("TeamB");
        Play.Place("Spearman", "2,2", "1,2");
        Host.Click("Play");
        Assert.True(Play.Until(() => GameObject.Find("SandboxText") != null, 120));
        Assert.Equal(result, Play.One<GridManager>().SandboxText.text);
        Assert.True(Play.Until(() => Host.CurrentScene == "PlayerSelection", 6));
    }

    [Fact]
    public void HealthAndTeamBarsFollowTheBattle()
    {
        Play.Open(Scenes.PlayerSelection, level: 1);
        Play.Place("Spearman", "0,0", "1,0", "2,0");
        Host.Click("Play");
        Host.Run(1.5f);
        HealthManager health = Play.One<HealthManager>();
        GridManager grid = Play.One<GridManager>();
        // One bar for each fighter: the three spearmen placed plus the two opponents of level 1.
        Assert.Equal(5, health.HealthBars.Count);
        Assert.Equal(1, grid.TeamBProgress.fillAmount);
        Assert.True(Play.Until(() => health.HealthBars.Exists(bar => bar.HealthFill.fillAmount < 1), 60));
        // Play.Until stops on the first frame the count drops, so exactly one fighter is gone when
        // the checks below run.
        Assert.True(Play.Until(() => health.HealthBars.Count < 5, 60));
        int teamA = Fighters("A").Count, teamB = Fighters("B").Count;
        Assert.Equal(4, teamA + teamB);
        // Each bar is living fighters over starting fighters, compared to three places. If a
        // spearman died, team A reads 2/3 ≈ 0.667. If an opponent died, team B reads 1/2 = 0.5.
        Assert.Equal(teamA / 3f, grid.TeamAProgress.fillAmount, 3);
        Assert.Equal(teamB / 2f, grid.TeamBProgress.fillAmount, 3);
    }

    [Fact]
    public void FighterSearchesChasesAttacksAndSearchesAgainWhenItsTargetDies()
    {
        Play.Open(Scenes.PlayerSelection, sandbox: true);
        Play.Place("Giant", "1,1");
        Host.Click("TeamB");
        Play.Place("Knight", "0,0");
        Host.Click("Play");
        Host.Run(1.5f);
        HumanoidAI giant = Fighters("A")[0];
        var states = new List<AIStates> { giant.AIState };
        Assert.True(Play.Until(() =>
        {
            // Only changes are appended, so states holds the distinct successive states and not
            // one entry per frame.
            if (states[states.Count - 1] != giant.AIState)
            {
                states.Add(giant.AIState);
            }
            return Fighters("B").Count == 0 && giant.AIState == AIStates.SEARCHING;
        }, 90));
        Assert.Equal(AIStates.SEARCHING, states[0]);
        Assert.Equal(AIStates.CHASING, states[1]);
        Assert.Contains(AIStates.ATTACKING, states);
        // Target converts to false here: the giant keeps no target after the knight is gone.
        Assert.False(giant.Target);
        Assert.Equal(2, giant.AttackAnimTime);
    }

    [Fact]
    public void EachFighterIsFirstCheckedOneIntervalAfterItsOwnActivation()
    {
        Play.Open(Scenes.PlayerSelection, level: 1);
        Play.Place("Spearman", "0,0", "1,0", "2,0");
        Host.Click("Play");
        Assert.True(Play.Until(() => Host.CurrentScene == "GamePlay", 5));
        int frame = 0;
        var activated = new Dictionary<HumanoidAI, int>();
        var gaps = new Dictionary<HumanoidAI, int>();
        Assert.True(Play.Until(() =>
        {
            frame++;
            foreach (HumanoidAI fighter in Host.FindActive<HumanoidAI>())
            {
                if (fighter.Anim.enabled && !activated.ContainsKey(fighter))
                {
                    activated[fighter] = frame;
                }
                if (fighter.isSearching && !gaps.ContainsKey(fighter))
                {
                    // If a fighter searches before its Anim was seen enabled, the default frame +
                    // 1 gives a gap of -1, and that fails the range check below.
                    gaps[fighter] = frame - activated.GetValueOrDefault(fighter, frame + 1);
                }
            }
            return gaps.Count == 5;
        }, 5));
        // 30 frames give or take one. Play.Until's count treats that as half a second.
        Assert.All(gaps.Values, gap => Assert.InRange(gap, 29, 31));
    }
}

/*
 * Checks the edge rules under the jobs: held score and time at the goal, the minute turn, record
 * comparison, level select wrap, pause guards, music crossfade, saved progress, fall deaths and
 * score bounds. Level(n) again means scene n + 1.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// With the tap at load and the goal 10 s later, the run records 4 s.
    /// </summary>
    static void PlayToGoal() => Do("tap", "wait 10", "enter Light Block 1", "enter Light Block 2", "enter GoalBlock");

    [Fact]
    public void Reaching_the_goal_holds_time_and_score_and_adds_the_score_to_the_total_once()
    {
        Level(1);
        PlayToGoal();
        var score = Text("Score");
        // For a second after the goal, the score holds and the timer reads "00m 00s". The total
        // gains the score once.
        Do("wait 1");
        Assert.Equal(score, Text("Score"));
        Assert.Equal("00m 00s", Text("Time"));
        Assert.Equal(int.Parse(score), PlayerPrefs.GetInt("Player Total Score"));
        Do("wait 3");
        // Three seconds on, the score text has changed, but the total is not added again.
        Assert.NotEqual(score, Text("Score"));
        Assert.Equal(int.Parse(score), PlayerPrefs.GetInt("Player Total Score"));
    }

    [Fact]
    public void Level_timer_turns_the_minute_at_66_seconds_since_load()
    {
        Level(1);
        // Play time counts from 6 s after load, so 64 s shows 58 and 66 s shows a full minute.
        Do("tap", "wait 64");
        Assert.Equal("00m 58s", Text("Time"));
        Do("wait 2");
        Assert.Equal("01m 00s", Text("Time"));
        Do("wait 1");
        Assert.Equal("01m 01s", Text("Time"));
    }

    [Fact]
    public void A_goal_with_no_lights_is_ready_at_start_and_one_not_ready_ignores_the_ball()
    {
        Level(1);
        // A goal with unlit lights ignores the ball: no clip, no counter stop and no record.
        Assert.DoesNotContain("GoalLightOn", Do("tap", "enter GoalBlock"));
        Assert.False(Get<GoalLightScript>("GoalBlock").StartCounter);
        Assert.False(PlayerPrefs.HasKey("Lowest Time 1"));
        Level(1);
        // Zeroing TotalLights before the scripts start makes the goal ready on its first frame.
        Get<GoalLightScript>("GoalBlock").TotalLights = 0;
        Assert.Contains("play GoalBlock GoalLightEnabled", Do("wait 0.02"));
        Assert.True(Get<GoalLightScript>("GoalBlock").Ready);
    }

    [Fact]
    public void A_best_time_replaces_a_stored_one_only_when_lower()
    {
        // A stored 3 beats the run's 4 and is kept with no message. A stored 100 is replaced by 4
        // with "New Record!".
        foreach (var (stored, kept) in new[] { (3, 3), (100, 4) })
        {
            Level(1);
            PlayerPrefs.SetInt("Lowest Time 1", stored);
            PlayToGoal();
            Assert.Equal(kept, PlayerPrefs.GetInt("Lowest Time 1"));
            Assert.Equal(stored > kept, Get<GUIText>("Text_Level").text.StartsWith("New Record!"));
        }
    }

    [Fact]
    public void Best_time_shows_dashes_when_none_is_stored()
    {
        Level(1);
        Do("tap", "wait 1");
        Assert.Equal("--:--", Text("Best"));
    }

    [Fact]
    public void Level_select_arrows_wrap_around_both_ends()
    {
        Game.Start();
        PlayerPrefs.SetInt("SavedLevels", 2);
        // Two LeftArrow presses go from 2 to 1 to 50, which is locked. RightArrow wraps from 50 to
        // 1.
        Do("wait 5.1", "press Continue", "press LeftArrow", "press LeftArrow");
        Assert.True(Drawn("Level 50"));
        Assert.True(Drawn("Locked"));
        Do("press RightArrow");
        Assert.True(Drawn("Level 1"));
    }

    [Fact]
    public void Pause_waits_for_the_first_tap_never_comes_in_the_last_scene_and_keeps_time_frozen_before_it()
    {
        Level(1);
        // Escape before the first tap does nothing. Time frozen after the tap also blocks the
        // pause menu.
        Do("key Escape");
        Assert.Equal(1, Time.timeScale);
        Do("tap");
        Time.timeScale = 0;
        Do("key Escape", "key Escape");
        Assert.False(Drawn("Resume"));
        Assert.Equal(0, Time.timeScale);
        // In a one-scene game, the pause tap never pauses.
        Engine.Start(("Last", () => Game.Make("Pause", typeof(LevelsMenu))));
        Do("tap", "key Escape", "tap 900 700");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Music_crossfades_between_stage_groups_but_starts_at_once_from_the_menu()
    {
        // Level 11 starts CopperStage at once at 0.75 volume. Going from scene 11 to scene 12 then
        // fades to about 0.2 with no new track in the first 0.5 s, before the track restarts at
        // 0.5.
        Level(11);
        Assert.Contains("audio CopperStage", Engine.events);
        Assert.Equal(0.75f, AudioListener.volume);
        Application.LoadLevel(11);
        Do("wait 0.02");
        Application.LoadLevel(12);
        Assert.DoesNotContain("audio", Do("wait 0.5"));
        Assert.Equal(0.2f, AudioListener.volume, 1);
        Assert.Contains("audio CopperStage", Do("wait 0.5"));
        Assert.Equal(0.5f, AudioListener.volume);
    }

    [Fact]
    public void Saved_levels_never_go_down()
    {
        Level(5);
        // Loading scene 3 (Level 2) leaves the saved 5 in place.
        Assert.Equal(5, PlayerPrefs.GetInt("SavedLevels"));
        Application.LoadLevel(3);
        Do("wait 0.02");
        Assert.Equal(5, PlayerPrefs.GetInt("SavedLevels"));
    }

    [Fact]
    public void A_ball_falling_below_minus_20_dies_without_touching_the_trigger()
    {
        Level(1);
        // Falling to y -25 parks the ball and reloads scene 2 within 2.1 s.
        Do("tap", "move Ball 0 -25 0");
        Assert.Equal(100, Get<Transform>("Ball").position.y);
        Assert.Contains("load 2 Level 1", Do("wait 2.1"));
    }

    [Fact]
    public void Score_never_drops_below_1000_and_levels_past_scene_30_lose_nothing()
    {
        Level(1);
        Do("tap", "wait 150");
        // After 150 s the score bottoms out at 1000. In scene 31 it stays at 5000.
        Assert.Equal("1000", Text("Score"));
        Level(30);
        Do("tap", "wait 10");
        Assert.Equal("5000", Text("Score"));
    }
}

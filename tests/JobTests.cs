/*
 * Each Fact drives the game only through input lines passed to Do and asserts on the event text Do
 * returns ("play", "load", "audio" entries) or on scene state after simulated "wait" seconds. A
 * fact starts from Game.Start, Menu, Level(n) or Engine.Start with scenes built by hand, so every
 * expected value is a time measured from that start. Level(n) loads scene n + 1, which is why
 * Level 1 reports "load 2 Level 1" and its goal leads to "load 3 Level 2". Moving a wait or
 * reordering the Do calls shifts every later expected value.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job the game does, from the splash to the screen kept awake.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void Splash_fades_in_until_a_tap_then_out_and_loads_the_menu_two_seconds_later()
    {
        Game.Start();
        Do("wait 1");
        var splash = Get<GUITexture>("Splash");
        // The inset width is the 768-pixel height times 1.7777, and y is minus half of 768.
        Assert.Equal(768 * 1.7777f, splash.pixelInset.width, 1);
        Assert.Equal(-384, splash.pixelInset.y);
        // One second after start, the alpha is halfway at 0.5, checked to two decimals.
        Assert.Equal(0.5f, splash.color.a, 2);
        Do("tap", "wait 1.9");
        Assert.Equal(0, splash.color.a);
        // After the tap plus 1.9 s, the splash is fully faded but scene 0 is still loaded. The
        // load of scene 1 appears only in the next 0.1 s, two seconds after the tap.
        Assert.Equal(0, Application.loadedLevel);
        Assert.Contains("load 1 MainMenuDemo1", Do("wait 0.1"));
    }

    [Fact]
    public void Main_menu_fades_in_sets_first_run_options_and_Play_fades_out_into_level_one()
    {
        Menu();
        // Both options start at 3 on a fresh store; the menu writes them during its start.
        Assert.Equal(3, PlayerPrefs.GetInt("Sensitivity"));
        Assert.Equal(3, PlayerPrefs.GetInt("Background"));
        Do("wait 0.9");
        // 0.9 s into the menu, the first drawn element is about half faded in.
        Assert.Equal(0.5f, GUI.drawn[0].alpha, 1);
        Assert.Equal("Play|Options|Quit", Shown("Button"));
        Do("press Play", "wait 1");
        // One second after Play, the volume is halfway down and scene 1 is still loaded. Scene 2
        // has loaded by 2.1 s.
        Assert.Equal(0.5f, AudioListener.volume, 1);
        Assert.Equal(1, Application.loadedLevel);
        Do("wait 1.1");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Level_select_opens_on_the_last_unlocked_level_shows_its_best_time_and_starts_it()
    {
        Game.Start();
        // Progress and a 135-second record are seeded before the menu runs. 135 s shows as "02m
        // 15s" (2 × 60 + 15).
        PlayerPrefs.SetInt("SavedLevels", 3);
        PlayerPrefs.SetInt("Lowest Time 3", 135);
        Do("wait 5.1", "press Continue");
        Assert.True(Drawn("Level 3"));
        Assert.True(Drawn("02m 15s"));
        // RightArrow passes the last unlocked level to Level 4, so pressing "Locked" must not load
        // anything; scene 1 is still loaded after 2.1 s.
        Do("press RightArrow", "press Locked", "wait 2.1");
        Assert.True(Drawn("Level 4"));
        Assert.Equal(1, Application.loadedLevel);
        Do("press Back", "wait 0.02");
        Assert.True(Drawn("Continue"));
        // LeftArrow returns from 4 to 3, yet the press loads scene 3, which is Level 2 under the n
        // + 1 mapping.
        Do("press Continue", "press LeftArrow", "press Level Screen 2", "wait 2.1");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void Menu_options_save_sensitivity_and_background_and_the_effects_follow_at_once()
    {
        Menu();
        // The tap at (384, 390) sets sensitivity to 1 and the tap at (384, 580) sets background to
        // 1. The labels name these values "Very Low" and "Off".
        Do("press Options", "tap 384 390", "tap 384 580", "tap");
        Assert.Equal(1, PlayerPrefs.GetInt("Sensitivity"));
        Assert.Equal(1, PlayerPrefs.GetInt("Background"));
        Assert.Equal("Very Low|Off", Shown("Label"));
        // Background 1 switches off the Aura and particle renderers at once, without a reload.
        Assert.False(Get<Renderer>("Aura").enabled);
        Assert.False(Get<Renderer>("Particle System").enabled);
        Do("press Back", "wait 0.02", "press Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Level_options_while_paused_apply_at_once_and_again_at_the_next_scene_start()
    {
        Level(1);
        // The first tap starts the level and Escape pauses it. A tap at x 640 instead of 384 sets
        // sensitivity to 5, labelled "Very High".
        Do("tap", "key Escape", "press Options", "tap 640 390", "tap 384 580", "tap");
        Assert.Equal("Very High|Off", Shown("Label"));
        Assert.Equal(5, PlayerPrefs.GetInt("Sensitivity"));
        Assert.False(Get<Renderer>("Aura").enabled);
        Assert.False(Get<Renderer>("Particle System").enabled);
        Do("press Back", "wait 0.02");
        Assert.True(Drawn("Resume"));
        // Loading scene 3 runs the scene start again, and after 0.04 s the particle renderer is
        // still off. The stored Background is therefore reapplied on load.
        Application.LoadLevel(3);
        Do("wait 0.04");
        Assert.False(Get<Renderer>("Particle System").enabled);
    }

    [Fact]
    public void Level_start_fades_in_freezes_time_until_the_first_tap_then_counts_down()
    {
        Level(1);
        // 2.1 s after load the fade-in is over, but time stays frozen and particles stay stopped
        // until the first tap.
        Do("wait 2.1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("tap to start", Get<GUIText>("Text_Counter").text);
        Assert.False(Get<ParticleSystem>("Particle System").isPlaying);
        Do("tap");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Get<ParticleSystem>("Particle System").isPlaying);
        // Within 1.1 s of the tap the start sound plays and the counter reads "2". "Go!" shows at
        // 3.1 s. At 4.1 s the tip appears and Text_Level is fully transparent.
        Assert.Contains("play GUI GUIStart", Do("wait 1.1"));
        Assert.Equal("2", Get<GUIText>("Text_Counter").text);
        Assert.Equal(0.44f, Get<GUIText>("Text_Level").material.color.a, 1);
        Assert.False(Get<GUITexture>("Tip").enabled);
        Do("wait 2");
        Assert.Equal("Go!", Get<GUIText>("Text_Counter").text);
        Do("wait 1");
        Assert.True(Get<GUITexture>("Tip").enabled);
        Assert.Equal(0, Get<GUIText>("Text_Level").material.color.a);
    }

    [Fact]
    public void Steering_turns_the_cube_by_tilt_change_and_keys_once_gravity_takes_over_after_six_seconds()
    {
        Level(1);
        // A zero sensitivity written before the first tap reads back as 3 after it.
        PlayerPrefs.SetInt("Sensitivity", 0);
        Do("tap");
        Assert.Equal(0, Get<Transform>("Time").position.z);
        Assert.Equal(0, Get<Transform>("Pause").position.z);
        Assert.Null(Get<Transform>("MainCube").parent);
        Assert.Equal(3, PlayerPrefs.GetInt("Sensitivity"));
        // Ball gravity stays off and the cube stays kinematic until 6 s after the tap; both are
        // checked at 6.1 s.
        Assert.False(Get<Rigidbody>("Ball").useGravity);
        Do("wait 6.1");
        var cube = Get<Rigidbody>("MainCube");
        Assert.True(Get<Rigidbody>("Ball").useGravity);
        Assert.False(cube.isKinematic);
        Do("tilt 0.1 0 0");
        // A tilt of 0.1 on x gives an x angular velocity of 300 at sensitivity 3.
        Assert.Equal(300, cube.angularVelocity.x, 0);
        Do("axis Horizontal 1");
        Assert.Equal(300, cube.angularVelocity.x, 0);
        // Adding Horizontal 1 leaves x at 300 and sets z to about -8.56, so keys steer the z axis
        // alongside the tilt.
        Assert.Equal(-8.56f, cube.angularVelocity.z, 1);
    }

    [Fact]
    public void Each_light_touch_toggles_it_and_the_goal_is_ready_only_while_all_are_lit()
    {
        Level(1);
        var goal = Get<GoalLightScript>("GoalBlock");
        // Light 1 on its own leaves the goal not ready. Lighting light 2 plays GoalLightEnabled.
        Assert.Contains("play Light Block 1 LightBlockLightOn", Do("enter Light Block 1"));
        Assert.False(goal.Ready);
        Assert.Contains("play GoalBlock GoalLightEnabled", Do("enter Light Block 2"));
        Assert.True(goal.Ready);
        // Touching a lit light again plays its off clip and the goal's disabled clip in the same
        // step.
        var off = Do("enter Light Block 1");
        Assert.Contains("play Light Block 1 LightBlockLightOff", off);
        Assert.Contains("play GoalBlock GoalLightDisabled", off);
        Assert.False(goal.Ready);
    }

    [Fact]
    public void Reaching_the_ready_goal_stores_the_record_lifts_the_ball_and_loads_the_next_level()
    {
        Level(1);
        // The tap comes at load time and the goal is reached 10 s later. Play time counts only
        // after the first 6 s, so the stored record is 10 − 6 = 4.
        Do("tap", "wait 10", "enter Light Block 1", "enter Light Block 2");
        var reached = Do("enter GoalBlock");
        Assert.Contains("play GoalBlock GoalLightOn", reached);
        Assert.Contains("play GUI GUIEnd", reached);
        Assert.Equal(4, PlayerPrefs.GetInt("Lowest Time 1"));
        Assert.Equal("New Record!\n00m 04s", Get<GUIText>("Text_Level").text);
        Do("wait 2.1");
        // 2.1 s after the goal, the goal effect emits. Scene 3 (Level 2) loads within another 4.5
        // s.
        Assert.True(Get<ParticleEmitter>("Goal Effect").emit);
        Assert.Contains("load 3 Level 2", Do("wait 4.5"));
    }

    [Fact]
    public void A_death_parks_the_ball_fades_to_black_takes_a_life_and_reloads_the_level()
    {
        Level(1);
        Do("tap", "wait 2.5");
        // Touching MainCube counts as a death: the ball is parked at y 100 and the death effect
        // starts.
        Assert.Contains("play GUI GUIEnd", Do("enter MainCube"));
        Assert.Equal(100, Get<Transform>("Ball").position.y);
        Assert.True(Get<ParticleEmitter>("Death Effect").emit);
        Do("wait 1.5");
        // After 1.5 s the effect stops and the black overlay texture is half opaque.
        Assert.False(Get<ParticleEmitter>("Death Effect").emit);
        Assert.Equal(0.5f, GUI.drawn.Single(d => d.kind == "Texture").alpha, 1);
        // A slow frame runs many physics steps before its scene load; the life goes once.
        for (int step = 0; step < 30; step++) Get<balldeath>("MainCube").FixedUpdate();
        Assert.Contains("load 2 Level 1", Do("wait 0.02"));
        // The stored lives drop by exactly one, to -1, despite the 30 extra FixedUpdate calls.
        Assert.Equal(-1, PlayerPrefs.GetInt("Player Lives"));
    }

    [Fact]
    public void Ball_death_respawn_reloads_the_scene_it_is_in()
    {
        // A single hand-built scene holds only the death zone, ball and effect, with the fields
        // wired directly.
        Engine.Start(("Level", () =>
        {
            var zone = Game.Make("Death Zone", typeof(Rigidbody), typeof(BallDeathRespawn)).GetComponent<BallDeathRespawn>();
            zone.objBall = Game.Make("Ball", typeof(Rigidbody)).transform;
            zone.objDeathEffect = Game.Make("Death Effect", typeof(ParticleEmitter)).transform;
        }));
        Do("enter Death Zone");
        Assert.Equal(100, Get<Transform>("Ball").position.y);
        Do("wait 1.5");
        Assert.Equal(0.5f, GUI.drawn.Single(d => d.kind == "Texture").alpha, 1);
        for (int step = 0; step < 30; step++) Get<BallDeathRespawn>("Death Zone").FixedUpdate();
        // "load 0 Level" shows the zone reloads the scene it sits in, here scene 0.
        Assert.Contains("load 0 Level", Do("wait 0.02"));
        Assert.Equal(-1, PlayerPrefs.GetInt("Player Lives"));
    }

    [Fact]
    public void Pausing_a_level_freezes_it_and_Resume_or_Main_Menu_leave_the_pause()
    {
        Level(1);
        // The wait of 3 s lets the countdown finish before Escape pauses.
        Do("tap", "wait 3", "key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Screen.showCursor);
        Assert.Equal(1, Get<GUIText>("Text_Level").material.color.a);
        // While paused, Text_Level is opaque and the counter object no longer exists. Resume
        // brings both back.
        Assert.Null(GameObject.Find("Text_Counter"));
        Do("press Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.5f, Get<GUIText>("Text_Level").material.color.a, 1);
        Assert.NotNull(GameObject.Find("Text_Counter"));
        // A tap at (900, 700) pauses the level just as Escape does.
        Do("tap 900 700");
        Assert.Equal(0, Time.timeScale);
        Do("press Main Menu", "wait 0.5");
        // Main Menu sets Quit on the cube's script. The volume is a quarter after 0.5 s, and the
        // menu loads within a further 1.6 s.
        Assert.True(Get<balldeath>("MainCube").Quit);
        Assert.Equal(0.25f, AudioListener.volume, 2);
        Assert.Contains("load 1 MainMenuDemo1", Do("wait 1.6"));
    }

    [Fact]
    public void Simple_pause_menu_toggles_pause_with_Escape_and_leaves_for_level_select()
    {
        (string, System.Action)[] build = { ("Game", () => Game.Make("Pause Menu", typeof(PauseMenu)).GetComponent<PauseMenu>().mainMenuSceneName = "MainMenu"),
            ("LevelSelect", () => { }), ("MainMenu", () => { }) };
        Engine.Start(build);
        Do("wait 0.02");
        Assert.False(Screen.showCursor);
        // Escape freezes time, mutes audio and shows the cursor.
        Do("key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Screen.showCursor);
        Do("press Options Menu");
        Assert.True(Drawn("Option 6"));
        // Choosing Option 3 and tapping closes the list that reached "Option 6".
        Do("press Option 3", "tap");
        Assert.False(Drawn("Option 1"));
        // Leaving for level select loads by name and restores timeScale to 1.
        Assert.Contains("load 1 LevelSelect", Do("press Level Select"));
        Assert.Equal(1, Time.timeScale);
        // Rebuilding the scenes starts the Main Menu path from a fresh, unpaused game.
        Engine.Start(build);
        Assert.Contains("load 2 MainMenu", Do("key Escape", "press Main Menu"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Level_timer_winds_down_after_the_first_tap_then_shows_play_time_since_six_seconds()
    {
        Level(1);
        Do("wait 0.5");
        // The timer stays empty before the first tap. At the tap it starts winding from "99m 11s".
        Assert.Null(Text("Time"));
        Do("tap");
        Assert.Equal("99m 11s", Text("Time"));
        Do("wait 2.5");
        Assert.Equal("00m 00s", Text("Time"));
        Do("wait 7");
        // 0.5 + 2.5 + 7 = 10 s since load, minus the first 6 s, shows "00m 04s".
        Assert.Equal("00m 04s", Text("Time"));
    }

    [Fact]
    public void Score_counts_down_to_5000_then_loses_30_minus_the_scene_each_second()
    {
        Level(1);
        Do("tap", "wait 3.1");
        Assert.Equal("5000", Text("Score"));
        Do("wait 6.9");
        // The test name gives 30 − 2 = 28 points per second in scene 2. 4830 to 4833 fits about
        // six seconds of that loss, with room for frame timing.
        Assert.InRange(int.Parse(Text("Score")), 4830, 4833);
    }

    [Fact]
    public void Best_time_winds_from_9999_to_the_stored_record_after_the_first_tap()
    {
        Level(1);
        // The record is stored after the load but before the tap, and it is still shown. 125 s
        // winds down from "95m 09s" to "02m 05s" within 5 s.
        PlayerPrefs.SetInt("Lowest Time 1", 125);
        Do("wait 0.1");
        Assert.Null(Text("Best"));
        Do("tap");
        Assert.Equal("95m 09s", Text("Best"));
        Do("wait 5");
        Assert.Equal("02m 05s", Text("Best"));
    }

    [Fact]
    public void Lives_wind_down_from_99_then_show_the_lives_left()
    {
        Level(1);
        Do("tap");
        // Lives start winding at "98" and show "03" after 4 s.
        Assert.Equal("98", Text("Lives"));
        Do("wait 4");
        Assert.Equal("03", Text("Lives"));
    }

    [Fact]
    public void Music_keeps_one_player_plays_the_stage_track_from_the_menu_and_the_menu_track_back()
    {
        Menu();
        // Scene 2 is loaded straight from the menu. IronStage starts at once at 0.75 volume, and
        // the saved level becomes 1.
        Application.LoadLevel(2);
        Assert.Contains("audio IronStage", Do("wait 0.04"));
        Assert.Equal(0.75f, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("SavedLevels"));
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), RenderSettings.ambientLight);
        Assert.Equal(1, Get<GUIText>("Music").material.color.a);
        Do("tap", "wait 3");
        // Three seconds after the tap, the Music label is half faded.
        Assert.Equal(0.5f, Get<GUIText>("Music").material.color.a, 1);
        Application.LoadLevel(1);
        Assert.Contains("audio Menu", Do("wait 0.02"));
        Assert.Equal(1, AudioListener.volume);
        // Back in the menu, the Menu track plays at full volume and only one Music-tagged object
        // exists.
        Assert.Single(GameObject.FindGameObjectsWithTag("Music"));
    }

    [Fact]
    public void Each_tier_of_scenes_gets_its_ball_block_and_goal_colours()
    {
        // Level 10 is scene 11. Its ball and blocks take the copper colours, while its goal takes
        // the silver block colour.
        Level(10);
        var materials = Get<MaterialSelector>("Materials");
        Assert.Equal(materials.CopperBall.color, materials.CurrentBall.color);
        Assert.Equal(materials.CopperBlock.color, materials.CurrentBlock.color);
        Assert.Equal(materials.SilverBlock.color, materials.GoalBlock.color);
        Assert.NotEqual(materials.CopperBlock.color, materials.SilverBlock.color);
    }

    [Fact]
    public void Block_lights_play_their_on_clip_on_enter_and_off_clip_on_exit()
    {
        Level(1);
        // Each block type plays its own on and off clips. The triangle's trigger is "Triangle
        // Light", but the clip plays on "Triangle Block".
        Assert.Contains("play Block BlockLightOn", Do("enter Block"));
        Assert.Contains("play Block BlockLightOff", Do("exit Block"));
        Assert.Contains("play Sliding Block SlidingBlockLightOn", Do("enter Sliding Block"));
        Assert.Contains("play Sliding Block SlidingBlockLightOff", Do("exit Sliding Block"));
        Assert.Contains("play Switch Block 2 SwitchBlockLightOn 2", Do("enter Switch Block 2"));
        Assert.Contains("play Switch Block 2 SwitchBlockLightOff 2", Do("exit Switch Block 2"));
        Assert.Contains("play Triangle Block BlockLightOn", Do("enter Triangle Light"));
        Assert.Contains("play Triangle Block BlockLightOff", Do("exit Triangle Light"));
    }

    [Fact]
    public void Switch_block_lights_for_one_second_and_ignores_touches_meanwhile()
    {
        Level(1);
        Assert.Contains("play Switch Block SwitchBlockLightOn", Do("enter Switch Block"));
        // A second touch within the lit second plays no switch clip. The off clip plays exactly at
        // 1.0 s.
        Assert.DoesNotContain("SwitchBlockLight", Do("enter Switch Block", "wait 0.9"));
        Assert.Contains("play Switch Block SwitchBlockLightOff", Do("wait 0.1"));
    }

    [Fact]
    public void Instable_blocks_resume_their_clip_where_the_last_touch_left_it()
    {
        Level(1);
        Do("tap");
        foreach (var block in new[] { "Instable Block", "Timed Instable Block" })
        {
            var clip = Get<Animation>(block)["InstableBlock"];
            // One second of contact leaves the clip paused at time 1. The next touch replays it
            // from 1, not from 0.
            Do("enter " + block, "wait 1", "exit " + block);
            Assert.Equal(1, clip.time, 1);
            Assert.False(clip.enabled);
            Assert.Contains("play " + block + " InstableBlock", Do("enter " + block));
            Assert.Equal(1, clip.time, 1);
        }
    }

    [Fact]
    public void Credits_rise_then_fade_the_screen_and_music_and_return_to_the_main_menu()
    {
        Menu();
        // Scene 52 holds the credits, loaded directly.
        Application.LoadLevel(52);
        Do("wait 5");
        Assert.StartsWith("Congratulations!", Get<GUIText>("Credits").text);
        Do("wait 70");
        // After 75 s, music and screen are both half faded. The menu loads by 85.2 s.
        Assert.Equal(0.5f, AudioListener.volume, 1);
        Assert.Equal(0.5f, GUI.drawn.Single(d => d.kind == "Texture").alpha, 1);
        Assert.Contains("load 1 MainMenuDemo1", Do("wait 10.2"));
        Application.LoadLevel(52);
        Do("wait 0.04");
        // On a second visit, the Menu button skips the wait and loads the menu at once.
        Assert.Contains("load 1 MainMenuDemo1", Do("press Menu"));
    }

    [Fact]
    public void Demo_endings_fade_into_scene_1_and_their_Menu_button_loads_the_main_menu()
    {
        // Hand-built scenes: the Enddemo credits start at y 2.5 in scene 0, and scene 1 holds
        // EndgameDemo.
        Engine.Start(("Demo End", () => Game.Make("Credits", typeof(GUIText), typeof(Enddemo)).transform.position = new Vector3(0, 2.5f, 0)),
            ("MainMenuDemo1", () => Game.Make("Demo Menu", typeof(GUIText), typeof(EndgameDemo))));
        Do("wait 0.1");
        Assert.Equal(0.5f, AudioListener.volume, 1);
        // The ending fades into scene 1 by 15.2 s. That scene's Menu button then reloads it.
        Assert.Contains("load 1 MainMenuDemo1", Do("wait 15.1"));
        Do("wait 0.04");
        Assert.StartsWith("Congratulations!", Get<GUIText>("Demo Menu").text);
        Assert.Contains("load 1 MainMenuDemo1", Do("press Menu"));
    }

    [Fact]
    public void Level_select_scene_restores_time_and_volume_and_Menu_loads_the_main_menu()
    {
        Engine.Start(("LevelSelect", () => Game.Make("Menu", typeof(LevelselectMenu))), ("MainMenu", () => { }));
        // Time and volume are zeroed before the scene's first frame, and one frame later both are
        // back to 1.
        Time.timeScale = 0;
        AudioListener.volume = 0;
        Do("wait 0.02");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.False(Screen.showCursor);
        Assert.Contains("load 1 MainMenu", Do("press Menu"));
    }

    [Fact]
    public void Texts_and_the_tip_take_their_colour_from_the_goal_block()
    {
        Level(1);
        // The goal's colour is changed after the load, and the texts and tip pick it up within 0.1
        // s.
        Get<Renderer>("GoalBlock").material.color = new Color(1, 0.5f, 0, 0.5f);
        Do("wait 0.1");
        Assert.Equal(new Color(1, 0.5f, 0, 0.5f), Get<GUIText>("Hint").material.color);
        // "Opaque Hint" copies the colour but forces alpha to 1. The counter and tip get their own
        // fixed results.
        Assert.Equal(new Color(1, 0.5f, 0, 1), Get<GUIText>("Opaque Hint").material.color);
        Assert.Equal(new Color(0.875f, 0.75f, 1, 0.875f), Get<GUIText>("Text_Counter").material.color);
        Assert.Equal(new Color(0.625f, 0.5f, 0.75f, 0.25f), Get<GUITexture>("Tip").color);
    }

    [Fact]
    public void Followers_keep_to_their_targets_and_overlays_take_their_parents()
    {
        Level(1);
        Do("move Ball 1 2 3", "move Ring 4 5 6");
        // The camera follower copies the ball's x and z and sits 2 above it (y 2 gives 4). The
        // ring follower copies its target exactly.
        Assert.Equal(new Vector3(1, 4, 3), Get<Transform>("Camera Follow").position);
        Assert.Equal(new Vector3(4, 5, 6), Get<Transform>("Ring Follower").position);
        Assert.Same(Get<Transform>("Main Camera"), Get<Transform>("Overlay").parent);
        Assert.Null(Get<Transform>("Detached").parent);
    }

    [Fact]
    public void Persistent_objects_survive_loads_once_each()
    {
        // After one frame the persistent Aura and Music objects exist.
        Level(1);
        Do("wait 0.02");
        Assert.NotNull(GameObject.Find("Aura"));
        Assert.NotNull(GameObject.Find("Music"));
        Application.LoadLevel(1);
        Do("wait 0.04");
        // Reloading scene 1 keeps one Aura and one Music object each, not duplicates. Materials
        // also survives.
        Assert.Single(GameObject.FindGameObjectsWithTag("Aura"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Music"));
        Assert.NotNull(GameObject.Find("Materials"));
    }

    [Fact]
    public void Menu_and_levels_keep_the_screen_awake()
    {
        Menu();
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Level(1);
        // Setting the timeout to 0 by hand is undone at the next frame, so the value is reapplied,
        // not set just once.
        Screen.sleepTimeout = 0;
        Do("wait 0.02");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }
}

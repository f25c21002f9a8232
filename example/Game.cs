// The example host: it plays Unity's part for the game's scripts. It holds the build list, builds each
// scene from the real scripts with their inspector fields set, and plays the player's commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Game
{
    /// <summary>Blank named placeholders for art, fonts, skins and clips, shared as assets are.</summary>
    static readonly Dictionary<(Type, string), Object> assets = new Dictionary<(Type, string), Object>();

    /// <summary>The inspector's object references: a field's name and the object it points at.</summary>
    static readonly Dictionary<string, string> references = new Dictionary<string, string>
    {
        ["objBall"] = "Ball", ["objCube"] = "MainCube", ["Cube"] = "MainCube", ["Goal"] = "GoalBlock",
        ["objColorSource"] = "GoalBlock", ["TipLocation"] = "GoalBlock", ["objDeathEffect"] = "Death Effect",
        ["objEffect"] = "Goal Effect", ["objCameraFollow"] = "Camera Follow", ["Text_Level"] = "Text_Level",
        ["objRing"] = "Ring", ["Score"] = "Score",
    };

    /// <summary>Resets the engine with the build list and loads scene 0.</summary>
    public static void Start()
    {
        // Cleared so that a restart builds fresh placeholders and does not reuse ones the previous
        // run's scripts may have changed.
        assets.Clear();
        // Indices follow list order: Splash is 0 and MainMenuDemo1 is 1. Level n sits at index n +
        // 1, so Level 1 is 2 and Level 50 is 51. Endgame is 52, giving 53 scenes in all.
        var buildList = new List<(string, Action)> { ("Splash", SplashScene), ("MainMenuDemo1", MenuScene) };
        for (int level = 1; level <= 50; level++) buildList.Add(("Level " + level, LevelScene));
        buildList.Add(("Endgame", EndScene));
        // Loads scene 0 by calling SplashScene at once; as a first load it sends no
        // OnLevelWasLoaded.
        Engine.Start(buildList.ToArray());
    }

    static void SplashScene()
    {
        Make("Splash", typeof(GUITexture), typeof(SplashScreen));
        var music = Make("Music", typeof(GUIText), typeof(AudioSource), typeof(Music));
        music.tag = "Music";
        music.GetComponent<AudioSource>().clip = music.GetComponent<Music>().Menu;
        // Playing only records an "audio" event with the clip's name.
        music.GetComponent<AudioSource>().Play();
        var selector = Make("Materials", typeof(MaterialSelector), typeof(DontDestroy)).GetComponent<MaterialSelector>();
        float shade = 0;
        // Each Material field holds a placeholder set by Make and gets a distinct colour, with
        // shade raised by 1/15 before it is used: the first field gets (0.067, 0.933, 0.033, 1),
        // the second (0.133, 0.867, 0.067, 1).
        foreach (var field in typeof(MaterialSelector).GetFields().Where(field => field.FieldType == typeof(Material)))
            ((Material)field.GetValue(selector)).color = new Color(shade += 1 / 15f, 1 - shade, shade / 2, 1);
    }

    static void MenuScene()
    {
        Make("Main Camera", typeof(Camera));
        // LevelScreens is an array, not an Object subclass, so Make leaves it and it is set here
        // to 50 placeholders named "Level Screen 1" to "Level Screen 50".
        Make("Menu", typeof(MainMenuMenu)).GetComponent<MainMenuMenu>().LevelScreens =
            Enumerable.Range(1, 50).Select(n => (Texture2D)Asset(typeof(Texture2D), "Level Screen " + n)).ToArray();
        Make("Aura", typeof(ParticleEmitter), typeof(Renderer), typeof(PersistentAura)).tag = "Aura";
        Make("Particle System", typeof(ParticleSystem), typeof(Renderer));
        Make("Controller", typeof(Controller));
    }

    static void LevelScene()
    {
        var camera = Make("Main Camera", typeof(Camera));
        Make("Ball", typeof(Rigidbody));
        var cube = Make("MainCube", typeof(Rigidbody), typeof(Control), typeof(balldeath));
        // Kinematic, so AddTorque leaves the cube's angular velocity unchanged.
        cube.rigidbody.isKinematic = true;
        // Parent is only a recorded reference; the cube's position does not move with the camera.
        cube.transform.parent = camera.transform;
        Make("Death Effect", typeof(ParticleEmitter));
        Make("Goal Effect", typeof(ParticleEmitter));
        var goal = Make("GoalBlock", typeof(Animation), typeof(Renderer), typeof(GoalLightScript));
        // Asset returns the same object for the same type and name, so any script Material field
        // named GoalBlock gets this very material.
        goal.GetComponent<Renderer>().material = (Material)Asset(typeof(Material), "GoalBlock");
        // Two, as two Light Block objects are made below.
        goal.GetComponent<GoalLightScript>().TotalLights = 2;
        Make("Light Block 1", typeof(Animation), typeof(LightBlockLightScript));
        Make("Light Block 2", typeof(Animation), typeof(LightBlockLightScript));
        Make("Block", typeof(Animation), typeof(BlockLightScript));
        Make("Sliding Block", typeof(Animation), typeof(SlidingBlockLightScript));
        Make("Switch Block", typeof(Animation), typeof(SwitchBlockLightScript));
        Make("Switch Block 2", typeof(Animation), typeof(SwitchBlockLightScript1));
        Make("Instable Block", typeof(Animation), typeof(InstableBlockScript));
        Make("Timed Instable Block", typeof(Animation), typeof(TimedInstableBlockScript));
        // The left side is evaluated first, so Triangle Light is created before Triangle Block and
        // sits earlier in the object list, which sets the order in which the two receive their
        // messages each frame.
        Make("Triangle Light", typeof(triangleblocklightscript)).transform.parent = Make("Triangle Block", typeof(Animation)).transform;
        Make("Camera Follow", typeof(BallFollower));
        Make("Ring");
        Make("Ring Follower", typeof(RingFollower));
        Make("Text_Level", typeof(GUIText), typeof(GameLevel));
        Make("Text_Counter", typeof(GUIText), typeof(GuiTextColorTint), typeof(GameStartCounter));
        Make("Particle System", typeof(ParticleSystem), typeof(Renderer));
        Make("Time", typeof(TextMesh), typeof(WindDownTimer)).transform.position = new Vector3(0, 0, 5);
        Make("Pause", typeof(LevelsMenu)).transform.position = new Vector3(0, 0, 5);
        Make("Score", typeof(TextMesh), typeof(ScoreCalculator));
        Make("Best", typeof(TextMesh), typeof(ScoreDisplay));
        Make("Lives", typeof(TextMesh), typeof(LivesCounter)).GetComponent<LivesCounter>().Lives = 3;
        Make("GUI", typeof(Animation), typeof(GuiAnimation));
        Make("Tip", typeof(GUITexture), typeof(Tipsfollow), typeof(GuiTextureColorSync));
        Make("Hint", typeof(GUIText), typeof(GuiTextColorCopy));
        Make("Opaque Hint", typeof(GUIText), typeof(GuiTextOpaqueColorCopy));
        Make("Overlay", typeof(attachtomaincamera));
        Make("Detached", typeof(guicameradetach)).transform.parent = camera.transform;
        Make("Keep Awake", typeof(ScreenKeepAwake));
        // Runs after every object is made, because fields may point at objects made later, such as
        // Ring. Each public Transform field whose name is in references gets that object's
        // transform. Objects kept from earlier scenes are scanned too.
        foreach (var part in Engine.objects.SelectMany(g => g.GetComponents(typeof(MonoBehaviour))))
            foreach (var field in part.GetType().GetFields())
                if (field.FieldType == typeof(Transform) && references.TryGetValue(field.Name, out var target))
                    field.SetValue(part, GameObject.Find(target).transform);
    }

    static void EndScene()
    {
        Make("Credits", typeof(GUIText), typeof(Endgame));
        Make("Menu Button", typeof(EndgameMenuButton));
    }

    /// <summary>An object with these components, their art, fonts, skins and clips set as an
    /// inspector would, and every mainMenuSceneName pointing at the main menu.</summary>
    public static GameObject Make(string name, params Type[] parts)
    {
        // The constructor adds a Transform and puts the object in the engine's live list, so the
        // next frame already sends it messages.
        var made = new GameObject(name);
        // Components are added in the order given, which is also the order in which they receive
        // each message within a frame.
        foreach (var type in parts)
        {
            var part = made.AddComponent(type);
            // Only public fields of MonoBehaviours are filled; built-in components such as GUIText
            // keep their own initial values. Component and GameObject fields stay null for wiring,
            // and a field typed exactly Object is skipped, since IsSubclassOf excludes the type
            // itself.
            if (part is MonoBehaviour)
                foreach (var field in type.GetFields())
                    if (field.Name == "mainMenuSceneName")
                        field.SetValue(part, "MainMenuDemo1");
                    else if (field.FieldType.IsSubclassOf(typeof(Object)) && !field.FieldType.IsSubclassOf(typeof(Component)) && field.FieldType != typeof(GameObject))
                        field.SetValue(part, Asset(field.FieldType, field.Name));
        }
        return made;
    }

    static Object Asset(Type type, string name)
    {
        if (!assets.TryGetValue((type, name), out var asset))
        {
            // The first request for a type and name creates the object; later requests, even from
            // other scenes, get that same object until Start clears the cache.
            assets[(type, name)] = asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
        }
        return asset;
    }

    /// <summary>Plays one command line as the player would and returns the screen after it.</summary>
    public static string Play(string line)
    {
        // Every command runs one frame, except wait, which sets its own count.
        int frames = 1;
        Action input;
        try
        {
            // Parsing happens before any input is applied, so values it reads, such as a pressed
            // control's rect, come from the screen left by the previous command.
            input = Parse(line.Trim(), ref frames);
        }
        catch (Exception)
        {
            // Any failure while parsing, from a missing word to an unknown object or control, runs
            // no frame and leaves the previous events in place.
            return "bad command: " + line + "\n";
        }
        // Cleared here so the returned screen lists only what this command caused.
        Engine.events.Clear();
        input();
        // Input is applied before the first frame, which sees a click or key once and then clears
        // it; a quit stops the remaining frames.
        for (int frame = 0; frame < frames && !Engine.quit; frame++) Engine.Frame();
        return Show();
    }

    static Action Parse(string line, ref int frames)
    {
        // An empty line has no first word, so indexing it throws and becomes a bad command.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // rest keeps the spaces inside a multi-word object name or control text.
        string rest = line.Substring(words[0].Length).Trim();
        float Number(int index) => float.Parse(words[index], CultureInfo.InvariantCulture);
        GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object " + name);
        switch (words[0])
        {
            case "wait":
                // Seconds divided by the 0.02 s frame: "wait 1.5" runs 75 frames. The count
                // ignores timeScale, so at timeScale 0.5 the same command advances game time by
                // only 0.75 s.
                frames = (int)Math.Round(Number(1) / Engine.FrameTime);
                return () => { };
            case "tap":
                // With exactly two numbers the click lands there, in GUI coordinates from the top
                // left. Otherwise it goes to (-1, -1), which reads as a mouse press but misses
                // every control whose rect starts at zero or beyond.
                var point = words.Length == 3 ? new Vector3(Number(1), Number(2), 0) : new Vector3(-1, -1, 0);
                return () => Input.click = point;
            case "press":
                // Takes the last control drawn in the previous frame with exactly this text and
                // clicks its centre: a rect (100, 200, 80, 40) gives (140, 220). If no control
                // matches, this throws and becomes a bad command.
                var rect = GUI.drawn.Last(control => control.text == rest).rect;
                return () => Input.click = new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
            case "key":
                // The word must match a KeyCode member, case included.
                var key = Enum.Parse<KeyCode>(words[1]);
                return () => Input.keyDown = key;
            case "tilt":
                // Unlike a click or key, tilt and axis values are not cleared by a frame, so they
                // hold until changed.
                var tilt = new Vector3(Number(1), Number(2), Number(3));
                return () => Input.acceleration = tilt;
            case "axis":
                float value = Number(2);
                return () => Input.axes[words[1]] = value;
            case "enter":
            case "exit":
                var target = Named(rest);
                // Trigger messages reach the object's scripts at once, before the frame runs.
                return () => Engine.Trigger(target, words[0] == "enter");
            case "move":
                // The name is every word between the command and the last three, joined by single
                // spaces: "move Sliding Block 1 2 0" moves Sliding Block to (1, 2, 0).
                var moved = Named(string.Join(" ", words[1..^3]));
                var position = new Vector3(Number(words.Length - 3), Number(words.Length - 2), Number(words.Length - 1));
                return () => moved.transform.position = position;
        }
        throw new FormatException();
    }

    /// <summary>The screen: scene, clock and volume, the controls drawn last frame, the texts shown,
    /// then what happened during the command.</summary>
    static string Show()
    {
        // Invariant culture keeps decimal points as dots whatever the machine's locale.
        var screen = new StringBuilder(FormattableString.Invariant(
            $"scene {Application.loadedLevel} {Engine.scenes[Application.loadedLevel].name}  time {Time.timeSinceLevelLoad:0.00}  timeScale {Time.timeScale}  volume {AudioListener.volume:0.##}\n"));
        foreach (var control in GUI.drawn)
            screen.Append(FormattableString.Invariant(
                $"  {control.kind} \"{control.text}\" ({control.rect.x}, {control.rect.y}, {control.rect.width}, {control.rect.height}) alpha {control.alpha:0.##}\n"));
        // Only active objects are listed, in creation order. A TextMesh is listed with no enabled
        // check.
        foreach (var shown in Engine.objects.Where(g => g.active))
        {
            // The bool test is false for a missing or destroyed component.
            if (shown.guiText && shown.guiText.enabled)
                screen.Append(FormattableString.Invariant($"  GUIText {shown.name}: \"{shown.guiText.text}\" alpha {shown.guiText.material.color.a:0.##}\n"));
            var texture = shown.GetComponent<GUITexture>();
            if (texture && texture.enabled)
                screen.Append(FormattableString.Invariant($"  GUITexture {shown.name}: alpha {texture.color.a:0.##}\n"));
            if (shown.GetComponent<TextMesh>())
                screen.Append($"  TextMesh {shown.name}: \"{shown.GetComponent<TextMesh>().text}\"\n");
        }
        foreach (var happened in Engine.events) screen.Append("  > " + happened + "\n");
        return screen.ToString();
    }

    static void Main()
    {
        Start();
        string line;
        // Reads commands until input ends or a script quits.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.Write(Play(line));
    }
}

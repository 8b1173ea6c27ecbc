// The start: a console host that does the engine's part for the scripts of src/. It builds the menu
// (scene 1) and the level (scene 2) from the real classes, runs frames of 1/50 s of game time and
// feeds the player's commands, one a line: click NAME, key KEY, enter TAG, hit TAG, wait SECONDS,
// show NAME.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds references into the scene now loaded. Build resets the menu script, the taxi and the
/// button and lock maps each time Engine.Load builds a scene, so a command never reaches an object
/// of an earlier scene.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds of game time per frame before Time.timeScale. Engine.Step multiplies by the scale,
    /// so at timeScale 0 a frame passes no game time for Update or coroutine waits.
    /// </summary>
    const float FrameLength = 0.02f;

    /// <summary>
    /// Names of MainMenu methods that Click calls by reflection. BuildMenu also uses them as the
    /// button names on LevelSelection, and index i + 1 is the button under lock image i.
    /// </summary>
    public static readonly string[] levelButtons = { "LevelOne", "LevelTwo", "LevelThree", "LevelFour", "LevelFive", "LevelSix",
        "LevelSeven", "LevelEight", "LevelNine", "LevelTen", "LevelEleven", "LevelTwelve" };

    static MainMenu menu;
    static GameObject taxi;
    /// <summary>
    /// Maps each button name to its button object; Panel fills it. Click treats any name missing
    /// here as no button.
    /// </summary>
    static Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
    /// <summary>
    /// Maps a level button name to the lock image covering it. LevelOne has no entry, so it is
    /// never reported locked.
    /// </summary>
    static Dictionary<string, GameObject> locks = new Dictionary<string, GameObject>();

    public static void Main()
    {
        Start();
        string line;
        // Stops at the end of input, or once Application.Quit has set Engine.quit, which is
        // checked before each read.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        // These statics outlive a run, so Start puts back what a pause, mute or quit left behind
        // before loading.
        Time.timeScale = 1;
        AudioListener.pause = false;
        Engine.quit = false;
        // Must be set before Engine.Load, which builds the scene by calling it.
        SceneManager.sceneBuilder = Build;
        Engine.Load(1);
        // Runs the menu's first frame so that its Start methods have run before the first command.
        Engine.Step(FrameLength);
    }

    public static void Run(string line)
    {
        // Splits at the first space only, so the argument keeps any later spaces: "show Lock 2"
        // gives "show" and "Lock 2". A blank line returns below before any frame runs.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string argument = words.Length > 1 ? words[1].Trim() : "";
        float seconds;
        KeyCode key;
        // Every command that gets past the blank check ends in the one Frame below, so even an
        // unknown or refused command advances the game by 0.02 s. A key name or a number that
        // fails to parse falls to the unknown-command branch.
        if (words[0] == "click")
        {
            Click(argument);
        }
        else if (words[0] == "key" && Enum.TryParse(argument, out key))
        {
            // The key is only queued here. GetKeyDown sees it in the Frame at the end of this
            // command, and Engine.Step clears it after that frame.
            Input.Press(key);
        }
        else if (words[0] == "enter" || words[0] == "hit")
        {
            // enter delivers a trigger and hit delivers a collision, both to the taxi's scripts.
            Touch(argument, words[0] == "enter");
        }
        else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            // Runs round(seconds / 0.02) - 1 frames here, and the Frame after the branches makes
            // up the count: "wait 1" gives 49 frames here plus 1, so 50 frames. A value under one
            // frame still gets that single frame, and the extra frame run after a scene load is
            // not counted.
            for (int frame = 1; frame < Math.Round(seconds / FrameLength); frame++)
            {
                Frame();
            }
        }
        else if (words[0] == "show")
        {
            Show(argument);
        }
        else
        {
            Console.WriteLine("unknown command: " + line.Trim());
        }
        Frame();
    }

    // One frame, and the first frame of a scene that it loaded.
    static void Frame()
    {
        // Without the second step, a scene loaded at the end of this frame would not start its
        // scripts until the next command.
        if (Engine.Step(FrameLength))
        {
            Engine.Step(FrameLength);
        }
    }

    static void Click(string name)
    {
        GameObject button;
        GameObject lockImage;
        // In the level scene this map is empty, so every click is refused here.
        if (!buttons.TryGetValue(name, out button))
        {
            Console.WriteLine("no button " + name);
        }
        else if (!button.activeInHierarchy)
        {
            Console.WriteLine(name + " is not shown");
        }
        else if (locks.TryGetValue(name, out lockImage) && lockImage.activeInHierarchy)
        {
            Console.WriteLine(name + " is locked");
        }
        else
        {
            // Calls the MainMenu method named after the button on the current menu.
            // DoNotWrapExceptions lets an exception that the method throws come out as itself
            // rather than wrapped in a TargetInvocationException.
            typeof(MainMenu).GetMethod(name).Invoke(menu, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    static void Touch(string tag, bool trigger)
    {
        // Only the first shown object with the tag is used, in the order the objects were created.
        GameObject other = GameObject.FindGameObjectWithTag(tag);
        // taxi is null in the menu scene, so touches there are refused.
        if (taxi == null || other == null)
        {
            Console.WriteLine("no shown object tagged " + tag);
        }
        else if (trigger)
        {
            // Each script on the taxi that has an OnTriggerEnter method gets the object's
            // Collider, which Part added because the object is tagged.
            taxi.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
        }
        else
        {
            // Each script on the taxi that has an OnCollisionEnter method gets a new Collision
            // naming the object.
            taxi.SendMessage("OnCollisionEnter", new Collision(other));
        }
    }

    static void Show(string name)
    {
        // Unlike GameObject.Find, this searches every object of the scene, hidden ones too, and
        // prints only the first match for the name. The position and rotation shown are world
        // values.
        foreach (GameObject obj in Engine.objects)
        {
            if (obj.name == name)
            {
                Transform parent = obj.transform.parent;
                Animation animation = obj.GetComponent<Animation>();
                Console.WriteLine(name + ": " + (obj.activeInHierarchy ? "shown" : "hidden")
                    + ", position " + obj.transform.position + ", rotation " + obj.transform.rotation
                    + ", parent " + (parent == null ? "none" : parent.gameObject.name)
                    + ", animation " + (animation == null || animation.playing == null ? "none" : animation.playing));
                return;
            }
        }
        Console.WriteLine("no object named " + name);
    }

    /// <summary>
    /// Engine.Load calls this through SceneManager.sceneBuilder with Engine.building set, so hiding
    /// objects here prints nothing. Any scene other than 1 or 2 is left empty.
    /// </summary>
    static void Build(int scene)
    {
        buttons.Clear();
        locks.Clear();
        menu = null;
        taxi = null;
        if (scene == 1)
        {
            BuildMenu();
        }
        else if (scene == 2)
        {
            BuildLevel();
        }
    }

    static void BuildMenu()
    {
        GameObject menuObject = new GameObject("Menu");
        menu = menuObject.AddComponent<MainMenu>();
        // The AudioSource shares the menu's object and carries a clip named click, so playing it
        // prints "sound: click" unless audio is paused.
        menuObject.AddComponent<AudioSource>().clip = new AudioClip("click");
        menu.MainPanel = Panel("MainPanel", true, "Play", "More", "SoundOn", "SoundOff");
        menu.SOundOn = buttons["SoundOn"];
        menu.SOundOff = buttons["SoundOff"];
        // Only SoundOn starts shown.
        menu.SOundOff.SetActive(false);
        // One slot more than the levels: Back comes first, then LevelOne to LevelTwelve, giving 13
        // buttons on a hidden panel.
        string[] selection = new string[levelButtons.Length + 1];
        selection[0] = "Back";
        levelButtons.CopyTo(selection, 1);
        menu.LevelSelection = Panel("LevelSelection", false, selection);
        // Lock image i lies over the button of level i + 2, where there is one.
        menu.lockImages = new GameObject[12];
        // Makes twelve locks, Lock2 to Lock13, as children of LevelSelection, so they show and
        // hide with it. i = 0 maps Lock2 to LevelTwo and i = 10 maps Lock12 to LevelTwelve. At i =
        // 11 the test fails, so Lock13 covers no button.
        for (int i = 0; i < menu.lockImages.Length; i++)
        {
            menu.lockImages[i] = Part("Lock" + (i + 2), "", menu.LevelSelection, new Vector3());
            if (i + 1 < levelButtons.Length)
            {
                locks[levelButtons[i + 1]] = menu.lockImages[i];
            }
        }
        menu.Quitpanel = Panel("Quitpanel", false, "Yes", "No");
        menu.Loading = new GameObject("Loading");
        menu.Loading.SetActive(false);
    }

    /// <summary>
    /// Each button is a child of its panel, so in Click's check a button is shown only while its
    /// panel is. A repeated name replaces the earlier entry in buttons.
    /// </summary>
    static GameObject Panel(string name, bool shown, params string[] names)
    {
        GameObject panel = new GameObject(name);
        foreach (string button in names)
        {
            buttons[button] = Part(button, "", panel, new Vector3());
        }
        panel.SetActive(shown);
        return panel;
    }

    static void BuildLevel()
    {
        // Every taxi script sits on this one object, so each message that Touch sends reaches all
        // of them.
        taxi = Part("Taxi", "Player", null, new Vector3());
        taxi.AddComponent<Rigidbody>();
        Femalecollision female = taxi.AddComponent<Femalecollision>();
        MaleCollision male = taxi.AddComponent<MaleCollision>();
        EnableDisable markers = taxi.AddComponent<EnableDisable>();
        GlowCubeCar3 cubes = taxi.AddComponent<GlowCubeCar3>();
        fail crashes = taxi.AddComponent<fail>();
        levelcomplete ends = taxi.AddComponent<levelcomplete>();
        Part("Door1", "", taxi, new Vector3(-1.5f, 0, 0));
        Part("Door2", "", taxi, new Vector3(1.5f, 0, 0));
        for (int i = 0; i < 4; i++)
        {
            // Wheel i sits left for even i and right for odd i, and at the front for i < 2: Wheel1
            // is at (-1, -0.5, 1.5) and Wheel4 at (1, -0.5, -1.5). As children, the doors and
            // wheels keep these offsets as the taxi moves or turns.
            Part("Wheel" + (i + 1), "", taxi, new Vector3(i % 2 == 0 ? -1 : 1, -0.5f, i < 2 ? 1.5f : -1.5f)).AddComponent<WheelRotate>().speed = 10;
        }

        GameObject point = Part("SpawnPoint", "", null, new Vector3(20, 0, 50));
        // A yaw of 90 turns the point's forward axis to world +x, which Pickup uses to place the
        // pickups.
        point.transform.rotation = Quaternion.Euler(0, 90, 0);
        TaxiSpawn spawn = point.AddComponent<TaxiSpawn>();
        spawn.taxi = taxi;
        spawn.point = point;

        GameObject complete = Part("LevelComplete", "", null, new Vector3());
        complete.SetActive(false);
        GameObject failed = Part("LevelFail", "", null, new Vector3());
        failed.SetActive(false);
        GameObject timerObject = Part("Timer", "", null, new Vector3());
        Timer timer = timerObject.AddComponent<Timer>();
        // The text is on the Timer object, so each new text prints as a "Timer: ..." line.
        timer.timeText = timerObject.AddComponent<Text>();
        timer.LFail = failed;
        timer.startTime = 90;

        // Pickups stand a few units from the taxi's doors once it is on the spawn point.
        female.comp = complete;
        female.f1 = Pickup("f1", "pickf1", PassengerScript.gender.Female, point, -6, 0);
        female.f2 = Pickup("f2", "pickf2", PassengerScript.gender.Female, point, 6, 0);
        female.f3 = Pickup("f3", "pickf3", PassengerScript.gender.Female, point, -5, 3);
        // Each drop-off fills one slot of the script's dropstop array with a hidden marker, so
        // that array needs room for indices 0 to 2.
        female.FD1 = DropOff("FD1", "dropf1", PassengerScript.gender.Female, female.dropstop, 0, new Vector3(100, 0, 0));
        female.FD2 = DropOff("FD2", "dropf2", PassengerScript.gender.Female, female.dropstop, 1, new Vector3(100, 0, 20));
        female.FD3 = DropOff("FD3", "dropf3", PassengerScript.gender.Female, female.dropstop, 2, new Vector3(100, 0, 40));
        male.comp = complete;
        male.M1 = Pickup("M1", "pickm1", PassengerScript.gender.Male, point, 6, 2);
        male.M2 = Pickup("M2", "pickm2", PassengerScript.gender.Male, point, -6, -2);
        male.M3 = Pickup("M3", "pickm3", PassengerScript.gender.Male, point, 5, -3);
        male.MD1 = DropOff("MD1", "dropm1", PassengerScript.gender.Male, male.dropstop, 0, new Vector3(-100, 0, 0));
        male.MD2 = DropOff("MD2", "dropm2", PassengerScript.gender.Male, male.dropstop, 1, new Vector3(-100, 0, 20));
        male.MD3 = DropOff("MD3", "dropm3", PassengerScript.gender.Male, male.dropstop, 2, new Vector3(-100, 0, 40));

        // Makes one shown object for each of the four generic tags, all at (40, 0, 50), so enter
        // and hit commands with these tags find a target.
        foreach (string tag in new string[] { "pickf", "dropf", "pickm", "dropm" })
        {
            Part(tag, tag, null, new Vector3(40, 0, 50));
        }
        markers.Drop = Part("Drop", "", null, new Vector3(100, 1, 0));
        markers.Parking = Part("Parking", "", null, new Vector3(20, 1, 50));

        // The last guide cube carries no GloCube tag.
        cubes.GloCube = new GameObject[5];
        // GloCube1 to GloCube5 run from x = 20 to x = 60 along z = 60. At i = 4 the tag is empty,
        // so GloCube5 gets neither a tag nor a collider.
        for (int i = 0; i < cubes.GloCube.Length; i++)
        {
            cubes.GloCube[i] = Part("GloCube" + (i + 1), i + 1 < cubes.GloCube.Length ? "GloCube" : "", null, new Vector3(20 + 10 * i, 0, 60));
        }

        // These are tagged obstacles for hit or enter: carcolide, femalecolide, malecolide,
        // Finish, Crash and Human.
        Part("Car", "carcolide", null, new Vector3(30, 0, 80));
        Part("Woman", "femalecolide", null, new Vector3(32, 0, 80));
        Part("Man", "malecolide", null, new Vector3(34, 0, 80));
        Part("FinishLine", "Finish", null, new Vector3(60, 0, 60));
        Part("Wall", "Crash", null, new Vector3(0, 0, 80));
        Part("Pedestrian", "Human", null, new Vector3(36, 0, 80));
        crashes.faillev = failed;
        ends.levelcomp = complete;
        ends.levelfail = failed;
        ends.Crash = Part("Crash", "", null, new Vector3());
        ends.Crash.SetActive(false);
        ends.HumanDead = Part("HumanDead", "", null, new Vector3());
        ends.HumanDead.SetActive(false);

        // Audio clips are named after their fields.
        foreach (MonoBehaviour script in new MonoBehaviour[] { female, male, crashes })
        {
            // GetFields() with no flags returns only public fields, so a private AudioClip field
            // keeps its value. Each public one gets a clip whose printed name is the field's name.
            foreach (FieldInfo field in script.GetType().GetFields())
            {
                if (field.FieldType == typeof(AudioClip))
                {
                    field.SetValue(script, new AudioClip(field.Name));
                }
            }
        }
    }

    static PassengerScript Pickup(string name, string tag, PassengerScript.gender gender, GameObject point, float x, float z)
    {
        // Turns the offset by the point's rotation. With a yaw of 90, (x, 0, z) becomes (z, 0,
        // -x), so f1's offset (-6, 0) lands at (20, 0, 56) and M1's (6, 2) lands at (22, 0, 44).
        Vector3 position = point.transform.position + point.transform.rotation * new Vector3(x, 0, z);
        // A tagged marker named after its tag stands at the passenger's spot, for the taxi to
        // enter.
        Part(tag, tag, null, position);
        return Passenger(name, gender, position, false);
    }

    static PassengerScript DropOff(string name, string tag, PassengerScript.gender gender, GameObject[] dropstop, int index, Vector3 position)
    {
        // The array passed must already have a slot at index. The marker starts hidden.
        dropstop[index] = Part(tag, tag, null, position);
        dropstop[index].SetActive(false);
        return Passenger(name, gender, position, true);
    }

    static PassengerScript Passenger(string name, PassengerScript.gender gender, Vector3 position, bool inBus)
    {
        // The body is untagged, so it has no collider. Its Animation lets Show report what the
        // passenger plays.
        GameObject body = Part(name, "", null, position);
        body.AddComponent<Animation>();
        PassengerScript passenger = body.AddComponent<PassengerScript>();
        passenger.Gender = gender;
        passenger.speedMoving = 2;
        passenger.busDoor = new Transform[2];
        // Drop-off passengers start inside the taxi and pickups start outside it.
        passenger.inBus = inBus;
        passenger.disappearAfter = 2;
        return passenger;
    }

    // An object of the scene; a tagged one has a collider, so the taxi can enter or hit it.
    static GameObject Part(string name, string tag, GameObject parent, Vector3 position)
    {
        GameObject part = new GameObject(name);
        // An empty tag leaves the default "Untagged" and adds no collider, so Touch can't find
        // such an object.
        if (tag != "")
        {
            part.tag = tag;
            part.AddComponent<Collider>();
        }
        if (parent != null)
        {
            // The parent is set while the new object is still at the origin, and the position is
            // set after it. So the position given is always a world position, which the Transform
            // turns into an offset from the parent.
            part.transform.parent = parent.transform;
        }
        part.transform.position = position;
        return part;
    }
}

/*
 * List fills Engine.scenes with a name and a builder for each index, and Engine calls the builder
 * when it loads that scene. Each builder makes every object afresh and wires the scripts' public
 * fields to them. The small factories return the object they were given or made, so calls nest:
 * the innermost call makes the object, and the outer ones give it a collider or hide it. All five
 * levels share the one builder Level, which reads the loaded scene's name where a level must
 * differ.
 */
using UnityEngine;

/// <summary>
/// The build settings: 0 the main menu, 1 the level selection, 2 to 6 the five levels. Each scene's
/// objects are made here as the editor would have saved them, with blank placeholders for art and sound.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Shared by List and Selection, so a name added here gets both a scene index and a selection
    /// panel.
    /// </summary>
    public static readonly string[] levels = { "level1", "level2", "level3", "level4", "level5" };

    public static void List()
    {
        // Clearing first keeps the indexes starting at 0 even if List runs twice.
        Engine.scenes.Clear();
        Engine.scenes.Add(("mainmenu", Menu));
        Engine.scenes.Add(("levelselection", Selection));
        foreach (var name in levels) Engine.scenes.Add((name, Level));
    }

    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var o = new GameObject(name);
        // A parent makes x, y and z an offset from that parent, since Transform.position adds the
        // parent's position to localPosition.
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static GameObject Box(GameObject o, float width, float height, float depth = 1)
    {
        // The box is centred on the object and scaled by its localScale. Physics.Raycast uses it
        // for clicks, and the trigger pass uses it to test whether a body has entered.
        o.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
        return o;
    }

    /// <summary>
    /// Only this object's flag is cleared; its children keep their own flags but count as inactive
    /// through activeInHierarchy.
    /// </summary>
    static GameObject Hidden(GameObject o) { o.SetActive(false); return o; }

    static GameObject Cam(string name, float x, float y, float z, float size)
    {
        var o = Obj(name, x, y, z);
        // The orthographic size is half the visible height in world units: with 5 and a screen H
        // pixels high, one unit spans H/10 pixels.
        o.AddComponent<Camera>().orthographicSize = size;
        return o;
    }

    static GameObject MainCam(float size)
    {
        var o = Cam("Main Camera", 0, 0, -10, size);
        // Camera.main looks for this tag, so each scene gets its one main camera from MainCam.
        o.tag = "MainCamera";
        o.AddComponent<AudioSource>();
        return o;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static GameObject Walker(string name, float x, float z, float facing)
    {
        var o = Obj(name, x, 0, z);
        o.AddComponent<Animator>();
        // A facing of -1 or 1 points the figure down -x or +x; the forward setter normalizes it.
        o.transform.forward = new Vector3(facing, 0, 0);
        return o;
    }

    static void Menu()
    {
        var menu = MainCam(5).AddComponent<mainmenu>();
        // The buttons are 3 by 1 at y 2, 0.5, -1 and -2.5, so they sit 1.5 units apart within the
        // ±5 units that a size-5 camera shows.
        menu.play = Box(Obj("play", 0, 2), 3, 1);
        menu.moreapps = Box(Obj("moreapps", 0, 0.5f), 3, 1);
        menu.FeedbackButton = Box(Obj("feedback", 0, -1), 3, 1);
        menu.exit = Box(Obj("exit", 0, -2.5f), 3, 1);
        menu.dialogexit = Obj("exitdialog");
        // yes and no are made inside the dialog before it is hidden, so they go inactive with it
        // through their parent.
        Box(Obj("yes", -2, 0, 0, menu.dialogexit), 2, 1);
        Box(Obj("no", 2, 0, 0, menu.dialogexit), 2, 1);
        Hidden(menu.dialogexit);
        menu.btnsound = Clip("click");
    }

    static void Selection()
    {
        var cam = MainCam(5);
        var selection = cam.AddComponent<LevelSelection>();
        selection.levels = levels.Select(name =>
        {
            var level = Box(Obj(name), 4, 3);
            // Each panel starts with its collider off and a lock sprite, and only level1's panel
            // is active at load.
            level.GetComponent<BoxCollider>().enabled = false;
            level.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "lock" };
            level.SetActive(name == levels[0]);
            return level;
        }).ToArray();
        // LevelSelector gets the same array, not a copy, so both scripts hold the same five
        // panels.
        cam.AddComponent<LevelSelector>().levls = selection.levels;
        selection.left = Box(Obj("left", -5, 0), 1, 1);
        selection.right = Box(Obj("right", 5, 0), 1, 1);
        selection.backBtn = Box(Obj("back", -6.5f, -4), 1, 1);
        selection.loading = Hidden(Obj("loading"));
        selection.bsound = Clip("click");
    }

    /// <summary>
    /// One level: the HUD far above the track, seen by its own camera; the vehicle, which turns onto a
    /// straight track along +z through the triggers showtext, start, end and end2, with the arrival
    /// platform between end and end2. Objects are made in the order their scripts must update: the lever before the vehicle.
    /// </summary>
    static void Level()
    {
        // The HUD sits at y 10000, far from the main camera near the track. Depth 1 puts this
        // camera first for clicks in Engine.Frame and in Player.Where.
        var hud = Cam("hud camera", 0, 10000, -10, 5);
        var hudCamera = hud.GetComponent<Camera>();
        hudCamera.depth = 1;
        // A size of 100 shows 200 world units vertically, so the main camera sees far more of the
        // track than the HUD camera's 10.
        var cam = MainCam(100);
        // Both the position and follow.offset are (0, 0, -50), so the camera starts where
        // CameraFollow would hold it over a target at the origin.
        cam.transform.position = new Vector3(0, 0, -50);
        var dialogs = cam.AddComponent<GameDialogs>();
        var clock = cam.AddComponent<TimeController>();
        var follow = cam.AddComponent<CameraFollow>();
        follow.offset = new Vector3(0, 0, -50);
        // These are children of the camera, so they move with it and stay at the same screen
        // spots.
        Box(Obj("slow", -120, -85, 5, cam), 30, 20);
        Box(Obj("fast", 120, -85, 5, cam), 30, 20);
        Box(Obj("top", 0, 80, 5, cam), 30, 20);

        var ui = Obj("HUD", 0, 10000);
        GameObject Dialog(string name, params string[] buttons)
        {
            var dialog = Obj(name, 0, 0, 0, ui);
            // Buttons are 3 units apart starting at x -3: three buttons sit at -3, 0 and 3, and
            // two sit at -3 and 0.
            for (int i = 0; i < buttons.Length; i++) Box(Obj(buttons[i], (i - 1) * 3, -2, 0, dialog), 2, 1);
            // Each dialog is hidden under the active HUD root, so showing one needs only
            // SetActive(true) on the dialog itself.
            return Hidden(dialog);
        }
        dialogs.hdCamera = hudCamera;
        dialogs.success = Dialog("success", "restart", "main", "next");
        dialogs.failed = Dialog("failed", "restart", "main");
        dialogs.timesup = Dialog("timesup", "restart", "main");
        dialogs.gameover = Dialog("gameover", "restart", "main");
        dialogs.paused = Dialog("paused", "restart", "main", "resume");
        var controls = dialogs.controls = Obj("controls", 0, 0, 0, ui);
        // The chain ui, controls, leverbase puts the lever at world (-6.5, 9998, 0), in view of
        // the HUD camera at y 10000.
        var lever = Box(Obj("lever", 0, 0, 0, Obj("leverbase", -6.5f, -2, 0, controls)), 1, 0.5f);
        lever.tag = "Scroller";
        var drag = lever.AddComponent<ScrollerDragScript>();
        // The drag script gets the object of the HUD camera, the camera that shows the lever.
        drag.cameraObject = hud;
        drag.breakSound = Clip("brake");
        drag.trainRuningSound = Clip("running");
        var horn = Box(Obj("horn", 6, -3, 0, controls), 1.5f, 1);
        horn.AddComponent<AudioSource>();
        horn.AddComponent<HornButton>().HornSound = Clip("horn");
        var cameraButton = Box(Obj("camera", 6, -1, 0, controls), 1.5f, 1);
        var fly = Obj("fly", 6, 1, 0, controls);
        var meter = Obj("speedmeter", 0, 4, 0, controls);
        // pause sits under excavatorcontrollers rather than controls, so hiding the controls group
        // leaves it on screen.
        var pause = Box(Obj("pause", 7, 4, 0, Obj("excavatorcontrollers", 0, 0, 0, ui)), 1, 1);
        pause.AddComponent<MultiResGameObject>();
        var time = Obj("time", -6, 4, 0, ui);
        time.AddComponent<MultiResGameObject>();
        // braketext starts hidden; AddComponent does not depend on activity, so its TextMesh and
        // textColor are still attached.
        var brakeText = Hidden(Obj("braketext", 0, 2, 0, ui));
        brakeText.AddComponent<TextMesh>().text = "BRAKE";
        brakeText.AddComponent<textColor>().text = brakeText.GetComponent<TextMesh>();
        var display = Obj("leveldisplay", 0, 0, 0, ui);
        display.AddComponent<SpriteRenderer>();
        // Engine sets loadedLevelName before it calls this builder, so in scene level3 the sprite
        // is named level3.
        display.AddComponent<LevelDisplay>().spr = new Sprite { name = Application.loadedLevelName };
        var number = Obj("levelnumber", 0, 3, 0, ui);
        var levelNumber = number.AddComponent<LevelNumber>();
        levelNumber.levelNumber = number;
        levelNumber.levelText = number.AddComponent<TextMesh>();
        clock.cam = hudCamera;
        clock.buttonPaused = pause;
        clock.timeTM = time.AddComponent<TextMesh>();

        var bystander = Obj("bystander", -30, 0, 0);
        bystander.AddComponent<Animator>();
        bystander.AddComponent<NewBehaviourScript>().gb = bystander;
        var path = Obj("path");
        path.AddComponent<PathShow>().Cgizmoz = Color.yellow;
        // The waypoints run along +z to 12000, then bend to x 3000 at z 15000; CharterScript
        // receives their parent, path.
        Obj("waypoint1", 0, 0, 100, path);
        Obj("waypoint2", 0, 0, 12000, path);
        Obj("waypoint3", 3000, 0, 15000, path);
        // Each trigger is 100 by 100 and 200 long in z, centred on its z, so start spans z 1400 to
        // 1600.
        foreach (var (name, z) in new[] { ("showtext", 500), ("start", 1500), ("end", 4000), ("end2", 9000) })
            Box(Obj(name, 0, 0, z), 100, 100, 200).GetComponent<BoxCollider>().isTrigger = true;
        // The travellers made below stand at z 5000 as well, beside this point.
        var arrival = Obj("arrival", 0, 0, 5000);

        // The vehicle starts at x -100 and has the only Rigidbody in the scene, so it alone gets
        // OnTriggerEnter from Engine's trigger pass.
        var vehicle = Box(Obj("vehicle", -100), 10, 10, 30);
        vehicle.AddComponent<Rigidbody>();
        var charter = vehicle.AddComponent<CharterScript>();
        charter.playerCar = vehicle;
        charter.pathsGiven = path;
        charter.trainControls = controls;
        drag.planeObject = vehicle;
        follow.vehicle = vehicle.transform;
        follow.arrival = arrival.transform;
        clock.vihecle = vehicle;
        var gamePlay = vehicle.AddComponent<GamePlay>();
        gamePlay.plane1 = Obj("plane1", 0, 0, 0, vehicle);
        var body = gamePlay.plane2 = Obj("plane2", 0, 0, 0, vehicle);
        // The body has eleven materials, named material0 to material10.
        body.AddComponent<Renderer>().materials = Enumerable.Range(0, 11).Select(i => new Material { name = "material" + i }).ToArray();
        var shift = body.AddComponent<shift>();
        shift.TargetObject = body;
        shift.ShiftTexture = new Texture { name = "shift" };
        // The light is a separate object at y 1000, not a child of the vehicle, so it does not
        // move with it.
        gamePlay.directionalLight = Obj("light", 0, 1000, 0).AddComponent<Light>();

        var plane = vehicle.AddComponent<PlaneControl>();
        plane.hCamera = hudCamera;
        plane.mainCamera = cam.GetComponent<Camera>();
        // These three cameras sit at y 5 and z 5, 10 and 15. Being hidden, they stay out of
        // allCameras until they are shown.
        var inner = Enumerable.Range(1, 3).Select(i => Hidden(Cam("innercamera" + i, 0, 5, i * 5, 5)).GetComponent<Camera>()).ToArray();
        // Parenting keeps localPosition in this engine, so each inner camera rides at its offset
        // from the vehicle.
        foreach (var c in inner) c.transform.parent = vehicle.transform;
        plane.innerCamera = inner[0];
        plane.innerCamera2 = inner[1];
        plane.innerCamera3 = inner[2];
        // Passengers stand at x 20, 25 and 30 facing -x; travellers stand at x 15, 20 and 25 at z
        // 5000 facing +x.
        plane.persons = Enumerable.Range(1, 3).Select(i => Walker("passenger" + i, 15 + 5 * i, 0, -1)).ToArray();
        plane.destination = Enumerable.Range(1, 3).Select(i => Walker("traveller" + i, 10 + 5 * i, 5000, 1)).ToArray();
        // The doors are children of the vehicle at x ±5, so they move with it, and each gets an
        // Animation to play.
        plane.doors = new[] { Obj("door1", -5, 0, 0, vehicle), Obj("door2", 5, 0, 0, vehicle) };
        foreach (var door in plane.doors) door.AddComponent<Animation>();
        plane.btnFly = fly;
        plane.btnPause = pause;
        plane.horn = horn;
        plane.camera = cameraButton;
        plane.breakText = brakeText;
        plane.speedMeter = meter;
        plane.tmSpeed = meter.AddComponent<TextMesh>();
        plane.HornSound = Clip("horn");
        plane.crashSound = Clip("crash");
        plane.breakSound = Clip("brake");
    }
}

// The build's scenes, wired in code as the Unity scenes would wire them: objects, components,
// script fields and the active states the game starts each scene from. Every object stands at
// its own point on the screen (x = 2 per object made), so the pointer can be put over any one.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Load runs the scene builder and only then calls Awake on the scripts, so every script
/// field set in these methods is in place before any script runs.
/// </summary>
static class Scenes
{
    /// <summary>
    /// This is the build order, and an index into this array is the scene index: "Level1" is 3 and
    /// "Level5" is 7.
    /// </summary>
    public static readonly string[] Names =
        { "MainMenu", "VehicleSelection", "LevelSelection", "Level1", "Level2", "Level3", "Level4", "Level5" };

    /// <summary>
    /// This counts the objects made in the current scene, and Make turns the count into each
    /// object's x.
    /// </summary>
    static int made;

    public static void Build(int index)
    {
        // Resetting the count gives the same positions on every load. Without it, a menu loaded a
        // second time would sit further right than the first, and the pointer positions worked out
        // for it would miss.
        made = 0;
        // Indices 0 to 2 are the three menus. Any other index (3 to 7 in Names) builds the one
        // shared level layout.
        if (index == 0) MainMenu();
        else if (index == 1) VehicleSelection();
        else if (index == 2) LevelSelection();
        else Level();
    }

    static GameObject Make(string name, params Type[] components) => Make(name, null, true, components);

    static GameObject Make(string name, GameObject parent, bool active, params Type[] components)
    {
        var g = new GameObject(name, components);
        // The post-increment uses the count from before this object. The first object made sits at
        // x = 0, the second at x = 2 and the third at x = 4, all at y = 0 and z = 0.
        g.transform.position = new Vector3(2 * made++, 0, 0);
        // A null parent leaves the object at the top level. A child counts as inactive while its
        // parent is inactive, which is how dialog buttons hide along with their dialog.
        g.transform.parent = parent?.transform;
        // The components are added before the object is hidden. A hidden object therefore still
        // carries its scripts, and they wake on the first frame it is shown.
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// It returns the same object, so a tag can wrap a Make or Box call in one expression.
    /// </summary>
    static GameObject Tagged(string tag, GameObject g)
    {
        g.tag = tag;
        return g;
    }

    /// <summary>A 3D button or trigger: an object with a box collider.</summary>
    static GameObject Box(string name, GameObject parent = null, bool active = true) =>
        Make(name, parent, active, typeof(BoxCollider));

    /// <summary>
    /// It makes an object holding a single component of type T and returns that component rather
    /// than the object. Callers who need the object take its gameObject.
    /// </summary>
    static T UI<T>(string name, GameObject parent = null, bool active = true) where T : Component =>
        Make(name, parent, active, typeof(T)).GetComponent<T>();

    /// <summary>
    /// The clip only carries a name. A sound plays as "sound " plus this name, which is the line
    /// the tests look for.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// This is each scene's first object. It holds the scripts passed in plus a Camera, and is
    /// tagged MainCamera so Camera.main finds it.
    /// </summary>
    static GameObject MainCamera(params Type[] scripts)
    {
        var camera = Tagged("MainCamera", Make("Main Camera", scripts));
        camera.AddComponent<Camera>();
        // This overrides the position Make gave it. ScreenPointToRay keeps the screen x and y, so
        // a ray at screen (2, 0) starts at (2, 0, -10), runs along +z, and passes through the
        // object at x = 2.
        camera.transform.position = new Vector3(0, 0, -10);
        return camera;
    }

    /// <summary>
    /// The MainMenu script runs on the camera. The camera takes x = 0, so play sits at x = 2,
    /// moreapps at 4, feedback at 6, icon at 8, exit at 10 and fb at 12.
    /// </summary>
    static void MainMenu()
    {
        var menu = MainCamera(typeof(MainMenu)).GetComponent<MainMenu>();
        menu.play = Box("play");
        menu.moreapps = Box("moreapps");
        // feedback and icon are given to no MainMenu field, but they still get a collider and a
        // screen position, so the pointer can click them.
        Box("feedback");
        Box("icon");
        menu.exit = Box("exit");
        menu.fb = Box("fb");
        // The exit dialog starts hidden. yes and no are its children, so they stay hidden with it
        // until it is shown.
        menu.dialogexit = Make("dialogexit", null, false);
        menu.yes = Box("yes", menu.dialogexit);
        menu.no = Box("no", menu.dialogexit);
        menu.icon1 = Make("icon1");
        menu.icon2 = Make("icon2", null, false);
    }

    static void VehicleSelection()
    {
        MainCamera();
        var shop = Make("HorseSelection", typeof(HorseSelection)).GetComponent<HorseSelection>();
        shop.GOList = new[] { Make("Vehicle0"), Make("Vehicle1"), Make("Vehicle2") };
        var canvas = Make("Canvas");
        shop.buy1 = UI<Button>("buy1", canvas);
        shop.buy2 = UI<Button>("buy2", canvas);
        shop.play = UI<Button>("play", canvas);
        shop.playerCoinText = UI<Text>("playerCoinText", canvas);
        shop.limoprice = UI<Text>("limoprice", canvas);
        // The message is filled in now, but the object starts hidden, so the text appears only
        // once the object is turned on.
        shop.enoughText = UI<Text>("enoughText", canvas, false);
        shop.enoughText.text = "Not enough cash";
        shop.topspeed = UI<Image>("topspeed", canvas);
        shop.accel = UI<Image>("accel", canvas);
        shop.handling = UI<Image>("handling", canvas);
    }

    static void LevelSelection()
    {
        // The camera carries an AudioSource next to LevelSelection, which bsound is played
        // through.
        var picker = MainCamera(typeof(AudioSource), typeof(LevelSelection)).GetComponent<LevelSelection>();
        picker.bsound = Clip("button");
        picker.levels = new GameObject[5];
        for (var i = 0; i < 5; i++)
        {
            // Each level button has both a collider and a sprite, so a level can be shown as
            // locked (collider off, lock sprite) or as open.
            picker.levels[i] = Make("Level" + (i + 1), typeof(BoxCollider), typeof(SpriteRenderer));
            // All five buttons start locked. The tests expect LevelSelection to open the ones that
            // the saved LevelOpen allows.
            picker.levels[i].GetComponent<BoxCollider>().enabled = false;
            picker.levels[i].GetComponent<SpriteRenderer>().sprite = new Sprite { name = "lock" };
        }
        picker.backBtn = Box("backBtn");
        picker.icon = Box("icon");
        picker.loading = Make("loading", null, false);
    }

    /// <summary>Scenes 3 to 7 share one layout; GameController picks the route by scene index.</summary>
    static void Level()
    {
        // The camera holds the level's dialog, horn and mission scripts. Its AudioSource is handed
        // to GameDialogs below.
        var camera = MainCamera(typeof(AudioSource), typeof(GameDialogs), typeof(Horn), typeof(startmission));
        // The taxi carries every driving script on one object. It is tagged car, which is the tag
        // PoliceMover looks up every frame.
        var car = Tagged("car", Make("Taxi", typeof(Rigidbody), typeof(AudioSource), typeof(BoxCollider),
            typeof(GameController), typeof(HurdleDetection), typeof(VehicleControl)));

        var game = car.GetComponent<GameController>();
        game.cam = camera.GetComponent<Camera>();
        // The three vehicle models are children of the taxi, and all of them start active.
        game.selectedPlayer = new[] { Make("Vehicle0", car, true), Make("Vehicle1", car, true), Make("Vehicle2", car, true) };
        var canvas = Make("canvus");
        // There is one control set per vehicle, all under the canvas and all active at first.
        game.ControlSelector = new[] { Make("Controls0", canvas, true), Make("Controls1", canvas, true), Make("Controls2", canvas, true) };
        game.background = Make("background");
        // Foreground is kept as a GameObject but is made with an Image, whose fillAmount is the
        // progress bar the tests read.
        game.Foreground = UI<Image>("Foreground").gameObject;
        game.Hundredpoint = Make("Hundredpoint", typeof(Animation));
        game.emptycube = Make("emptycube", null, false);
        game.Player = Make("Player", typeof(CharterScript));
        game.Player2 = Make("Player2", typeof(CharterScript));
        game.Player3 = Make("Player3", typeof(CharterScript));
        game.Player4 = Make("Player4", typeof(CharterScript));
        game.DestinationCharter = Make("DestinationCharter", null, false, typeof(CharterScript));
        game.DestinationCharter2 = Make("DestinationCharter2", null, false, typeof(CharterScript));
        game.DestinationCharter3 = Make("DestinationCharter3", null, false, typeof(CharterScript));
        game.DestinationCharter4 = Make("DestinationCharter4", null, false, typeof(CharterScript));
        // Every passenger's CharterScript is switched off, so no figure walks before
        // GameController enables it.
        foreach (var passenger in new[] { game.Player, game.Player2, game.Player3, game.Player4, game.DestinationCharter,
                     game.DestinationCharter2, game.DestinationCharter3, game.DestinationCharter4 })
            passenger.GetComponent<CharterScript>().enabled = false;
        // Only the first parking and the fuel collider start visible. The later parkings, the
        // destinations and the fuel steps stay hidden until the route reaches them.
        game.parking = Box("parking");
        game.parking2 = Box("parking2", null, false);
        game.parking3 = Box("parking3", null, false);
        game.parking4 = Box("parking4", null, false);
        game.destination = Box("destination", null, false);
        game.destination2 = Box("destination2", null, false);
        game.FuelCollider = Box("FuelCollider");
        game.FuelStatement = Make("FuelStatement", null, false);
        game.fuelParking = Box("fuelParking", null, false);
        game.FuelpuchButton = Box("FuelpuchButton", null, false);
        game.fuelFull = Make("fuelFull", null, false);
        // The police car starts hidden, with its own collider, sound and PoliceMover.
        game.policecar = Make("policecar", null, false, typeof(BoxCollider), typeof(AudioSource), typeof(PoliceMover));
        Make("Arrow", typeof(LookAtArrow));
        Make("LevelBanner", typeof(SpriteRenderer), typeof(LevelDisplay));

        // HurdleDetection on the taxi receives the crash effects. Fire is a hidden child of the
        // taxi.
        var damage = car.GetComponent<HurdleDetection>();
        damage.healthBar = UI<Image>("healthBar", canvas);
        damage.Fire = Make("Fire", car, false);
        // sprak is made like any other object and then taken out of Engine.Objects. That keeps it
        // out of Find and the frame loop, while HurdleDetection can still copy it with
        // Instantiate.
        damage.sprak = Make("sprak");
        Engine.Objects.Remove(damage.sprak); // a prefab, not in the scene
        damage.warning = Make("warning", canvas, false);
        damage.crashS = Clip("crash");
        damage.CarCollision = Make("CarCollision", typeof(Animation));
        damage.ObjectCollision = Make("ObjectCollision", typeof(Animation));

        // GameDialogs holds every pause and end-of-level screen, all hidden at first, plus the
        // driving pads it switches.
        var dialogs = camera.GetComponent<GameDialogs>();
        dialogs.audio = camera.GetComponent<AudioSource>();
        dialogs.lvlComplete = Clip("levelComplete");
        dialogs.lvlfail = Clip("levelFail");
        dialogs.canvus = canvas;
        dialogs.allBG = Make("allBG", null, false);
        dialogs.success = Make("success", null, false);
        // money and curentcash are children of success, so they show only together with it.
        dialogs.money = UI<TextMesh>("money", dialogs.success);
        dialogs.curentcash = UI<TextMesh>("curentcash", dialogs.success);
        dialogs.failed = Make("failed", null, false);
        dialogs.timesup = Make("timesup", null, false);
        dialogs.gameover = Make("gameover", null, false);
        dialogs.paused = Make("paused", null, false);
        dialogs.timebg = Make("timebg");
        dialogs.finalTime = UI<TextMesh>("finalTime");
        dialogs.Cash = UI<TextMesh>("Cash");
        dialogs.btn_Paused = Make("btn_Paused", canvas, true);
        dialogs.gearpad = Make("gearpad", canvas, true);
        dialogs.breakpad = Make("breakpad", canvas, true);
        dialogs.racepad = Make("racepad", canvas, true);
        // The horn is a Box so that it has a collider to click. The same object is then handed to
        // Horn.
        dialogs.horn = Box("horn", canvas);

        var horn = camera.GetComponent<Horn>();
        horn.horn = dialogs.horn;
        horn.Pahn = Clip("Pahn");

        // These props are identified by tag. The object names are what the tests enter or hit.
        Tagged("Street", Box("Street"));
        Tagged("ENV", Box("Obstacle"));
        Tagged("traffic", Box("TrafficCar"));
        // Unlike the other props, this one also has a Rigidbody, set kinematic so physics does not
        // move it.
        Make("pasted__City_Lamposts5", typeof(BoxCollider), typeof(Rigidbody)).rigidbody.isKinematic = true;
        Tagged("pasted__pasted__pasted__ChainLinkSection", Box("pasted__pasted__pasted__ChainLinkSection"));
        Box("Daylight Water");
        Tagged("Boster", Box("Booster"));
        Tagged("p1", Box("p1"));
        Tagged("safePoint", Box("safePoint"));
        Tagged("trafficLights", Box("trafficLights"));
    }
}

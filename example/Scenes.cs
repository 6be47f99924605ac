// The host's two scenes, built in code the way the editor would have saved them. The art is left blank.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>A scene is built and has not had its first frame yet.</summary>
    public static bool unseen;

    public static void Register()
    {
        SceneManager.Register("Menu", () => { Menu(); unseen = true; });
        SceneManager.Register("Gameplay", () => { Gameplay(); unseen = true; });
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        // SetActive comes after parenting, and children made later under an inactive object, as
        // under Complete, Failed and Prefabs, stay inactive in the hierarchy.
        GameObject g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.SetActive(active);
        return g;
    }

    static T Make<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component, new()
    {
        return Make(name, parent, tag).AddComponent<T>();
    }

    // What the editor's serializer does for a private [SerializeField].
    static void Set(object script, string field, object value)
    {
        // Only a private instance field declared on the script's own class is found; a wrong name
        // leaves GetField null, so SetValue throws.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    static void Menu()
    {
        GameObject canvas = Make("Canvas");
        Make<Button>("Prev", canvas);
        Make<Button>("Next", canvas);
        GameObject cost = Make("Cost", canvas), buyLabel = Make("BuyLabel", canvas);
        Make<Text>("BuyText", buyLabel).text = "Buy";
        GameObject ad = Make("Ad", canvas);
        ad.AddComponent<Image>();
        ad.AddComponent<RandomAd>().AdList = new[] { new Sprite { name = "Ad1" }, new Sprite { name = "Ad2" }, new Sprite { name = "Ad3" } };
        Make<Text>("FPS", canvas).gameObject.AddComponent<HUDFPS>();

        GameObject[] mounts = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject car = Make("Car" + (i + 1));
            // Cars stand 10 apart on x, car i+1 at i*10, and each mount sits at (0, 2, -6) in its
            // car's space, so Car3's mount is above and behind x 20.
            car.transform.position = new Vector3(i * 10, 0, 0);
            mounts[i] = Make("Mount" + (i + 1), car);
            mounts[i].transform.localPosition = new Vector3(0, 2, -6);
        }
        GameObject camera = Make("MainCamera", null, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioListener>();
        Flying_Camera flying = camera.AddComponent<Flying_Camera>();
        // The flying camera knows all five mounts and starts at car 1's.
        flying.alltarget = Array.ConvertAll(mounts, m => m.transform);
        flying.currentMount = mounts[0].transform;

        GameObject menu = Make("Selection");
        CarSelection selection = menu.AddComponent<CarSelection>();
        selection.TotalCoin = Make<Text>("Coins", canvas);
        selection.lockIcon = new[] { Make<Image>("Lock", canvas) };
        selection.buy = Make<Button>("Buy", canvas);
        selection.garage = Make<Button>("Garage", canvas);
        // The store fields are one-element arrays; BuyText's entry is BuyLabel's child 0, the text
        // made above.
        selection.CostText = new[] { Make<Text>("CostText", cost).gameObject };
        selection.BuyText = new[] { buyLabel.transform.GetChild(0).gameObject };
        selection.players = mounts;
        selection.storePanel = Make("Store", canvas, active: false);
        // The private car count matches the five mounts given as players.
        Set(selection, "totalCars", 5);
        // LevelSelection sits with CarSelection, so "click Selection ResetGame" loads the gameplay
        // scene.
        menu.AddComponent<LevelSelection>();
    }

    static void Gameplay()
    {
        GameObject canvas = Make("Canvas"), hud = Make("HUD", canvas), controls = Make("Controls", hud);
        Make<Text>("speed_txt", hud);
        Make<Text>("timer_txt", hud);
        Make<Text>("parking_txt", hud);
        Set(Make<ScoreManager>("Score"), "xpTextField", Make<Text>("money_txt", hud));
        // The speed script and its slider are on sibling objects, and the script is given the
        // slider's object, not the Slider.
        Make<TrainSpeedControl>("SpeedControl", controls).SpeedSlider = Make<Slider>("SpeedSlider", controls).gameObject;
        GameObject brake = Make("Brake", controls);
        // Breake and its slider share the Brake object, and the private breakLevel field takes
        // that slider.
        Set(brake.AddComponent<Breake>(), "breakLevel", brake.AddComponent<Slider>());
        GameObject complete = Make("Complete", canvas, active: false), failed = Make("Failed", canvas, active: false);
        Make<Text>("CompleteText", complete).text = "Level complete";
        Make<Text>("FailedText", failed).text = "Level failed";
        Make<Text>("score_txt", canvas);
        GameObject msgPanel = Make("MsgPanel", canvas);
        msgPanel.AddComponent<Animator>();
        Make<Text>("MsgText", Make("MsgBar", msgPanel));
        UIHandler ui = Make<UIHandler>("UIHandler");
        // CarGameplay asks for panel 0 at start, 1 on completion and 2 on failure; here those are
        // HUD, Complete and Failed.
        ui.UI = new[] { hud, complete, failed };
        ui.vehicleControll = new[] { controls };
        Set(ui, "msgPanel", msgPanel);
        Make<audioManager>("Audio");
        Make<BoxCollider>("TrackEnd").gameObject.AddComponent<track_end>().UI_2 = failed;
        Make<BoxCollider>("TutorialTrigger", null, "Trigger");
        Tutorial tutorial = Make<Tutorial>("Tutorial", canvas);
        tutorial.pointer = new GameObject[7];
        for (int i = 0; i < 7; i++) tutorial.pointer[i] = Make("Pointer" + i, tutorial.gameObject, active: false);
        tutorial.msg_bar = Make("TutorialBar", tutorial.gameObject, active: false);
        tutorial.msg = Make<Text>("TutorialText", tutorial.msg_bar);
        tutorial.buttns = new Button[4];
        // Seven hidden pointers, a hidden bar with its text, and four buttons that start not
        // pressable.
        for (int i = 0; i < 4; i++) (tutorial.buttns[i] = Make<Button>("TutorialButton" + i, tutorial.gameObject)).interactable = false;

        // The train: child 0 the player, 1 to 3 its cameras, 4 the level's controller.
        GameObject train = Make("Train");
        train.AddComponent<Animator>();
        train.AddComponent<GateAnimation>();
        // Player, tagged Player for Stoper's trigger check, has Views as child 0, Models 1 and
        // Body 2; CarGameplay takes the train's child 0 as the player and sets the velocity of its
        // child 2, so these orders must hold.
        GameObject player = Make("Player", train, "Player"), views = Make("Views", player), models = Make("Models", player);
        player.AddComponent<BoxCollider>();
        Make("Cabin", views);
        Make("Outside", views, active: false);
        GameObject[] trains = new GameObject[5];
        // One model per car; LoadTrain shows only the one at index car minus 1.
        for (int i = 0; i < 5; i++) trains[i] = Make("Train" + (i + 1), models);
        GameObject body = Make("Body", player);
        body.AddComponent<Rigidbody>();
        body.AddComponent<BoxCollider>();
        body.AddComponent<TrainCollsion>();
        body.AddComponent<removeTag>();
        Camera[] cameras = { Make<Camera>("TopCam", train), Make<Camera>("CabinCam", train), Make<Camera>("FollowCam", train) };
        // The chained assignment gives each camera and its listener the same flag, so only
        // CabinCam, index 1, starts enabled.
        for (int i = 0; i < 3; i++) cameras[i].gameObject.AddComponent<AudioListener>().enabled = cameras[i].enabled = i == 1;
        cameras[2].gameObject.AddComponent<SmoothFollowCSharp>().target = player.transform;
        GameObject controller = Make("Controller", train);
        // CarGameplay finds loadGameBg and LoadTrain with GetComponent, so they must share this
        // object, the train's child 4.
        controller.AddComponent<CarGameplay>();
        controller.AddComponent<CameraSwitcher>().GameCamera = cameras;
        loadGameBg track = controller.AddComponent<loadGameBg>();
        LoadTrain loadTrain = controller.AddComponent<LoadTrain>();
        loadTrain.levelSuffle = new int[20];
        // Level n builds row n - 1, and the 20 entries also stop advancing: CarGameplay saves a
        // next level only while the current one is below 20.
        for (int i = 0; i < 20; i++) loadTrain.levelSuffle[i] = i;
        loadTrain.trains = trains;
        controller.AddComponent<TrackChanger>();
        train.AddComponent<TrainCharactorAnimation>().passengers = Make("Passengers", train, active: false);

        // The prefabs of each letter, and as many markers as the table uses, named after their letter.
        int[] prefabs = new int[8], markers = new int[8];
        // Entries read letter_prefab_marker: "c_2_5" raises prefabs[2] to at least 3 and
        // markers[2] to at least 6, and a first field not found in "abcdefg" counts as h.
        foreach (string[] row in track.trackT)
            foreach (string entry in row)
            {
                if (entry == "") continue;
                string[] field = entry.Split('_');
                int letter = "abcdefg".IndexOf(field[0]);
                if (letter < 0) letter = 7;
                prefabs[letter] = Math.Max(prefabs[letter], int.Parse(field[1]) + 1);
                markers[letter] = Math.Max(markers[letter], int.Parse(field[2]) + 1);
            }
        // The holder is inactive, so every piece under it stays inactive in the hierarchy.
        GameObject prefabHolder = Make("Prefabs", active: false);
        // Nine materials in the order Stoper's summary lists its limits, which matNmber indexes.
        Material[] signs = Array.ConvertAll(new[] { "10", "30", "40", "50", "60", "80", "100", "120", "other" }, n => new Material { name = n });
        track.trackpathNumber = new GameObject[8];
        for (int l = 0; l < 8; l++)
        {
            string letter = "abcdefgh".Substring(l, 1);
            GameObject[] set = new GameObject[prefabs[l]];
            for (int k = 0; k < set.Length; k++) set[k] = Piece(prefabHolder, letter + "piece" + k, signs, letter == "c" || letter == "h");
            // Each set goes by reflection to loadGameBg's public field PrefabsA to PrefabsH.
            typeof(loadGameBg).GetField("Prefabs" + letter.ToUpper()).SetValue(track, set);
            track.trackpathNumber[l] = Make("Markers_" + letter);
            // Markers are named by letter and index, 30 apart on x per letter and 20 apart on z,
            // so c3 stands at (60, 0, 60).
            for (int m = 0; m < markers[l]; m++) Make(letter + m, track.trackpathNumber[l]).transform.position = new Vector3(l * 30, 0, m * 20);
        }
    }

    // A track piece: child 0 its station, 1 its road crossing, 2 its speed sign, and 3 the points of a dual track.
    static GameObject Piece(GameObject holder, string name, Material[] signs, bool dual)
    {
        GameObject piece = Make(name, holder);
        piece.AddComponent<BoxCollider>();
        piece.AddComponent<Stoper>().signMaterials = signs;
        // Station, Crossing and Sign are made in this order to be the children 0, 1 and 2 that
        // Stoper switches; Switch, only on dual pieces, becomes child 3.
        GameObject station = Make("Station", piece);
        Make<ParkingStoper>("Stopper", station);
        Camera platformCamera = Make<Camera>("PlatformCam", station);
        platformCamera.enabled = false;
        platformCamera.gameObject.AddComponent<AudioListener>().enabled = false;
        GameObject trigger = Make("ParkingTrigger", station);
        trigger.AddComponent<ParkingTrigger>();
        trigger.AddComponent<BoxCollider>();
        trigger.AddComponent<Renderer>();
        Make("Arrow", trigger);
        GameObject crossing = Make("Crossing", piece), path = Make("Path", crossing);
        // Path is the crossing's child 0, which PathFollow on Vehicle reads, so the vehicle
        // shuttles between these points 40 apart.
        Make("Point0", path).transform.localPosition = new Vector3(-20, 0, 0);
        Make("Point1", path).transform.localPosition = new Vector3(20, 0, 0);
        GameObject vehicle = Make("Vehicle", crossing, "Collision"), enemy = Make("Enemy", crossing, "Enemy");
        vehicle.AddComponent<BoxCollider>();
        vehicle.AddComponent<PathFollow>();
        enemy.AddComponent<BoxCollider>();
        // redLight flashes its child 0, RedLight, which starts hidden.
        enemy.AddComponent<redLight>();
        Make("RedLight", enemy, active: false);
        Make<Renderer>("Sign", piece);
        if (dual)
        {
            // Tagged D, with the left route on and the right off, as ChangeTrack(1) would leave
            // them.
            GameObject points = Make("Switch", piece, "D");
            points.AddComponent<TrackSwitcher>();
            Make("LeftRoute", points);
            Make("RightRoute", points, active: false);
        }
        return piece;
    }
}

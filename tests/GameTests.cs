using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in holds one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // A fresh phone: nothing saved, then the scene with its first frame.
    static void Load(string scene, int level = 0, Action beforeFirstFrame = null)
    {
        PlayerPrefs.DeleteAll();
        Scenes.Register();
        if (level > 0) PlayerPrefs.SetInt("CurrentLevel", level);
        SceneManager.LoadScene(scene);
        if (beforeFirstFrame != null) beforeFirstFrame();
        Host.Do("wait 0.02");
    }

    static GameObject Find(string path) { return Host.Find(path); }
    static T Get<T>(string path) { return Find(path).GetComponent<T>(); }
    static CarGameplay Gameplay { get { return Get<CarGameplay>("Controller"); } }
    static string Say(string text) { return Get<Text>(text).text; }

    [Fact]
    public void BrowsingStopsAtTheEndsAndTheCameraFollowsTheCar()
    {
        Load("Menu");
        // Car 1 is the lower end. A left click there keeps the number at 1 and leaves Prev
        // switched off.
        Host.Do("click Selection left_bttn");
        Assert.Equal(1, CarSelection.carNumber);
        Assert.False(Get<Button>("Prev").interactable);
        // From car 1, four right clicks reach car 5, so the fifth click shows that clicking at the
        // upper end stays at 5.
        for (int i = 0; i < 5; i++) Host.Do("click Selection right_bttn");
        Assert.Equal(5, CarSelection.carNumber);
        Assert.False(Get<Button>("Next").interactable);
        Assert.True(Get<Button>("Prev").interactable);
        Assert.Equal("Mount5", Get<Flying_Camera>("MainCamera").currentMount.name);
        // Within one second the camera must cover at least half of its distance to Mount5.
        float before = (Find("MainCamera").transform.position - Find("Mount5").transform.position).magnitude;
        Host.Do("wait 1");
        Assert.True((Find("MainCamera").transform.position - Find("Mount5").transform.position).magnitude < before / 2);
    }

    [Fact]
    public void BuyingUnlocksWithEnoughCoinsAndOpensTheStoreWithout()
    {
        // The coins are set after the scene is built but before its first frame, so the balance
        // starts at 12000.
        Load("Menu", beforeFirstFrame: () => PlayerPrefs.SetInt("Coin", 12000));
        Host.Do("click Selection busselection 3");
        Assert.Equal("10000", Say("CostText"));
        Assert.True(Get<Image>("Lock").enabled);
        // 12000 - 10000 leaves 2000, which is both saved and shown, and car3 is saved as 1.
        Host.Do("click Selection Buy_bttn");
        Assert.Equal(2000, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("2000", Say("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("car3"));
        Assert.False(Get<Image>("Lock").enabled);
        Assert.False(Get<Button>("Buy").interactable);

        Host.Do("click Selection busselection 5");
        Assert.Equal("20000", Say("CostText"));
        // 20000 is more than the 2000 left, so the store opens and neither the coins nor car5
        // change.
        Host.Do("click Selection Buy_bttn");
        Assert.True(Find("Store").activeSelf);
        Assert.Equal(2000, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(0, PlayerPrefs.GetInt("car5"));
    }

    [Fact]
    public void DriveSavesAnUnlockedCarAndStartsTheLevelWithItsTrain()
    {
        // Only car3 is unlocked.
        Load("Menu", beforeFirstFrame: () => PlayerPrefs.SetInt("car3", 1));
        Host.Do("click Selection busselection 3");
        Host.Do("click Selection Drive_bttn");
        Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
        Assert.Equal(3, PlayerPrefs.GetInt("car"));
        // Load set no level, so starting from the menu saves level 1.
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Host.Do("wait 0.02");
        Assert.True(Find("Train3").activeSelf);
        Assert.False(Find("Train1").activeSelf);
        Assert.True(CarGameplay.GameStart);

        Host.Do("scene Menu");
        Host.Do("wait 0.02");
        // Car 4 is still locked, so Drive leaves the saved car at 3.
        Host.Do("click Selection busselection 4");
        Host.Do("click Selection Drive_bttn");
        Assert.Equal(3, PlayerPrefs.GetInt("car"));
    }

    [Fact]
    public void ALevelPlacesItsPiecesAtTheirMarkersAndRemovesTheMarkers()
    {
        // The a13 piece gets a mirrored scale before the first frame. Placement is expected to put
        // it at z 260, bring its x scale back to 1 while z keeps 2, and add a Stoper.
        Load("Gameplay", 2, () => Find("a13").transform.localScale = new Vector3(-1, 1, 2));
        GameObject station = Find("a13");
        Assert.NotNull(station.GetComponent<Stoper>());
        Assert.Equal(new Vector3(0, 0, 260).ToString(), station.transform.position.ToString());
        Assert.Equal(new Vector3(1, 1, 2).ToString(), station.transform.localScale.ToString());
        Assert.True(Find("a13/Station").activeSelf);
        Assert.False(Find("a8/Station").activeSelf);
        Assert.True(Find("a9/Crossing").activeSelf);
        Assert.Equal("40", Get<Renderer>("a8/Sign").material.name);
        // The Markers_a object is gone after placement, and parking_txt shows the level's two
        // stations.
        Assert.Null(Find("Markers_a"));
        Assert.Equal(" 2", Say("parking_txt"));
    }

    [Fact]
    public void EveryLevelBuilds()
    {
        // Each level's trackT row gives one Stoper per entry. Its parking count is the number of
        // entries whose fourth underscore field is exactly ST: in a_0_9_ST_RC_sp_40 that field is
        // ST and counts, while in a_0_0_st_rc_SP_10 it is st and does not.
        for (int level = 1; level <= 20; level++)
        {
            Load("Gameplay", level);
            string[] row = Get<loadGameBg>("Controller").trackT[level - 1];
            int placed = UnityEngine.Object.FindObjectsOfType(typeof(Stoper)).Length;
            Assert.Equal(row.Length, placed);
            Assert.Null(Find("Markers_h"));
            Assert.Equal(" " + row.Count(e => e.Split('_')[3] == "ST"), Say("parking_txt"));
        }
    }

    [Fact]
    public void TheSliderDrivesTheSpeedTheEngineAndTheSpeedText()
    {
        Load("Gameplay", 2);
        // Half the slider is expected to settle between 59.5 and 60. The engine speed is the speed
        // over 3.6, so 60 gives about 16.67, and the engine pitch is that over 21, about 0.79.
        Host.Do("slide SpeedSlider 0.5");
        Host.Do("wait 8");
        Assert.InRange(Gameplay.speed, 59.5f, 60f);
        Assert.Equal(" " + (int)Gameplay.speed, Say("speed_txt"));
        Assert.InRange(removeTag.engineSpeed, 59.5f / 3.6f, 60f / 3.6f);
        Assert.Equal(removeTag.engineSpeed / 21f, Get<AudioSource>("SpeedControl").pitch, 2);
        // The text is green under the limit. The a8 sign lowers the limit to 40, below the current
        // speed, and the text turns red.
        Assert.Equal(Color.green, Get<Text>("speed_txt").color);
        Host.Do("enter a8 Player");
        Host.Do("wait 0.02");
        Assert.Equal(Color.red, Get<Text>("speed_txt").color);
    }

    [Fact]
    public void BrakingStopsTheTrain()
    {
        // At full throttle for 4 s, the brake button drives the brake slider to 1 within 8 s and
        // leaves the body almost still. Releasing the brake lets the speed pass 60 within 4 s.
        Load("Gameplay", 2);
        Host.Do("slide SpeedSlider 1");
        Host.Do("wait 4");
        Host.Do("click Brake BreakDown");
        Host.Do("wait 8");
        Assert.Equal(1f, Get<Slider>("Brake").value, 3);
        Assert.True(Find("Body").GetComponent<Rigidbody>().velocity.magnitude < 0.1f);
        Host.Do("click Brake BreakUp");
        Host.Do("wait 4");
        Assert.True(Gameplay.speed > 60f);
    }

    [Fact]
    public void ASignSetsTheLimitAndEachTimeOverItCountsACut()
    {
        // Level 2 starts at limit 120, and entering a8 sets it to 40 before anything moves.
        Load("Gameplay", 2);
        Assert.Equal(120f, Gameplay.speedLimit);
        Host.Do("enter a8 Player");
        Assert.Equal(40f, Gameplay.speedLimit);
        Host.Do("enter a8/Sign Player");
        // Two spells over 40, split by a stop at slider 0, count as two cuts. The crash then saves
        // the money less 50 for each, so a shown 300 would save 200.
        Host.Do("slide SpeedSlider 1");
        Host.Do("wait 3");
        Host.Do("slide SpeedSlider 0");
        Host.Do("wait 4");
        Host.Do("slide SpeedSlider 1");
        Host.Do("wait 3");
        Host.Do("hit Body a9/Crossing/Vehicle");
        int money = int.Parse(Say("money_txt"));
        Assert.Equal(money - 2 * 50, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void TheCameraButtonCyclesTheCamerasAndTheFollowCameraKeepsBehind()
    {
        // Each click moves to the next camera in this order. Only that camera and its listener are
        // enabled, and the cabin view shows only for CabinCam.
        Load("Gameplay", 1);
        string[] order = { "FollowCam", "TopCam", "CabinCam" };
        foreach (string expected in order)
        {
            Host.Do("click Controller drivercam");
            foreach (string cam in order)
            {
                Assert.Equal(cam == expected, Get<Camera>(cam).enabled);
                Assert.Equal(cam == expected, Get<AudioListener>(cam).enabled);
            }
            Assert.Equal(expected == "CabinCam", Find("Views/Cabin").activeSelf);
            Assert.Equal(expected != "CabinCam", Find("Views/Outside").activeSelf);
        }
        // After 5 s the follow camera is expected exactly at offset (0, 5, -10) from the player.
        Host.Do("wait 5");
        Vector3 behind = Find("FollowCam").transform.position - Find("Player").transform.position;
        Assert.Equal(new Vector3(0, 5, -10).ToString(), behind.ToString());
    }

    [Fact]
    public void LeftAndRightSetTheRouteOfTheNearestDualTrack()
    {
        // At the start of level 1 the nearest dual track is under c0. Right and left switch only
        // its routes, and h1 keeps its left route.
        Load("Gameplay", 1);
        Assert.Equal("c0", Get<TrackChanger>("Controller").doulTrack.transform.parent.name);
        Host.Do("click Controller right");
        Assert.False(Find("c0/Switch/LeftRoute").activeSelf);
        Assert.True(Find("c0/Switch/RightRoute").activeSelf);
        Assert.True(Find("h1/Switch/LeftRoute").activeSelf);
        Host.Do("click Controller left");
        Assert.True(Find("c0/Switch/LeftRoute").activeSelf);
        Assert.False(Find("c0/Switch/RightRoute").activeSelf);
    }

    [Fact]
    public void StoppingAtEachStationCompletesTheLevel()
    {
        // Entering a13's parking trigger sets the Train animator's gate to 1, shows the
        // passengers, switches to the platform camera and hides the controls. Five seconds later
        // gate is 2, and the cabin camera and controls are back.
        Load("Gameplay", 2);
        Host.Do("enter a13/Station/ParkingTrigger Player");
        Host.Do("wait 0.02");
        Assert.Equal(1, Get<Animator>("Train").GetInteger("gate"));
        Assert.True(Find("Passengers").activeSelf);
        Assert.True(Get<Camera>("a13/PlatformCam").enabled);
        Assert.False(Get<Camera>("CabinCam").enabled);
        Assert.False(Find("Controls").activeSelf);
        Host.Do("wait 5");
        Assert.Equal(2, Get<Animator>("Train").GetInteger("gate"));
        Assert.False(Find("Passengers").activeSelf);
        Assert.True(Get<Camera>("CabinCam").enabled);
        Assert.True(Find("Controls").activeSelf);
        // One of the two stations is done. a13's trigger is switched off, and 1.1 s later its
        // stopper has turned 90 degrees about z.
        Assert.Equal(" 1", Say("parking_txt"));
        Assert.False(Find("a13/ParkingTrigger").activeSelf);
        Host.Do("wait 1.1");
        Assert.Equal(90f, Find("a13/Stopper").transform.localRotation.eulerAngles.z, 2);

        // The second station completes the level: the next level is saved, and the total adds 200
        // + 5 * 11 = 255 to the shown money.
        Host.Do("enter a26/Station/ParkingTrigger Player");
        Host.Do("wait 5.1");
        Assert.True(Find("Complete").activeSelf);
        Assert.False(CarGameplay.GameStart);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(200 + 5 * 11 + int.Parse(Say("money_txt")), PlayerPrefs.GetInt("TotalScore"));
        // a26's stopper is expected still unturned at this point.
        Assert.Equal(0f, Find("a26/Stopper").transform.localRotation.eulerAngles.z);
    }

    [Fact]
    public void CrashingVibratesStopsTheVehicleAndFailsTheLevel()
    {
        Load("Gameplay", 2);
        Host.Do("wait 2");
        // Console output is captured to find the vibration message. It is restored in finally, so
        // a failing hit does not leave later tests writing into the capture.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try { Host.Do("hit Body a9/Crossing/Vehicle"); }
        finally { Console.SetOut(console); }
        Assert.Contains("Vibrate", printed.ToString());
        // The crashed vehicle stops following its path and stays put over the next second. The
        // level fails without advancing, and the money is saved unchanged.
        Assert.False(Get<PathFollow>("a9/Vehicle").enabled);
        Assert.True(Find("Failed").activeSelf);
        Assert.False(Find("HUD").activeSelf);
        Assert.False(CarGameplay.GameStart);
        Assert.Equal(int.Parse(Say("money_txt")), PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Vector3 stopped = Find("a9/Vehicle").transform.position;
        Host.Do("wait 1");
        Assert.Equal(stopped, Find("a9/Vehicle").transform.position);
    }

    [Fact]
    public void ACrossingsRedLightFlashesUntilTheTrainLeaves()
    {
        Load("Gameplay", 2);
        // While Body is inside the Enemy trigger, the red light starts on and toggles every 0.5 s.
        Host.Do("enter Body Enemy");
        Assert.True(Find("RedLight").activeSelf);
        Host.Do("wait 0.5");
        Assert.False(Find("RedLight").activeSelf);
        Host.Do("wait 0.5");
        Assert.True(Find("RedLight").activeSelf);
        // Leaving removes a9/Enemy. The vehicle then moves 0.5 in 0.1 s, which is 5 per second.
        Host.Do("exit Body Enemy");
        Host.Do("wait 0.02");
        Assert.Null(Find("a9/Enemy"));
        Vector3 vehicle = Find("a9/Vehicle").transform.position;
        Host.Do("wait 0.1");
        Assert.Equal(0.5f, (Find("a9/Vehicle").transform.position - vehicle).magnitude, 3);
    }

    [Fact]
    public void OnLevelOneATriggerShowsTheCameraHintOnce()
    {
        // On level 1 the trigger shows the hint and switches itself off. After the second Load
        // wipes the saves, the same trigger on level 2 shows no bar.
        Load("Gameplay", 1);
        Host.Do("enter Body TutorialTrigger");
        Assert.True(Find("Pointer0").activeSelf);
        Assert.True(Find("TutorialBar").activeSelf);
        Assert.Equal("Tap to change the camera", Say("TutorialText"));
        Assert.True(Get<Button>("TutorialButton2").interactable && Get<Button>("TutorialButton3").interactable);
        Assert.False(Find("TutorialTrigger").activeSelf);

        Load("Gameplay", 2);
        Host.Do("enter Body TutorialTrigger");
        Assert.False(Find("TutorialBar").activeSelf);
    }

    [Fact]
    public void TheTrackEndShowsTheFailedPanel()
    {
        Load("Gameplay", 1);
        Host.Do("hit TrackEnd Body");
        Assert.True(Find("Failed").activeSelf);
    }

    [Fact]
    public void MoneyGrowsEachSecondAndTheSavedScoreTakesTurnsWithTheTime()
    {
        Load("Gameplay", 1);
        ScoreManager score = Get<ScoreManager>("Score");
        int start = int.Parse(Say("money_txt"));
        // Two seconds add 10, so money grows by 5 a second while increaseScore is on.
        Host.Do("wait 2");
        Assert.Equal(start + 10, int.Parse(Say("money_txt")));
        score.increaseScore = false;
        // Deducting more than the current money is expected to stop at 0.
        score.deductScore(1000, false);
        Assert.Equal("0", Say("money_txt"));
        Host.Do("click Score deductScore 40");
        Assert.Equal("40", Say("money_txt"));

        // This save gives a total of 390 and shows the time first, then the score 2 s later.
        // Saving again with 2 as the first argument adds 290 to the stored total.
        score.saveScore(1, 3, 20, 1);
        Assert.Equal(390, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("Time : 20", Say("score_txt"));
        Host.Do("wait 2");
        Assert.Equal("Score : 390", Say("score_txt"));
        score.saveScore(2, 3, 20, 1);
        Assert.Equal(390 + 290, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void PanelsControlsAndMessages()
    {
        Load("Gameplay", 1);
        UIHandler ui = Get<UIHandler>("UIHandler");
        // With panels 1 and 2 the HUD is hidden and both Complete and Failed are shown.
        ui.panel(new[] { 1, 2 });
        Assert.False(Find("HUD").activeSelf);
        Assert.True(Find("Complete").activeSelf && Find("Failed").activeSelf);
        // Argument 0 hides the controls and 5 shows them.
        ui.gameControll(0);
        Assert.False(Find("Controls").activeSelf);
        ui.gameControll(5);
        Assert.True(Find("Controls").activeSelf);

        // The message text appears at once. The panel's hint is 1 after the next frame and 2 after
        // 3 s.
        ui.showMsg("Slow down");
        Assert.Equal("Slow down", Say("MsgText"));
        Host.Do("wait 0.02");
        Assert.Equal(1, Get<Animator>("MsgPanel").GetInteger("hint"));
        Host.Do("wait 3");
        Assert.Equal(2, Get<Animator>("MsgPanel").GetInteger("hint"));
    }

    [Fact]
    public void TheFpsCounterShowsTheRateInItsColour()
    {
        Load("Menu");
        // Engine.Frame is called directly to fix each frame's length. Ten 0.05 s frames give 1 /
        // 0.05 = 20 a second, shown in yellow, and three 0.2 s frames give 5 a second, shown in
        // red.
        Host.Do("wait 0.46");
        Assert.Equal("50.00 FPS", Say("FPS"));
        Assert.Equal(Color.green, Get<Text>("FPS").color);
        for (int i = 0; i < 10; i++) Engine.Frame(0.05f);
        Assert.Equal("20.00 FPS", Say("FPS"));
        Assert.Equal(Color.yellow, Get<Text>("FPS").color);
        for (int i = 0; i < 3; i++) Engine.Frame(0.2f);
        Assert.Equal(Color.red, Get<Text>("FPS").color);
    }

    [Fact]
    public void TheAdShowsOneOfItsSprites()
    {
        Load("Menu");
        // The image must hold the very AdList entry that AdNumber picks.
        RandomAd ad = Get<RandomAd>("Ad");
        Assert.True(RandomAd.AdLoaded);
        Assert.Same(ad.AdList[RandomAd.AdNumber], Get<Image>("Ad").overrideSprite);
    }

    [Fact]
    public void TheLevelAddsItsSoundsAndTheEngineIdles()
    {
        Load("Gameplay", 1);
        // The level adds two silent AudioSources with custom rolloff to Audio. The looping engine
        // sound starts at pitch 0, which matches engine speed 0 over 21.
        AudioSource[] sounds = Find("Audio").GetComponents<AudioSource>();
        Assert.Equal(2, sounds.Length);
        Assert.All(sounds, s => Assert.True(s.rolloffMode == AudioRolloffMode.Custom && !s.isPlaying));
        AudioSource engine = Get<AudioSource>("SpeedControl");
        Assert.True(engine.isPlaying && engine.loop);
        Assert.Equal(0f, engine.pitch);
    }

    [Fact]
    public void TableEntriesSetFlagsCaseSensitivelyAndSignsByLimit()
    {
        // Level 1's row is replaced before the first frame. Entries a0 to a8 carry sign limits; 70
        // has no sign material of its own, so it falls back to other while still setting the
        // limit.
        string[] limits = { "10", "30", "40", "50", "60", "80", "100", "120", "70" };
        Load("Gameplay", 1, () => Find("Controller").GetComponent<loadGameBg>().trackT[0] = limits.Select((l, i) => "a_0_" + i + "_st_rc_SP_" + l)
            .Concat(new[] { "a_0_9_ST_RC_sp_40", "a_0_10_St_Rc_SP_60", "e_1_0_st_rc_SP_fl", "h_0_1_st_rc_sp_RR", "c_0_2_st_rc_sp_rl" }).ToArray());
        // An entry's name joins its first and third fields, so a_0_3 becomes a3, and matNmber is
        // expected to equal that third field.
        for (int i = 0; i < limits.Length; i++)
        {
            Assert.Equal(i, Get<Stoper>("a" + i).matNmber);
            Assert.Equal(i == 8 ? "other" : limits[i], Get<Renderer>("a" + i + "/Sign").material.name);
        }
        Host.Do("enter a8 Player");
        Assert.Equal(70f, Gameplay.speedLimit);

        // Only uppercase ST, RC and SP switch on the station, the crossing and the sign. a9's ST
        // and RC show both and its sp hides the sign, while a10's St and Rc show neither.
        Assert.True(Find("a9/Station").activeSelf && Find("a9/Crossing").activeSelf);
        Assert.False(Find("a9/Sign").activeSelf);
        Assert.False(Find("a10/Station").activeSelf || Find("a10/Crossing").activeSelf);
        // For e, h and c entries the last field is a drive type, not a limit. e0 gets fl, is
        // marked speedLimit, hides its sign and leaves the limit at 70 when entered; c2 is a dual
        // curve and e0 is not.
        Stoper curve = Get<Stoper>("e0");
        Assert.True(curve.speedLimit);
        Assert.False(Find("e0/Sign").activeSelf);
        Assert.Equal(DriveType.fl, curve.trainDrive);
        Assert.False(curve.dualCurve);
        Assert.Equal(DriveType.RR, Get<Stoper>("h1").trainDrive);
        Assert.Equal(DriveType.rl, Get<Stoper>("c2").trainDrive);
        Assert.True(Get<Stoper>("c2").dualCurve);
        Host.Do("enter e0 Player");
        Assert.Equal(70f, Gameplay.speedLimit);
    }
}

/*
 * Drives the gameplay scripts through the engine's frames, contacts and button handlers, and
 * checks the results with xUnit. Each test builds its objects through a new Scene or after
 * Engine.Clear. It then steps time with Engine.Step or Scene.Run, touches or collides colliders,
 * or calls GameManager's handlers directly. Statics such as Time.timeScale, PlayerPrefs,
 * SceneManager.requested, selectedLevelNumber and the collectable, parking and level-complete
 * counters persist from test to test. xUnit runs the tests of one class one after another, which
 * this shared state needs.
 */
using System.Text.RegularExpressions;
using IntenseTPS.Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
    [Fact]
    public void StartShowsTheChosenVehicleAndTheUi()
    {
        Scene scene = new Scene();
        GameManager manager = scene.manager;
        Engine.Step(0.1f);

        // The bike at index 1 is expected shown and index 0 hidden; the countdown text stays off
        // until a level is entered.
        Assert.True(manager.BikeList[1].activeSelf && manager.howToStartMissions.activeSelf && manager.pauseButton.activeSelf);
        Assert.False(manager.BikeList[0].activeSelf || manager.loading.activeSelf || manager.timeText.enabled);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.Contains("banner shown", scene.output.ToString());
    }

    [Fact]
    public void EnteringALevelHidesTheOthersAndOpensItsObjective()
    {
        Scene scene = new Scene();
        // A second object tagged Level, whose minimap item makes its icon at once because the
        // object is active; entering the scene's level is expected to hide it.
        GameObject other = Scene.Make("Other level", null, true, "Level");
        other.AddComponent<bl_MiniMapItem>();
        other.AddComponent<LevelInfo>();
        scene.level.objectivePoint = Scene.Make("Point", null, false);
        // Collected before the touch, while the icons are active: FindObjectsOfType skips inactive
        // objects, so a later call would miss the hidden ones.
        bl_IconItem[] levelIcons = GameObject.FindObjectsOfType<bl_IconItem>();

        // Entering is expected to disable levelTrigger, after which Engine.Touch would send
        // nothing for this pair.
        Engine.Touch(scene.player, scene.levelTrigger);

        GameManager manager = scene.manager;
        Assert.Equal("Collect both", manager.objectIveText.text);
        Assert.False(other.activeSelf || scene.levelTrigger.enabled || scene.level.transform.GetChild(0).gameObject.activeSelf);
        Assert.All(levelIcons, icon => Assert.False(icon.gameObject.activeInHierarchy));
        Assert.True(manager.timeText.enabled && manager.levelObjective.activeSelf);
        Assert.True(scene.level.objectivePoint.activeSelf && scene.level.enemiesParent.activeSelf);
    }

    [Fact]
    public void CountdownShowsSecondsAndMinutesThenTimeIsUp()
    {
        Scene scene = new Scene();
        scene.level.levelTime = 61;
        Engine.Touch(scene.player, scene.levelTrigger);
        GameManager manager = scene.manager;
        manager.OKbuttonClick();
        Assert.False(manager.levelObjective.activeSelf);

        // With 61 s set, the text is expected to read 1:00 after half a second and 59Sec a second
        // later: a minute or more shows as minutes and seconds, less as bare seconds.
        Scene.Run(0.5f);
        Assert.Equal("1:00", manager.timeText.text);
        Scene.Run(1);
        Assert.Equal("59Sec", manager.timeText.text);
        Assert.False(manager.levelTimeUp.activeSelf);
        Scene.Run(60);
        Assert.True(manager.levelTimeUp.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        // Loading is expected to request the same gameplay scene within 2.1 s.
        manager.Restart();
        Scene.Run(2.1f);
        Assert.Equal("GamePlayRCC", SceneManager.requested);

        scene = new Scene();
        scene.level.levelTime = 1;
        Engine.Touch(scene.player, scene.levelTrigger);
        scene.manager.OKbuttonClick();
        scene.manager.Menu();
        Scene.Run(2.1f);
        Assert.Equal("Menu", SceneManager.requested);
    }

    [Fact]
    public void CollectingEveryPickupCompletesTheLevel()
    {
        Scene scene = new Scene();
        GameManager manager = scene.manager;
        Engine.Touch(scene.player, scene.levelTrigger);
        manager.OKbuttonClick();
        Scene.Run(7);
        Assert.False(manager.levelCompleteDialog.activeSelf);

        foreach (GameObject pickup in scene.level.enemies)
        {
            Engine.Touch(scene.player, pickup.GetComponent<Collider>());
        }
        // Completion is expected within 3.5 s of the last pickup, not on the touch itself.
        Scene.Run(3.5f);

        Assert.True(manager.levelCompleteDialog.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // The dialog's earnings text is expected to read $ 300, and the unlocked level to reach 3.
        Assert.Equal("$ 300", Scene.Earnings(manager.levelCompleteDialog));
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    [Fact]
    public void LevelCompleteUnlocksOnlyPastTheHighestLevelAndEndsAtLevelEleven()
    {
        GameManager manager = new Scene().manager;
        // Two completions of the same level: UnlockedLevel rises only once, to 3, while
        // TotalEarning adds 300 each time, 2 × 300 = 600.
        manager.LevelComplete();
        manager.LevelComplete();
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(600, PlayerPrefs.GetInt("TotalEarning"));

        LevelSelcectionScript.selectedLevelNumber = 11;
        // Hidden so that the next assertions show LevelComplete at level 11 opening only the
        // all-levels dialog, whose total is 600 + 300 = 900.
        manager.levelCompleteDialog.SetActive(false);
        manager.LevelComplete();
        Assert.True(manager.allLevelsCompleteDialog.activeSelf);
        Assert.False(manager.levelCompleteDialog.activeSelf);
        Assert.Equal("$ 900", Scene.Earnings(manager.allLevelsCompleteDialog));
    }

    [Fact]
    public void EachLevelTypeChecksItsOwnGoal()
    {
        // Collectable and Parking goals are met by setting their static counters to 2, KillTarget
        // by the objective point's health reaching 0.
        AssertGoal(LevelType.Collectable, info => CollectableInfo.CollectableCount = 2);
        AssertGoal(LevelType.Parking, info => ParkingInfo.parkingCount = 2);
        AssertGoal(LevelType.KillTarget, info => info.objectivePoint.GetComponent<Health>().health = 0);
        AssertGoal(LevelType.Kill, Defeat);
        AssertGoal(LevelType.Survival, Defeat);
    }

    /// <summary>
    /// The first kill alone must not complete the level, and the frame between lets LevelInfo check
    /// that state. The second enemy's health of −5 checks that health below zero also counts as
    /// dead.
    /// </summary>
    static void Defeat(LevelInfo info)
    {
        info.enemies[0].GetComponent<Health>().health = 0;
        Engine.Step(0.1f);
        Assert.False(LevelInfo.levelComplete);
        info.enemies[1].GetComponent<Health>().health = -5;
    }

    static void AssertGoal(LevelType type, Action<LevelInfo> meetGoal)
    {
        // Engine.Clear removes any earlier scene, so this level and its two enemies' minimap icons
        // are the only objects. It leaves the game's own static counters as they were.
        Engine.Clear();
        LevelInfo info = Scene.Make("Level").AddComponent<LevelInfo>();
        info.levelType = type;
        info.objectivePoint = Scene.Make("Target");
        info.objectivePoint.AddComponent<Health>();
        info.enemies = new[] { Scene.Make("Enemy"), Scene.Make("Enemy") };
        foreach (GameObject enemy in info.enemies)
        {
            enemy.AddComponent<Health>();
            enemy.AddComponent<bl_MiniMapItem>();
        }
        Engine.Step(0.1f);
        Assert.False(LevelInfo.levelComplete);

        meetGoal(info);
        Engine.Step(0.1f);
        Assert.True(LevelInfo.levelComplete);
        bool killed = type == LevelType.Kill || type == LevelType.Survival;
        // Kill and Survival are expected to take both dead enemies' icons off the minimap, leaving
        // 0 of 2; the other types leave both.
        Assert.Equal(killed ? 0 : 2, GameObject.FindObjectsOfType<bl_IconItem>().Length);
    }

    [Fact]
    public void APickupCountsOnceForTheRootPlayer()
    {
        Scene scene = new Scene();
        Engine.Touch(scene.player, scene.levelTrigger);
        Collider pickup = scene.level.enemies[0].GetComponent<Collider>();
        // A child tagged Player under the player; its touch is expected not to count, only the
        // root player's does.
        Collider rider = Scene.Make("Rider", scene.player.transform, true, "Player").AddComponent<BoxCollider>();

        Engine.Touch(rider, pickup);
        Assert.Equal(0, CollectableInfo.CollectableCount);
        Engine.Touch(scene.player, pickup);
        // The repeat sends nothing, because the first touch deactivates the pickup and
        // Engine.Touch skips colliders on inactive objects.
        Engine.Touch(scene.player, pickup);
        Assert.Equal(1, CollectableInfo.CollectableCount);
        Assert.False(pickup.gameObject.activeSelf);
        // With this pickup's icon destroyed, exactly one icon is expected to stay active.
        Assert.Single(GameObject.FindObjectsOfType<bl_IconItem>());
    }

    [Fact]
    public void ParkingCountsVehiclesInside()
    {
        Engine.Clear();
        Collider spot = Scene.Make("Spot").AddComponent<BoxCollider>();
        spot.gameObject.AddComponent<ParkingTrigger>();
        Collider car = Scene.Make("Car", null, true, "Vehicle").AddComponent<BoxCollider>();
        // Reset by hand because Engine.Clear leaves this static as it was.
        ParkingInfo.parkingCount = 0;

        Engine.Touch(car, spot);
        // An untagged collider is expected to leave the count alone; only the Vehicle-tagged car
        // counts, and Part takes it back out.
        Engine.Touch(Scene.Make("Walker").AddComponent<BoxCollider>(), spot);
        Assert.Equal(1, ParkingInfo.parkingCount);
        Engine.Part(car, spot);
        Assert.Equal(0, ParkingInfo.parkingCount);
    }

    [Fact]
    public void HealthPickupsHealBelowTheCapAndItemsLeaveTheMinimap()
    {
        Scene scene = new Scene();
        Health health = scene.player.GetComponent<Health>();
        Collider pack = Scene.Make("Pack", null, true, "HealthPickup").AddComponent<BoxCollider>();
        health.health = 100;
        Engine.Touch(scene.player, pack);
        // From 100, one pack is expected to add a random amount landing between 125 and 139; at
        // 460 it is expected to add nothing.
        Assert.InRange(health.health, 125, 139);
        health.health = 460;
        Engine.Touch(scene.player, pack);
        Assert.Equal(460, health.health);

        Collider item = Scene.Make("Item", null, true, "Item").AddComponent<BoxCollider>();
        item.gameObject.AddComponent<bl_MiniMapItem>();
        // Touching an Item-tagged object is expected to take its minimap icon away.
        Engine.Touch(scene.player, item);
        Assert.Single(GameObject.FindObjectsOfType<bl_IconItem>());
    }

    [Fact]
    public void DeathFailsATimedLevelAndIsWastedOtherwise()
    {
        Scene scene = new Scene();
        // No level has been entered, so death is expected to show the wasted dialog rather than
        // the failed one.
        scene.player.gameObject.AddComponent<MissionFailed>();
        scene.player.GetComponent<Health>().health = 0;
        Engine.Step(0.1f);
        GameManager manager = scene.manager;
        Assert.True(manager.wastedDialog.activeSelf);
        Assert.False(manager.levelFialedDialog.activeSelf || manager.pauseButton.activeSelf);
        Assert.Contains("interstitial", scene.output.ToString());
        manager.Menu();
        Scene.Run(2.1f);
        Assert.Equal("Menu", SceneManager.requested);

        scene = new Scene();
        manager = scene.manager;
        // The stored total is what the failed dialog is expected to show as its earnings.
        PlayerPrefs.SetInt("TotalEarning", 600);
        Engine.Touch(scene.player, scene.levelTrigger);
        manager.OKbuttonClick();
        // Added while the player is active, so its Awake and OnEnable run at once.
        scene.player.gameObject.AddComponent<MissionFailed>();
        scene.player.GetComponent<Health>().health = 0;
        Engine.Step(0.1f);
        Assert.True(manager.levelFialedDialog.activeSelf);
        Assert.False(manager.wastedDialog.activeSelf || manager.pauseButton.activeSelf);
        Assert.Equal("$ 600", Scene.Earnings(manager.levelFialedDialog));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("interstitial", scene.output.ToString());
    }

    [Fact]
    public void PauseResumeAndTheSceneButtons()
    {
        Scene scene = new Scene();
        GameManager manager = scene.manager;
        manager.PasueButtonClick();
        Assert.True(manager.pasuePanel.activeSelf && Time.timeScale < 0.001f);
        Assert.Contains("video ad", scene.output.ToString());
        manager.Resume();
        Assert.False(manager.pasuePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        manager.Restart();
        Assert.True(manager.loading.activeSelf);
        // Loading is expected to take about two seconds: nothing is requested after 1.9 s, the
        // scene after 2.1 s.
        Scene.Run(1.9f);
        Assert.Null(SceneManager.requested);
        Scene.Run(0.2f);
        Assert.Equal("GamePlayRCC", SceneManager.requested);

        scene = new Scene();
        scene.manager.Menu();
        Assert.True(scene.manager.loading.activeSelf);
        Assert.Contains("banner hidden", scene.output.ToString());
        Scene.Run(2.1f);
        Assert.Equal("Menu", SceneManager.requested);

        scene = new Scene();
        LevelSelcectionScript.selectedLevelNumber = 8;
        scene.manager.NextButtonClick();
        Scene.Run(2.1f);
        Assert.Equal(9, LevelSelcectionScript.selectedLevelNumber);
        Assert.Equal("GamePlayRCC", SceneManager.requested);

        scene = new Scene();
        // From level 9, Next is expected to load nothing and print the all-levels message instead,
        // leaving the level at 9.
        LevelSelcectionScript.selectedLevelNumber = 9;
        scene.manager.NextButtonClick();
        Scene.Run(2.1f);
        Assert.Equal(9, LevelSelcectionScript.selectedLevelNumber);
        Assert.Null(SceneManager.requested);
        Assert.Contains("All Levels COmpleted!", scene.output.ToString());
    }

    [Fact]
    public void AMissionPointStartsItsMissionAndMarksItsIcon()
    {
        Engine.Clear();
        GameUI gameUI = Scene.Make("HUD").AddComponent<GameUI>();
        gameUI.missionObjectiveIcon = Scene.Make("Objective icon", null, false);
        gameUI.activeMissionIcon = Scene.Make("Active mission icon");
        Transform points = Scene.Make("Mission points").transform;
        Collider[] triggers = new Collider[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject point = Scene.Make("Mission point", points);
            Scene.Make("Objective", point.transform, false).AddComponent<MissionObjective>();
            triggers[i] = point.AddComponent<BoxCollider>();
            point.AddComponent<bl_MiniMapItem>();
            point.AddComponent<MissionPoint>().missionID = i;
        }
        // The icons are root objects made in point order, and FindObjectsOfType keeps that order,
        // so icons[i] belongs to point i.
        Image[] icons = GameObject.FindObjectsOfType<bl_IconItem>().Select(icon => icon.GetComponent<Image>()).ToArray();
        Engine.Step(0.1f);

        Engine.Touch(Scene.Make("Player", null, true, "Player").AddComponent<BoxCollider>(), triggers[1]);

        // Entering point 1 is expected to disable its trigger, hide the other point and swap the
        // HUD's active-mission icon for the objective icon.
        Assert.False(triggers[1].enabled || triggers[0].gameObject.activeSelf || gameUI.activeMissionIcon.activeSelf);
        Assert.True(triggers[1].transform.GetChild(0).gameObject.activeSelf && gameUI.missionObjectiveIcon.activeSelf);
        Assert.All(icons, icon => Assert.True(icon.enabled));
        // Only the entered point's icon changes colour, to a red of 0; point 0's keeps the default
        // white, red 1.
        Assert.Equal(0, icons[1].color.r);
        Assert.Equal(1, icons[0].color.r);
    }

    [Fact]
    public void ObjectiveDialogsUnfreezeAndStartTheTimer()
    {
        Scene scene = new Scene();
        GameManager manager = scene.manager;
        Engine.Touch(scene.player, scene.levelTrigger);
        Time.timeScale = 0;
        manager.pauseButton.SetActive(false);
        manager.ObjectiveOk();
        Assert.Equal(1, Time.timeScale);
        Assert.False(manager.levelObjective.activeSelf);
        Assert.True(manager.pauseButton.activeSelf);

        // StartCoroutine runs the routine to its first yield at once; after 3.1 s it is expected
        // to freeze time again.
        manager.StartCoroutine(manager.EnableFinishObjectiv());
        Scene.Run(3.1f);
        Assert.Equal(0, Time.timeScale);

        manager.timeText.enabled = false;
        // Closing the finish objective while the countdown text is off; after the rerun, time runs
        // and the countdown already reads 1:11.
        manager.FinishbjectiveOk();
        manager.StartCoroutine(manager.EnableFinishObjectiv());
        Scene.Run(3.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.True(manager.timeText.enabled);
        Assert.Equal("1:11", manager.timeText.text);
    }

    [Fact]
    public void SoundsPlayAsTheirSettingsSay()
    {
        Scene scene = new Scene();
        AudioSource music = scene.manager.gameObject.AddComponent<AudioSource>();
        PlayerPrefs.SetInt("PlayMusic", 1);
        scene.manager.PlayOneShot();
        Assert.False(music.isPlaying);
        PlayerPrefs.SetInt("PlayMusic", 2);
        scene.manager.PlayOneShot();
        Assert.True(music.isPlaying);

        GameObject menu = Scene.Make("Menu sound");
        AudioSource click = menu.AddComponent<AudioSource>();
        menu.AddComponent<MenuSound>().PlayOneShot();
        Assert.True(click.isPlaying);

        GameObject blood = Scene.Make("Blood", null, false);
        AudioSource scream = blood.AddComponent<AudioSource>();
        AudioClip[] clips = { new AudioClip(), new AudioClip() };
        blood.AddComponent<BloodParticles>().deathSoundClips = clips;
        HashSet<AudioClip> played = new HashSet<AudioClip>();
        // Each SetActive(true) on the inactive root propagates OnEnable, with Awake only the first
        // time. Each activation is expected to set a death clip, and over 40 activations both
        // clips are expected to appear.
        for (int i = 0; i < 40; i++)
        {
            blood.SetActive(true);
            played.Add(scream.clip);
            blood.SetActive(false);
        }
        Assert.True(scream.isPlaying);
        Assert.Equal(clips.ToHashSet(), played);
    }

    [Fact]
    public void AHydrantHitByThePlayerOrAThiefSpraysForFiveSeconds()
    {
        Engine.Clear();
        GameObject spray = Scene.Make("Spray");
        spray.AddComponent<AudioSource>();
        GameObject hydrant = Scene.Make("Hydrant");
        hydrant.transform.position = new Vector3(3, 0, 4);
        MeshRenderer body = hydrant.AddComponent<MeshRenderer>();
        Collider hydrantCollider = hydrant.AddComponent<BoxCollider>();
        hydrant.AddComponent<HydrantCollision>().hoseParticles = spray;

        // A Vehicle-tagged hit is expected to leave the hydrant whole; the Thief-tagged one turns
        // off its renderer and collider.
        Engine.Collide(Scene.Make("Car", null, true, "Vehicle").AddComponent<BoxCollider>(), hydrantCollider);
        Assert.True(body.enabled);
        Engine.Collide(Scene.Make("Thief", null, true, "Thief").AddComponent<BoxCollider>(), hydrantCollider);
        Assert.False(body.enabled || hydrantCollider.enabled);
        AudioSource[] sprays = GameObject.FindObjectsOfType<AudioSource>();
        // Instantiate appends the spray copy to Engine.objects last, so FindObjectsOfType lists it
        // second, placed at the hydrant's x of 3.
        Assert.Equal(2, sprays.Length);
        Assert.Equal(3, sprays[1].transform.position.x);

        // Checked either side of five seconds, at 4.9 s and 5.1 s, leaving room for float rounding
        // in the summed frame times.
        Scene.Run(4.9f);
        Assert.Equal(2, GameObject.FindObjectsOfType<AudioSource>().Length);
        Scene.Run(0.2f);
        Assert.Single(GameObject.FindObjectsOfType<AudioSource>());
    }

    [Fact]
    public void AnImageStaysThenFadesThenHides()
    {
        Engine.Clear();
        GameObject fade = Scene.Make("Fade", null, false);
        Image image = fade.AddComponent<Image>();
        fade.AddComponent<ImageFade>();
        fade.SetActive(true);

        // The image is expected to stay opaque for 0.9 s. The engine's CrossFadeAlpha jumps
        // straight to its target, so by 1.5 s the alpha reads 0 while the object is still shown,
        // and by 2.1 s the object is hidden.
        Scene.Run(0.9f);
        Assert.Equal(1, image.color.a);
        Scene.Run(0.6f);
        Assert.Equal(0, image.color.a);
        Assert.True(fade.activeSelf);
        Scene.Run(0.6f);
        Assert.False(fade.activeSelf);
    }

    [Fact]
    public void OnlyThePlayerStartsTheJailAnimation()
    {
        Engine.Clear();
        GameObject jail = Scene.Make("Jail");
        Collider gate = jail.AddComponent<BoxCollider>();
        Animator animator = jail.AddComponent<Animator>();
        jail.AddComponent<JailAnimation>();

        Engine.Touch(Scene.Make("Thief", null, true, "Thief").AddComponent<BoxCollider>(), gate);
        Assert.Null(animator.trigger);
        Engine.Touch(Scene.Make("Player", null, true, "Player").AddComponent<BoxCollider>(), gate);
        Assert.Equal("playJailAnimations", animator.trigger);
    }

    [Fact]
    public void TwoLightsBlinkInTurnEveryHalfSecond()
    {
        Engine.Clear();
        GameObject[] lights = { Scene.Make("Red light"), Scene.Make("Blue light") };
        // Made inactive so that the lights are assigned before SetActive(true) sends Awake and
        // OnEnable.
        GameObject blinker = Scene.Make("Blinker", null, false);
        blinker.AddComponent<LightBlink>().lights = lights;
        blinker.SetActive(true);

        string shown = "";
        for (int frame = 0; frame < 30; frame++)
        {
            Engine.Step(0.1f);
            Assert.NotEqual(lights[0].activeSelf, lights[1].activeSelf);
            shown += lights[0].activeSelf ? "0" : "1";
        }
        // Splits the frame string into runs of one light. Runs of 4 to 6 frames of 0.1 s are about
        // half a second, allowing a frame either way. The first and last runs are cut by the
        // 30-frame window, so they are skipped.
        int[] runs = Regex.Matches(shown, "0+|1+").Select(run => run.Length).ToArray();
        Assert.True(runs.Length >= 6, shown);
        Assert.All(runs.Skip(1).SkipLast(1), length => Assert.InRange(length, 4, 6));
    }

    [Fact]
    public void AnObjectRotatesByAxisAndSpeedEverySecond()
    {
        Engine.Clear();
        ObjectRotation spinner = Scene.Make("Spinner").AddComponent<ObjectRotation>();
        spinner.rotationAxis = new Vector3(0, 1, 0);
        spinner.rotateSpeed = 45;
        Scene.Run(2);
        // 45° a second for 2 s gives 90° about y; the quaternion holds the half angle, so y = sin
        // 45° and w = cos 45°.
        Assert.Equal(MathF.Sin(MathF.PI / 4), spinner.transform.rotation.y, 3);
        Assert.Equal(MathF.Cos(MathF.PI / 4), spinner.transform.rotation.w, 3);
    }

    [Fact]
    public void AnObjectTurnsTowardTheTouchWhileItIsHeld()
    {
        Engine.Clear();
        Transform turner = Scene.Make("Turner").AddComponent<RotateTowardsTouch>().transform;
        turner.GetComponent<RotateTowardsTouch>().strength = 100;
        Input.mousePosition = new Vector3(800, 400, 0);
        Input.heldButton = 0;
        Engine.Step(0.1f);
        // No MainCamera exists yet, so holding the button is expected to leave the rotation at
        // identity.
        Assert.Equal(1, turner.rotation.w);

        Scene.Make("Camera", null, true, "MainCamera").AddComponent<Camera>().transform.position = new Vector3(0, 10, 0);
        Input.heldButton = -1;
        Engine.Step(0.1f);
        Assert.Equal(1, turner.rotation.w);
        Input.heldButton = 0;
        Engine.Step(0.1f);
        // The pointer at (800, 400) maps to viewport (1, 0.5), and the object at the origin, 10
        // units below the camera, to (0.5, 0.5), so the touch lies straight to its right. A
        // quarter turn about y is expected, with y = −sin 45° and w = cos 45°.
        Assert.Equal(-MathF.Sin(MathF.PI / 4), turner.rotation.y, 3);
        Assert.Equal(MathF.Cos(MathF.PI / 4), turner.rotation.w, 3);
    }
}

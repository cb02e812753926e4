using IntenseTPS.Common;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The gameplay scene on a fresh engine, as the example builds it: the GameManager and its UI, a
/// Collectable level with two pickups, a MissionObjective and the root player. What the game prints
/// is kept in output.
/// </summary>
public class Scene
{
    public StringWriter output = new StringWriter();
    public GameManager manager;
    public LevelInfo level;
    public Collider levelTrigger;
    public Collider player;

    public Scene()
    {
        Engine.Clear();
        Console.SetOut(output);
        PlayerPrefs.SetInt("Vehicle", 2);
        PlayerPrefs.SetInt("UnlockedLevel", 2);
        LevelSelcectionScript.selectedLevelNumber = 1;
        // As the last scene's end dialog left them.
        Time.timeScale = 0;
        AudioListener.volume = 0;

        GameObject managerObject = Make("GameManager", null, false);
        manager = managerObject.AddComponent<GameManager>();
        manager.BikeList = new[] { Make("Bike", null, false), Make("Car", null, false) };
        manager.timeText = Make("TimeText").AddComponent<Text>();
        manager.objectIveText = Make("ObjectiveText").AddComponent<Text>();
        manager.loading = Make("Loading");
        manager.pauseButton = Make("PauseButton", null, false);
        manager.howToStartMissions = Make("HowToStart", null, false);
        manager.pasuePanel = Make("PausePanel", null, false);
        manager.levelObjective = Make("LevelObjective", null, false);
        manager.levelTimeUp = Make("TimeUp", null, false);
        manager.levelCompleteDialog = Dialog();
        manager.allLevelsCompleteDialog = Dialog();
        manager.levelFialedDialog = Dialog();
        manager.wastedDialog = Dialog();
        managerObject.SetActive(true);

        GameObject levelObject = Make("Level", null, true, "Level");
        levelTrigger = levelObject.AddComponent<BoxCollider>();
        levelObject.AddComponent<bl_MiniMapItem>();
        Make("Marker", levelObject.transform);
        level = levelObject.AddComponent<LevelInfo>();
        level.objectiveText = "Collect both";
        level.levelTime = 75;
        level.enemiesParent = Make("Pickups", null, false);
        level.enemies = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            level.enemies[i] = Make("Pickup", level.enemiesParent.transform);
            level.enemies[i].AddComponent<BoxCollider>();
            level.enemies[i].AddComponent<bl_MiniMapItem>();
            level.enemies[i].AddComponent<Collectable>();
        }
        Make("MissionObjective").AddComponent<MissionObjective>();

        player = Make("Player", null, true, "Player").AddComponent<BoxCollider>();
        player.gameObject.AddComponent<Health>();
        player.gameObject.AddComponent<TriggerController>();
    }

    public static GameObject Make(string name, Transform parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.SetParent(parent);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// An end dialog whose child 1, its child 0 and that one's child 0 hold the earnings Text.
    /// </summary>
    static GameObject Dialog()
    {
        GameObject dialog = Make("Dialog", null, false);
        Make("Title", dialog.transform);
        Make("Earning", Make("Box", Make("Panel", dialog.transform).transform).transform).AddComponent<Text>();
        return dialog;
    }

    public static string Earnings(GameObject dialog)
    {
        return dialog.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text;
    }

    /// <summary>
    /// Frames of 0.1 s for the given seconds.
    /// </summary>
    public static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 10); frame++)
        {
            Engine.Step(0.1f);
        }
    }
}

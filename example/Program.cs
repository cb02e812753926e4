// Unity can't run here, so this program does the engine's and the player's part: it builds
// the gameplay scene "GamePlayRCC" from the project's classes, plays a Collectable level through and
// prints what happens.
using IntenseTPS.Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// What the menu would have set.
PlayerPrefs.SetInt("Vehicle", 1);
PlayerPrefs.SetInt("UnlockedLevel", 2);
LevelSelcectionScript.selectedLevelNumber = 1;

// Each new GameObject joins Engine.objects at once, so it takes part in frames, contacts and
// FindObjectsOfType. Parenting comes before SetActive, so a child made under an inactive parent is
// out of the hierarchy from the start and its scripts get no Awake until that parent is activated.
GameObject Make(string name, Transform parent = null, bool active = true)
{
    GameObject made = new GameObject(name);
    made.transform.SetParent(parent);
    made.SetActive(active);
    return made;
}

// A dialog whose child 1, its child 0 and that one's child 0 hold the earnings Text.
GameObject Dialog(string name)
{
    GameObject dialog = Make(name, null, false);
    // Title is added first so that Panel becomes child 1, the index the level-complete line reads.
    Make("Title", dialog.transform);
    Make("Text", Make("Box", Make("Panel", dialog.transform).transform).transform).AddComponent<Text>();
    return dialog;
}

// Made inactive so that AddComponent does not send Awake and OnEnable before the fields below are
// set; the SetActive(true) at the end sends both with every reference in place, and Start waits
// for the first Engine.Step.
GameObject managerObject = Make("GameManager", null, false);
GameManager manager = managerObject.AddComponent<GameManager>();
manager.BikeList = new[] { Make("Bike", null, false) };
manager.timeText = Make("TimeText").AddComponent<Text>();
manager.objectIveText = Make("ObjectiveText").AddComponent<Text>();
manager.loading = Make("Loading");
manager.pauseButton = Make("PauseButton", null, false);
manager.howToStartMissions = Make("HowToStart", null, false);
manager.pasuePanel = Make("PausePanel", null, false);
manager.levelObjective = Make("LevelObjective", null, false);
manager.levelTimeUp = Make("TimeUp", null, false);
manager.levelCompleteDialog = Dialog("LevelComplete");
manager.allLevelsCompleteDialog = Dialog("AllLevelsComplete");
manager.levelFialedDialog = Dialog("LevelFailed");
manager.wastedDialog = Dialog("Wasted");
managerObject.SetActive(true);

GameObject level = Make("Level");
level.tag = "Level";
Collider levelTrigger = level.AddComponent<BoxCollider>();
level.AddComponent<bl_MiniMapItem>();
Make("Marker", level.transform);
LevelInfo levelInfo = level.AddComponent<LevelInfo>();
levelInfo.levelType = LevelType.Collectable;
levelInfo.objectiveText = "Collect both packages before the time runs out";
levelInfo.levelTime = 75;
// The inactive parent keeps the packages out of the hierarchy: Engine.Touch ignores them until
// something activates Packages.
levelInfo.enemiesParent = Make("Packages", null, false);
levelInfo.enemies = new GameObject[2];
for (int i = 0; i < 2; i++)
{
    levelInfo.enemies[i] = Make("Package " + i, levelInfo.enemiesParent.transform);
    levelInfo.enemies[i].AddComponent<BoxCollider>();
    levelInfo.enemies[i].AddComponent<bl_MiniMapItem>();
    levelInfo.enemies[i].AddComponent<Collectable>();
}
Make("MissionObjective").AddComponent<MissionObjective>();

GameObject player = Make("Player");
player.tag = "Player";
Collider playerCollider = player.AddComponent<BoxCollider>();
player.AddComponent<Health>();
player.AddComponent<TriggerController>();

// Frames of 0.1 s; the time text is shown once a second while it counts.
void Play(float seconds)
{
    for (int frame = 0; frame < seconds * 10; frame++)
    {
        Engine.Step(0.1f);
        // Frames 9, 19 and so on end each whole second. After a scene request Engine.EndScene has
        // emptied the scene, so the stale text is not printed.
        if (frame % 10 == 9 && manager.timeText.enabled && SceneManager.requested == null)
        {
            Console.WriteLine("Time: " + manager.timeText.text);
        }
    }
}

Play(1);
Console.WriteLine("The player drives into the level.");
// OnTriggerEnter reaches the player's scripts with the level's collider and the level's scripts
// with the player's.
Engine.Touch(playerCollider, levelTrigger);
Console.WriteLine("Objective: " + manager.objectIveText.text);
manager.OKbuttonClick();
Play(3);
foreach (GameObject package in levelInfo.enemies)
{
    Console.WriteLine("The player picks up " + package.name + "; collected:");
    Engine.Touch(playerCollider, package.GetComponent<Collider>());
    Play(2);
}
// Polls a second at a time, as completion is expected some frames after the last pickup rather
// than on the touch.
while (!manager.levelCompleteDialog.activeSelf)
{
    Play(1);
}
Console.WriteLine("Level complete: " + manager.levelCompleteDialog.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text);
Console.WriteLine("The player clicks Next.");
manager.NextButtonClick();
while (SceneManager.requested == null)
{
    Play(1);
}
// LoadSceneAsync emptied the engine's object and coroutine lists, but statics such as requested
// and selectedLevelNumber outlive it.
Console.WriteLine("Next scene: " + SceneManager.requested + ", level " + LevelSelcectionScript.selectedLevelNumber);

/*
 * Runs one level scene. It picks the player vehicle from saved preferences, shows the objective
 * and a countdown, and drives a coroutine loop that waits for MissionObjective.LevelComplete
 * before showing the completion dialog. UI button handlers pause, resume, restart or leave the
 * scene, and most of them set Time.timeScale back to 1. LevelFailed, Wasted and TimeUp freeze time
 * and mute audio. LoadLevel takes a LevelInfo, copies its time limit into the countdown and turns
 * on its objective and enemies, but the countdown only runs after an objective OK handler sets
 * canCalculateTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    private RCC_Camera rccCam; // RCC Camera;


    private int m_RoundNumber;              // Which round the game is currently on.
    private WaitForSeconds m_StartWait;     // Used to have a delay whilst the round starts.
    private WaitForSeconds m_EndWait;       // Used to have a delay whilst the round or game ends.
    public GameObject playercar;

    public GameObject[] BikeList; // Car Selection 

    public GameObject Loader;
    public GameObject howToStartMissions;
    public GameObject prisonerParent;
    public GameObject playerCarSpawnPointParent;

    public GameObject pasuePanel;
    public GameObject pauseButton;
    public GameObject loading;
    public GameObject levelCompleteDialog;
    public GameObject allLevelsCompleteDialog;
    public GameObject levelFialedDialog;
    public GameObject wastedDialog;
    public GameObject levelTimeUp;
    public GameObject levelObjective;
    public Text objectIveText;
    public GameObject fadeImage;
    public GameObject missionPassedPanel;

    // Level Time
    public float[] levelTime;

    public Text timeText;
    private float myTime;

    /// <summary>
    /// Static handle, set in Awake, that other scripts use to reach this scene's manager; a later
    /// Awake replaces it.
    /// </summary>
    public static GameManager instance;

    float m_StartDelay = 3f;
    float m_EndDelay = 3f;

    Transform arrow;

    bool isGameOver;
    bool canCalculateTime;
    bool ObjectiveOkClick;
    bool finishObjectiveOkClick;
    bool canStartLevel;
    [HideInInspector]
    int enemyRand;
    int hitCount = 0;

    // LEVEL NUMBER
    int levelNumber;

    GameObject[] pendulums;
    LevelInfo levelInfo;
    GameObject activeLevel;
    List<GameObject> prisoners;
    List<GameObject> prisonerDestinationPoints;
    List<GameObject> missionDataPointsList;

    // Use this for initialization
    void Awake()
    {
        // The saved Vehicle value counts from 1, so a value of 1 selects BikeList[0]; it must lie
        // between 1 and BikeList.Length.
        playercar = BikeList[PlayerPrefs.GetInt("Vehicle") - 1];

        isGameOver = false;
        ObjectiveOkClick = false;
        canCalculateTime = false;
        canStartLevel = false;
        timeText.enabled = false;
        
        prisoners = new List<GameObject>();
        prisonerDestinationPoints = new List<GameObject>();
        instance = this;
        Initialize();
        // LevelComplete, LevelFailed, Wasted and TimeUp leave volume and time scale at 0, so both
        // are set back here when the scene reloads.
        AudioListener.volume = 1;

        levelNumber = LevelSelcectionScript.selectedLevelNumber;

        Time.timeScale = 1;
    }

    // Use this for initialization
    void Start()
    {
        AdsController.instance.ShowBannerTL();

        // Both waits are built once and reused. They count scaled time, so they make no progress
        // while timeScale is 0.
        m_StartWait = new WaitForSeconds (m_StartDelay);
		m_EndWait = new WaitForSeconds (m_EndDelay);
		StartCoroutine (GameLoop ());
    }

    // Update is called once per frame
    void Update()
    {
		// Stays false until OKbuttonClick or FinishbjectiveOk runs, and LoadGame sets it false
		// again, so the timer stops during scene changes.
		if(canCalculateTime)
        {
            TimeCalculation();
        }
    }

    void Initialize()
    {
        loading.SetActive(false);
        pauseButton.SetActive(true);
        playercar.SetActive(true);
        howToStartMissions.SetActive(true);
    }

    void DisableControls()
    {
    }

    //On Ok Button Click for Level Objective
    public void OKbuttonClick()
    {
        Time.timeScale = 1;
        ObjectiveOkClick = true;

        levelObjective.SetActive(false);

        canCalculateTime = true;
    }

    public void Restart()
    {
        Time.timeScale = 1;

        loading.SetActive(true);
        StartCoroutine(LoadGame("GamePlayRCC"));
    }

    public void PasueButtonClick()
    {
        UnityAdsHelper.ShowAd();
        pasuePanel.SetActive(true);
        // This tiny but nonzero scale nearly stops scaled time, which halts the countdown and any
        // scaled waits until Resume sets it back to 1.
        Time.timeScale = 0.00001f;
    }

    public void Menu()
    {
        Time.timeScale = 1;

        UnityAdsHelper.ShowAd();
        AdmobScript.instance.HideBannerView();

        loading.SetActive(true);
          
        StartCoroutine(LoadGame("Menu"));
    }

    // Time Calculations
    void TimeCalculation()
    {
        // Once myTime drops below zero, TimeUp fires once and isGameOver stops further counting.
        if ((myTime >= 0) && (isGameOver == false))
        {
            myTime -= Time.deltaTime;

            if(myTime < 60)
            {
                // Below one minute only whole seconds are shown; for example, 42.9 displays as
                // 42Sec.
                timeText.text = ((int)myTime).ToString() + "Sec";
            }
            else
            {
                // For example, 125.7 truncates to 125, giving 125/60 = 2 and 125%60 = 5, which
                // displays as 2:05.
                timeText.text = string.Format("{0}:{1:00}", (int)myTime / 60, (int)myTime % 60);
            }
        }
        else if (isGameOver == false)
        {
            TimeUp();
            isGameOver = true; 
        }
    }

    //Onn pause button click Popup
    public void Resume()
    {
        Time.timeScale = 1;
        pasuePanel.SetActive(false);
    }

    public void NextButtonClick()
    {
        Time.timeScale = 1;
        // Level numbers up to 8 advance to the next level and reload; from 9 upward the button
        // only logs.
        if (LevelSelcectionScript.selectedLevelNumber<=8)
        {
            LevelSelcectionScript.selectedLevelNumber++;
            StartCoroutine(LoadGame("GamePlayRCC"));
        }
        else
        {
            print("All Levels COmpleted!");
        }
    }

    // On LevelComplete 
    public void LevelComplete()
    {
        Time.timeScale = 0;
        AudioListener.volume = 0;

        print("selectedLevel: " + LevelSelcectionScript.selectedLevelNumber + "UnlockedPref: " + PlayerPrefs.GetInt("UnlockedLevel"));
        PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 300);
        
        // A level unlocks the next one only when it is the newest unlocked one. For example, with
        // level 3 selected and UnlockedLevel at 4, UnlockedLevel becomes 5. Replaying an older
        // level still pays 300.
        if (LevelSelcectionScript.selectedLevelNumber<=8 && LevelSelcectionScript.selectedLevelNumber == PlayerPrefs.GetInt("UnlockedLevel") - 1)
        {
            PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
        }

        UpdateEarning(levelCompleteDialog);
        
        // Level 11 shows the all-levels dialog instead of the normal one; both dialogs get the
        // updated total.
        if(LevelSelcectionScript.selectedLevelNumber == 11)
        {
            UpdateEarning(allLevelsCompleteDialog);
            allLevelsCompleteDialog.SetActive(true);
        }
        else
        {
            levelCompleteDialog.SetActive(true);
        }

        // The lists are emptied, not replaced, so callers that already hold them from the getters
        // see them emptied.
        prisoners.Clear();
        prisonerDestinationPoints.Clear();
    }

    void UpdateEarning(GameObject dialogue)
    {
        // The dialog must have a second child whose first grandchild's first child carries the
        // Text component, or this lookup throws.
        dialogue.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = "$ " + PlayerPrefs.GetInt("TotalEarning").ToString();
    }
    //Show Level Failed dilaog on Failable Condition
    public void LevelFailed()
    {
        AdmobScript.instance.ShowInterstital();
        pauseButton.SetActive(false);
        Time.timeScale = 0;
        AudioListener.volume = 0;

        UpdateEarning(levelFialedDialog);

        levelFialedDialog.SetActive(true);
    }

    //On Death or dead
    public void Wasted()
    {
        AdmobScript.instance.ShowInterstital();
        pauseButton.SetActive(false);
        Time.timeScale = 0;
        AudioListener.volume = 0;
        print("Wasted");
        wastedDialog.SetActive(true);
    }

    // Return Coroutines
    IEnumerator GameLoop ()
	{
        // The three phases run in order, each finishing before the next begins.
        yield return StartCoroutine(RoundStarting());

		yield return StartCoroutine (RoundPlaying ());

        yield return StartCoroutine(RoundEnding());

        // Starts a fresh loop rather than looping in place, so this coroutine ends while a new one
        // begins.
        StartCoroutine(GameLoop());
    }

    void SpawnCars()
    {

    }

    // Coroutine for the start of Level * Spawn and disable Functions
    IEnumerator RoundStarting()
	{
        // Spawn the cars for duel ready to start.
        SpawnCars();

        // Turn off Input Control of User ******

        DisableControls();

        yield return m_StartWait;
    }

    // Coroutine * Till The Level Is Playing
    IEnumerator RoundPlaying()
	{
        EnableControls();

        // Polls the static flag once per frame; the loop has no timeout.
        while (!MissionObjective.LevelComplete)
        {
            yield return null;
            //if cars dont reach the target level complete dialog wont appear.
        }
    }

    // Turn On Input Control of User ******
    void EnableControls()
    {
    }

    IEnumerator RoundEnding()
    {
        yield return m_EndWait;

        // Turn off Input Control of User ******
        DisableControls();

        // LevelComplete sets timeScale to 0, so the scaled wait after it only finishes once a
        // button handler sets time back to 1.
        LevelComplete();
 
        yield return m_EndWait;
    }

    public void ObjectiveOk()
    {
        Time.timeScale = 1;
        levelObjective.SetActive(false);
        pauseButton.SetActive(true);
    }
    /// <summary>
    /// Besides letting the countdown run, this sets finishObjectiveOkClick, which
    /// EnableFinishObjectiv checks when deciding whether to freeze time.
    /// </summary>
    public void FinishbjectiveOk()
    {
        finishObjectiveOkClick = true;
        canCalculateTime = true;
        timeText.enabled = true;
        Time.timeScale = 1;
    }

    public void PlayOneShot()
    {
        // The click sound plays only when the PlayMusic preference equals 2.
        if (PlayerPrefs.GetInt("PlayMusic") == 2)
            gameObject.GetComponent<AudioSource>().Play();
    }
    IEnumerator LoadGame(string levelName)
    {
        // Scaled-time delay; callers set timeScale to 1 before starting this, and the countdown
        // stops so that TimeUp can't freeze the wait.
        canCalculateTime = false;
        yield return new WaitForSeconds(2);
        SceneManager.LoadSceneAsync(levelName);
    }
    /// <summary>
    /// Both branches return the field's value, so the result is null exactly when no car is set;
    /// the other getters follow the same pattern.
    /// </summary>
    public GameObject getActivePlayer()
    {
        if (playercar != null)
        {
            return playercar;
        }
        else
        {
            return null;
        }
    }

    public List<GameObject> getActivePrisoners()
    {
        if (prisoners != null)
        {
            return prisoners;
        }
        else
        {
            return null;
        }
    }
    public List<GameObject> getPrisonerDestinationPoints()
    {
        if (prisonerDestinationPoints != null)
        {
            return prisonerDestinationPoints;
        }
        else
        {
            return null;
        }
    }
    public GameObject getFadeImage()
    {
        return fadeImage;
    }

    public GameObject getPrisonerParent()
    {
        return prisonerParent;
    }
    public Transform getArrow()
    {
        return arrow;
    }
    /// <summary>
    /// After 3 seconds of scaled time, freezes the game unless FinishbjectiveOk has already been
    /// clicked.
    /// </summary>
    public IEnumerator EnableFinishObjectiv()
    {
        yield return new WaitForSeconds(3);
        if (!finishObjectiveOkClick)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// TimeCalculation calls this once, when myTime drops below zero.
    /// </summary>
    public void TimeUp()
    {
        Time.timeScale = 0;
        AudioListener.volume = 0;
        levelTimeUp.SetActive(true);
    }

    /// <summary>
    /// The five listed level types all get the same setup; any other type only gets its objective
    /// text.
    /// </summary>
    public void LoadLevel(LevelInfo info)
    {
        levelInfo = info;

        objectIveText.text = levelInfo.objectiveText;

        // For Survival Mode
        if(info.levelType == LevelType.Survival)
        {
            UpdateMissionObjects(info);
        }

        // For Time Trial Mode
        if (info.levelType == LevelType.TimeTrial)
        {
            UpdateMissionObjects(info);
        }

        // For Collectable Mode
        if (info.levelType == LevelType.Collectable)
        {
            UpdateMissionObjects(info);
        }

        // For Parking Mode
        if (info.levelType == LevelType.Parking)
        {
            UpdateMissionObjects(info);
        }

        // For KillTarget
        if (info.levelType == LevelType.KillTarget)
        {
            UpdateMissionObjects(info);
        }
    }

    void UpdateMissionObjects(LevelInfo info)
    {
        // Loads the countdown start value; it does not decrease until canCalculateTime is set.
        myTime = info.levelTime;

        // Enabling Timer
        timeText.enabled = true;
        timeText.gameObject.SetActive(true);

        if (info.objectivePoint != null)
        {
            info.objectivePoint.SetActive(true);
        }

        // Disable Minimap point
        info.GetComponent<bl_MiniMapItem>().DestroyItem(true);
        // Turns off the LevelInfo object's collider and first child; the object must have a
        // BoxCollider and a bl_MiniMapItem.
        info.gameObject.GetComponent<BoxCollider>().enabled = false;
        info.transform.GetChild(0).gameObject.SetActive(false);
        levelObjective.SetActive(true);
        info.enemiesParent.SetActive(true);
    }

    /// <summary>
    /// Lets other scripts check whether the countdown is currently running.
    /// </summary>
    public bool getCanCalculateTime()
    {
        return canCalculateTime;
    }
}

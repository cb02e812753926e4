/*
 * Starts a mission when the player enters this point's trigger: the trigger collider turns off,
 * the first child is activated, sibling points are hidden and every minimap icon image is turned
 * off. In the same trigger event the icon at missionID is tinted green and every icon image is
 * turned back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionPoint : MonoBehaviour
{
    private GameUI gameUI;
    private bl_IconItem[] items;
    private MissionObjective missionObjective;
    public int missionID;


    // Use this for initialization
    void Start()
    {

        gameUI = FindObjectOfType<GameUI>();
        // The first child must carry MissionObjective, and Start must run before any trigger so
        // gameUI is set.
        missionObjective = transform.GetChild(0).GetComponent<MissionObjective>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponent<BoxCollider>().enabled = false;
            EnableMissionObjective();
        }

        // Has to follow the first block, because items is only filled inside
        // EnableMissionObjective.
        if (other.gameObject.tag == "Player")
        {
            print("Mission Passed");
            items[missionID].gameObject.GetComponent<Image>().color = Color.green;
            foreach (bl_IconItem _item in items)
            {
                _item.gameObject.GetComponent<Image>().enabled = true;
            }
        }
    }

    private void EnableMissionObjective()
    {

        //Enable the first child of the mission point 
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        //Enable the mission icon
        gameUI.getMissionObjectiveIcon().SetActive(true);
        gameUI.getActiveMissionIcon().SetActive(false);
        //Disable all other points
        for (int i = 0; i < transform.parent.childCount; i++)
        {
            if (transform.parent.GetChild(i) != gameObject.transform)
            {
                transform.parent.GetChild(i).gameObject.SetActive(false);
            }
        }
        items = FindObjectsOfType<bl_IconItem>();
        foreach (bl_IconItem _item in items)
        {
            _item.gameObject.GetComponent<Image>().enabled = false;
        }

    }

    public bl_IconItem[] getItems()
    {
        return items;
    }


}

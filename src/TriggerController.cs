/*
 * Handles what this object touches: a Level zone hides and unmarks all other levels and loads the
 * touched one through GameManager, health pickups add 25 to 39 health, and items lose their
 * minimap icon.
 */
using IntenseTPS.Common;
using UnityEngine;

public class TriggerController : MonoBehaviour
{
    private LevelInfo levelInfo;



    void OnTriggerEnter(Collider other)
    {
        //Check for missions 
        if (other.gameObject.tag == "Level" && transform.parent == null)
        {
            levelInfo = other.GetComponent<LevelInfo>();
            // FindObjectsOfType returns only active objects, so levels hidden earlier are skipped.
            LevelInfo[] _levels = FindObjectsOfType<LevelInfo>();
            //Disable all other levels except thr current one
            foreach (LevelInfo _level in _levels)
            {
                if (_level.gameObject != other.gameObject)
                {
                    _level.gameObject.SetActive(false);
                    _level.gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                }
            }
            //Load the current level
            GameManager.instance.LoadLevel(levelInfo);
        }



        //Check for health pickups
        if (other.gameObject.tag == "HealthPickup" && GetComponent<Health>().health < 460)
        {
            // The check only needs health below 460, so adding up to 39 can push it past 460.
            GetComponent<Health>().health = GetComponent<Health>().health + UnityEngine.Random.Range(25, 40);
        }

        //Check for item pickups
        if (other.gameObject.tag == "Item")
        {
            other.gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
        }




    }







}

/*
 * When an object tagged Player or Thief hits the hydrant, the hydrant hides itself and turns off
 * its collider so it fires only once, then spawns a particle effect that is destroyed after five
 * seconds.
 */
using UnityEngine;


public class HydrantCollision : MonoBehaviour {

    public GameObject hoseParticles;

   
    void OnCollisionEnter(Collision other)
    {
        GameObject hose = null;
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Thief")
        {
            this.gameObject.GetComponent<MeshRenderer>().enabled = false;
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            hose = Instantiate(hoseParticles, transform.position, Quaternion.identity);
        }
        if(hose != null)
        {
            Destroy(hose, 5f);
        }
    }
}

/*
 * Spawns one extra wolf once both starting wolves are dead. It copies a hidden clone of the first
 * wolf to the second wolf's position, and Onetime keeps this from happening twice.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour {

    public GameObject[] wolfs;

    public GameObject Clone;


    public Transform wolf_Location;

    public bool Onetime;
	void Start ()
	{
        EnemyAiWolf.TotalDeath=0;
        Clone = Instantiate(wolfs[0], wolfs[0].transform.position, Quaternion.identity) as GameObject;
        Clone.SetActive(false);
        wolf_Location = wolfs[1].transform;
	}
	
	void Update ()
	{
        if (wolfs[0].GetComponent<EnemyAiWolf>().isDead && wolfs[1].GetComponent<EnemyAiWolf>().isDead && !Onetime)
        {
            
            // Activated first so the copy made next starts active.
            Clone.SetActive(true);
           Instantiate(Clone, wolf_Location.position, Quaternion.identity);
            Onetime = true;
        }
    }
}

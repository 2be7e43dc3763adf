using UnityEngine;
using System.Collections;

public class TrunkGenerator : MonoBehaviour {

    public GameObject[] Trunk;
    public GameObject MainTrunk;
    GameObject temp;
    int range;
	void Start () {

        StartCoroutine(Trunk_Generator());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator Trunk_Generator()
    {
        yield return new WaitForSeconds(1.5f);
        // Trunk must not be empty; the upper bound is exclusive.
        range = Random.Range(0, Trunk.Length);
        temp = Instantiate(MainTrunk, Trunk[range].transform.position, Trunk[range].transform.rotation) as GameObject;
        temp.SetActive(true);

        // Restarting itself spawns one trunk every 1.5s for as long as this object is active.
        StartCoroutine(Trunk_Generator());
    }  

}

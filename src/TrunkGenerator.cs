/*
 * Every 1.5 s, clones MainTrunk at the pose of a random Trunk entry and activates it, restarting
 * itself each time. The integer Random.Range excludes Trunk.Length, so every index is valid, but
 * an empty array throws.
 */
using UnityEngine;
using System.Collections;

public class TrunkGenerator : MonoBehaviour {

    public GameObject[] Trunk;
    public GameObject MainTrunk;
    GameObject copy;
    int pointIndex;
	void Start () {

        StartCoroutine(Trunk_Generator());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator Trunk_Generator()
    {
        yield return new WaitForSeconds(1.5f);
        pointIndex = Random.Range(0, Trunk.Length);
        copy = Instantiate(MainTrunk, Trunk[pointIndex].transform.position, Trunk[pointIndex].transform.rotation) as GameObject;
        copy.SetActive(true);

        StartCoroutine(Trunk_Generator());
    }  

}

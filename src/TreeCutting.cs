using UnityEngine;
using System.Collections;

public class TreeCutting : MonoBehaviour {

    public int totalHits;
    /// <summary>
    /// Shared by every tree and reset at their Start for each load; the fifth felled tree opens EndPoint.
    /// </summary>
    static int totalTargets;
    public GameObject EndPoint;
    bool standing = true;
    // Use this for initialization
    void Start () {
        totalTargets = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider obj)
	{

        if (obj.tag == "weapon")
        {

            totalHits += 1;
            if (totalHits > 4)
            {
                // Guards against adding a second Rigidbody or counting the same tree twice.
                if (standing == true)
                {
                    gameObject.AddComponent<Rigidbody>();
                    StartCoroutine("Kinametic_on");
                    standing = false;
                    totalTargets += 1;
                    if (totalTargets > 4)
                        EndPoint.SetActive(true);
                }
            }
        }

	}

    IEnumerator Kinametic_on()
    {
        // Freezes the fallen tree after five seconds of physics.
        yield return new WaitForSeconds(5);
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
    }

}

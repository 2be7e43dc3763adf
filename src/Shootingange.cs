using UnityEngine;
using System.Collections;

public class Shootingange : MonoBehaviour {
    public int totalHit = 0;
    /// <summary>
    /// Static: shared by all targets, counting falls range-wide; reset at their Start for each load.
    /// </summary>
    static int totalTargets = 0;
    public GameObject EndPoint;

    bool standing = true;
	// Use this for initialization
	void Start () {
	    totalTargets = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider obj) {
        if (obj.tag == "Bullet")
        {
            totalHit++;
            Destroy(obj.gameObject);
            // The eleventh hit drops the target; standing stops later hits counting it again.
            if (totalHit > 10 && standing == true)
            {
                totalTargets++;
                standing = false;
                gameObject.AddComponent<Rigidbody>();
                StartCoroutine("Kinametic_on");


                // The fifth fallen target shows the exit.
                if (totalTargets > 4) {
                    EndPoint.SetActive(true);
                }

            }
        }
    }
    IEnumerator Kinametic_on() {
        yield return new WaitForSeconds(5);
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
    }
}

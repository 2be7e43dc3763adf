using UnityEngine;

public class EndPointComplete : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    void OnTriggerEnter(Collider obj)
    {
        // Any Player-tagged collider reaching the exit completes the level.
        if (obj.tag == "Player")
        {
			GameObject.Find("UIController").GetComponent<UIController>().LevelComplete();
        }
    }
}

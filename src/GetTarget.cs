using UnityEngine;

public class GetTarget : MonoBehaviour {

    public GameObject Target;
    // Use this for initialization
    void Start()
    {
        // Looked up only once at Start; null if nothing is tagged Player.
        Target = GameObject.FindGameObjectWithTag("Player");

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Jump()
    {
       
    }
}

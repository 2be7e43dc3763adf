using UnityEngine;

public class GuideMarker : MonoBehaviour {
    public GameObject[] guidespoint;
    public GameObject Guider;
    public GameObject EndPoint;
    /// <summary>
    /// Starts at 1 because Start already places the Guider on guidespoint[0].
    /// </summary>
    private int temp = 1;
    // Use this for initialization
    void Start () {
        Guider.transform.position = guidespoint[0].transform.position;
    }
    void OnTriggerEnter(Collider obj)
    {
        if(obj.tag == "Player")
        {
            if(temp < guidespoint.Length)
            {
                Guider.transform.position = guidespoint[temp].transform.position;
                temp++;
            }
            else
            {
                // Entering while the Guider is on the last point ends the trail.
                Guider.SetActive(false);
                EndPoint.SetActive(true);
            }
            
        }
    }
}

/*
 * Steps the guide through its points each time the player enters this trigger, then hides it and
 * shows the end point after the last one.
 */
using UnityEngine;

public class GuideMarker : MonoBehaviour {
    public GameObject[] guidespoint;
    public GameObject Guider;
    public GameObject EndPoint;
    /// <summary>
    /// Starts at 1 since Start places the guide on point 0.
    /// </summary>
    private int nextPoint = 1;
    // Use this for initialization
    void Start () {
        Guider.transform.position = guidespoint[0].transform.position;
    }
    void OnTriggerEnter(Collider obj)
    {
        if(obj.tag == "Player")
        {
            if(nextPoint < guidespoint.Length)
            {
                Guider.transform.position = guidespoint[nextPoint].transform.position;
                nextPoint++;
            }
            else
            {
                Guider.SetActive(false);
                EndPoint.SetActive(true);
            }
            
        }
    }
}

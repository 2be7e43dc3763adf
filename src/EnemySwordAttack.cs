using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Player damage from an enemy weapon. Each hit takes 0.05 off the health fill, so a full bar lasts
/// twenty hits.
/// </summary>
public class EnemySwordAttack : MonoBehaviour {

	// Use this for initialization
    public Image health;
    public GameObject Blood;
	void Start () 
    {
        // The player's blood effect must be child 0 of the Player-tagged object.
        Blood = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider obj)
    {

        print(obj.tag);
        // A player already at zero is not hit again, so death and LevelFail come once.
        if(obj.tag == "Player" && health.fillAmount > 0)
        {
            health.fillAmount -= 0.05f;
            Blood.SetActive(true);
            StopCoroutine("Wait_for_blood");
            StartCoroutine("Wait_for_blood");
            // fillAmount is kept within 0..1, so driving it down reaches exactly 0.
            if(health.fillAmount == 0)
            {
               obj.GetComponent<Animator>().SetBool("Death", true);
               
                StartCoroutine("wait_for_death");
            }
           
        }
    }
    IEnumerator Wait_for_blood()
    {
        yield return new WaitForSeconds(0.4f);
        Blood.SetActive(false);
    }
    IEnumerator wait_for_death()
    {
        // The delay lets the death animation start before the fail screen appears.
        yield return new WaitForSeconds(0.5f);
       
        GameObject.Find("UIController").GetComponent<UIController>().LevelFail();
    }
}

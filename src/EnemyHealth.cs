/*
 * Drives an Animator-based enemy that chases the player and triggers "Attack" within stopping
 * distance. Each "weapon" hit lowers the health slider. At 0.5 or less it sets "Dead", stops and
 * activates the exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealth : MonoBehaviour {
    public Slider health;
    public GameObject EndPoint;
    public GameObject Target;
    public float distance;
    public NavMeshAgent nav;
    public Animator anim;
	void Start ()
    {
       Target = GameObject.FindGameObjectWithTag("Player");
       nav = GetComponent<NavMeshAgent>();
       anim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Once dead it stands still.
        if(anim.GetBool("Dead"))
        {
            return;
        }
        distance = Vector3.Distance(transform.position, Target.transform.position);
        if(distance> nav.stoppingDistance)
        {
            anim.SetBool("Walk", true);
            nav.SetDestination(Target.transform.position);
            nav.Resume();
        }
        else
        {
            nav.Stop();
            anim.SetBool("Walk",false);
            // Fires every frame while in range.
            anim.SetTrigger("Attack");
        }
	}
    void OnTriggerEnter(Collider obj)
    {
        print("this is colliding"+obj.gameObject.tag);

        if (obj.tag == "weapon")
        {
            // If the slider starts at 1, it goes 0.9, 0.8, 0.7, 0.6, 0.5, so about the fifth hit
            // kills.
            health.value -= 0.10f;
            if(health.value<=0.5f)
            {
                GetComponent<Animator>().SetBool("Dead", true);
                nav.Stop();
                EndPoint.SetActive(true);
            }
        }
    }
}

/*
 * Drives a wolf that chases the player on the NavMesh, stops to bite within stopping distance and
 * takes 25 damage per "weapon" trigger. It dies once Health drops to 10 or below. The wolves share
 * a static death count, and the fourth death activates the exit.
 */
using UnityEngine;
using System.Collections;

public class EnemyAiWolf : MonoBehaviour {

    public GameObject Blood;
	public GameObject Target;
	public float Dis;
	public int Health = 100;
	public NavMeshAgent nav;
	public Animation anim;
  /// <summary>
  /// Not reset here. EnemyGenerator's Start sets it to 0.
  /// </summary>
  public  static int TotalDeath=0;
    public GameObject Clone;
    public bool Secnd;
    public GameObject EndPoint;
    public bool isDead;
	void Start ()
	{
		Target = GameObject.FindGameObjectWithTag("Player");
		nav = GetComponent <NavMeshAgent>();
        anim = GetComponent<Animation>();
	}
	
	void Update ()
	{
		Dis = Vector3.Distance(transform.position ,Target.transform.position);
        if(!isDead)
        {
            // Starting at 100, hits leave 75, 50, 25 and then 0, so the fourth hit kills.
            if (Health > 10)
            {
                if (Dis < nav.stoppingDistance)
                {
                    nav.Stop();
                    transform.LookAt(Target.transform.position);
                    anim.Play("standBite");
                }
                else
                {

                    nav.SetDestination(Target.transform.position);
                    nav.Resume();
                    anim.Play("run");
                }

            }
            else
            {
                // Setting isDead stops this branch from running again, so each wolf adds one
                // death.
                isDead = true;
                TotalDeath++;

                print("And The Total Death =  "+TotalDeath);
                GetComponent<AudioSource>().Stop();
                nav.Stop();
                anim.Play("death");
            }
        }
       
        // Checked each frame by every wolf, dead or alive.
        if(TotalDeath==4)
        {
            EndPoint.SetActive(true);
        }
	}
    
	void OnTriggerEnter(Collider obj)
	{
		// Do damage 
		
		if(obj.tag == "weapon")
		{
            Health -= 25;
            Blood.SetActive(true);
            StopCoroutine("Wait_For_blood");
            StartCoroutine("Wait_For_blood");
		}
	}
    IEnumerator Wait_For_blood()
    {
        yield return new WaitForSeconds(0.5f);
         Blood.SetActive(false);
    }
   
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Elephant chaser. Each Bullet hit costs 20 health, and death comes at 10 or less. That is 100,
/// 80, 60, 40, 20, 0, so the fifth hit kills.
/// </summary>
public class EnemyAiElephent : MonoBehaviour {

    public GameObject Blood;
	public GameObject Target;
	public float Dis;
	public int Health = 100;
	public NavMeshAgent nav;
	public Animation anim;

    /// <summary>
    /// Shared by every elephant and reset at their Start, so each load of the level counts from zero.
    /// The exit opens once two elephants have died.
    /// </summary>
    static int TotalDeath = 0;
    public GameObject Clone;
    public bool Secnd;
    public GameObject EndPoint;
    public bool isDead;
	void Start ()
	{
		TotalDeath = 0;
		Target = GameObject.FindGameObjectWithTag("Player");
		nav = GetComponent <NavMeshAgent>();
        anim = GetComponent<Animation>();
	}
	
	void Update ()
	{
		Dis = Vector3.Distance(transform.position ,Target.transform.position);
        // isDead makes each elephant count toward TotalDeath only once.
        if(!isDead)
        {
            if (Health>10)
            {
                if(Dis< nav.stoppingDistance)
                {
                    nav.Stop();
                    transform.LookAt(Target.transform.position);
                    anim.Play("TuskComboAttack");
                }
                else
                {
                    
                    nav.SetDestination(Target.transform.position);
                    nav.Resume();
                    anim.Play("amble");
                }
                   
            }
            else
            {
                isDead = true;
                TotalDeath++;

                print("And The Total Death =  "+TotalDeath);
                GetComponent<AudioSource>().Stop();
                nav.Stop();
                anim.Play("death");
            }
        }
       
       
        if(TotalDeath==2)
        {
            EndPoint.SetActive(true);
        }
	}
	void OnTriggerEnter(Collider obj)
	{
        if (obj.tag == "Bullet")
        {
            Health -= 20;
            Blood.SetActive(true);
            // A new hit restarts the timer, so an earlier one does not hide its blood.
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

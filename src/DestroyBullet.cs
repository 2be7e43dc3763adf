/*
 * Destroys its game object two seconds after Start, via a waiting coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestroyBullet : MonoBehaviour
{
	private void Start()
	{
		StartCoroutine(Destroy_Bullet());
	}
	void Update () {
		
	}
	IEnumerator Destroy_Bullet(){
		// Uses scaled time, so a zero timeScale postpones destruction.
		yield return new WaitForSeconds(2f);
		Destroy (gameObject);
	}
}

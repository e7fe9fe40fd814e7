/*
 * Flies a projectile straight at the object tagged PlayerFirePoint and removes it when its timer
 * runs out. On any collision it spawns an impact effect, plays the impact sound on the object
 * tagged BulletImpact and damages enemies by the MainMenuScript difficulty flags.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour {
	public GameObject target;
	public float bulletspeed;
	/// <summary>
	/// A lifetime in seconds, not a distance, because Update subtracts frame time from it.
	/// </summary>
	public float bulletRange;
	public GameObject bulletImpact;
	public GameObject bulletImpactSound;
	
	// Use this for initialization
	void Start () {
		bulletImpactSound = GameObject.FindGameObjectWithTag ("BulletImpact");
		target = GameObject.FindGameObjectWithTag ("PlayerFirePoint");
		// The bullet is aimed only here, so it does not follow a moving target.
		transform.LookAt (target.transform.position);
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * Time.deltaTime * bulletspeed);
		if (bulletRange >= 0) {
			bulletRange = bulletRange - Time.deltaTime;
		}
		// A starting value of 2 removes the bullet after about two seconds, and zero removes it on
		// the first frame.
		if (bulletRange <= 0) {
			Destroy (gameObject, 0);
		}
	}

	public void OnCollisionEnter(Collision col) {
		Instantiate (bulletImpact, col.contacts[0].point, Quaternion.identity);
		// Destroy is deferred to the end of the frame, so the code below still runs.
		Destroy (gameObject, 0);

		bulletImpactSound.GetComponent<AudioSource>().Play();
		if (col.gameObject.tag == "Enemy") {
			if (MainMenuScript.easy) {
				// The healthbar shrinks by 0.25 per hit on easy and medium (0.20 on hard), so a
				// width of 1 empties after four hits (five on hard).
				col.gameObject.GetComponent<EnemyScript>().health-= 25;
				if (col.gameObject.GetComponent<EnemyScript>().healthbar.transform.localScale.x>0)
				{
					col.gameObject.GetComponent<EnemyScript>().healthbar.transform.localScale = new Vector3(col.gameObject.GetComponent<EnemyScript>().healthbar.transform.localScale.x-0.25f,1,1);
				}
			
			}
			if (MainMenuScript.medium) {
				col.gameObject.GetComponent<EnemyScript>().health-= 25;
				if (col.gameObject.GetComponent<EnemyScript>().healthbar.transform.localScale.x>0)
				{
					col.gameObject.GetComponent<EnemyScript>().healthbar.transform.localScale = new Vector3(col.gameObject.GetComponent<EnemyScript>().healthbar.transform.localScale.x-0.25f,1,1);
				}
			}
			if (MainMenuScript.hard) {
				col.gameObject.GetComponent<EnemyScript>().health-= 20;
				if (col.gameObject.GetComponent<EnemyScript>().healthbar.transform.localScale.x>0)
				{ 
					col.gameObject.GetComponent<EnemyScript>().healthbar.transform.localScale = new Vector3(col.gameObject.GetComponent<EnemyScript>().healthbar.transform.localScale.x-0.20f,1,1);
				}
		}

	
		}
	}
}

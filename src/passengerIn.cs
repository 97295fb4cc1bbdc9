/*
 * Walks a spawned passenger toward the Player-tagged object at one unit per second while facing
 * it; touching the player sets the Animator's sit flag and removes the passenger 0.1 seconds
 * later.
 */
using UnityEngine;

public class passengerIn : MonoBehaviour
{
	public GameObject destination = null;
	Animator anim;

	// Use this for initialization
	void Start () {
		this.destination = GameObject.FindGameObjectWithTag ("Player");
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.LookAt (destination.transform.position);
		transform.position = Vector3.MoveTowards (transform.position, destination.transform.position, Time.deltaTime);
		Destroy (this.gameObject, 15.0f);
	}

	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag == "Player")
		{
			anim.SetBool ("sit", true);
			Destroy(this.gameObject,0.1f);
		}
	}
}

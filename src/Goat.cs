/*
 * Makes a goat turn around when it collides with an object tagged Goat_Trigger, and plays its
 * death through the Animator's Die trigger, using the Transform and Animator cached in Start.
 */
using UnityEngine;

public class Goat : MonoBehaviour {

	private const string DIE = "Die";
	private const string GOAT_TAG = "Goat_Trigger";
	private	Transform goatTrans;
	private	Animator anim;

	//Cache
	private void Start()
	{
		goatTrans = transform;
		anim = goatTrans.GetComponent<Animator>();
	}

	//Check if we have collided with a AnimalTrigger
	private void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.tag == GOAT_TAG) 
		{
			goatTrans.eulerAngles = new Vector3(goatTrans.eulerAngles.x, goatTrans.eulerAngles.y - 180.0f, goatTrans.eulerAngles.z);
		}
	}

	public void Die()
	{
		anim.SetTrigger (DIE);
	}
}

/*
 * Makes a hen turn around on colliding with an object tagged Hen_Trigger and plays its death
 * through the Animator's HenDie trigger; Die relies on the Animator cached in Start.
 */
using UnityEngine;

public class Hen : MonoBehaviour {

	private const string DIE = "HenDie";
	private const string HEN_TAG = "Hen_Trigger";
	private	Transform henTrans;
	private	Animator anim;
	//Cache
	private void Start()
	{
		henTrans = transform;
		anim = henTrans.GetComponent<Animator>();
	}

	//Check if we have collided with a AnimalTrigger
	private void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.tag == HEN_TAG) 
		{
			henTrans.eulerAngles = new Vector3(henTrans.eulerAngles.x, henTrans.eulerAngles.y - 180.0f, henTrans.eulerAngles.z);
		}
	}

	public void Die()
	{
		anim.SetTrigger (DIE);
	}
}

/*
 * Drives an animal's reactions: turning hens around when they hit an object tagged AnimalTrigger,
 * firing the die trigger on its Animator, and shutting down animation, physics and audio before
 * destroying the object. Awake caches the Transform, Animator and AudioSource that the other
 * methods use.
 */
using UnityEngine;

public class Animal : MonoBehaviour {

	public enum AnimalType
	{
		Buffalo = 0,
		Dog,
		Goat,
		Hen
	}

	private const string DIE_TRIGGER = "DieTrigger";
	public AnimalType animalType;

	public static int DIE_STATE = Animator.StringToHash ("Base Layer.Die");
	protected Transform animalTrans;
	protected Animator animalAnimator;
	private AudioSource animalAudioSource;
	public AudioClip audioClip;

	private void Awake()
	{
		//Cache
		animalTrans = transform;
		animalAnimator = animalTrans.GetComponent<Animator>();
		animalAudioSource = GetComponent<AudioSource>();
		// The object needs an AudioSource, since its clip is set here without a null check.
		animalAudioSource.clip = audioClip;
	}

	//Check if we have collided with a AnimalTrigger
	private void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.tag == "AnimalTrigger") 
		{
			switch(animalType)
			{
				//Rotate on 180 Y axis
				case AnimalType.Hen:
					// Subtracting 180 from the Y angle reverses the heading; a hen facing 90
					// degrees ends up facing -90, which Unity reports as 270.
					animalTrans.eulerAngles = new Vector3(animalTrans.eulerAngles.x, animalTrans.eulerAngles.y - 180.0f, animalTrans.eulerAngles.z);
						break;

				case AnimalType.Goat:
					break;

				default:
					break;
			}
		}
	}

	//Animal die
	public void Die()
	{
		animalAnimator.SetTrigger (DIE_TRIGGER);
		if(collider)
		{
			collider.enabled = false;
		}
	}

	//Stop all animations
	private void AnimalDied()
	{
		if(animalAnimator)
		{
			animalAnimator.enabled = false;
		}
		if(rigidbody)
		{
			rigidbody.isKinematic = true;
		}

		if(animalAudioSource)
		{	
			animalAudioSource.Stop();
			animalAudioSource.enabled = false;
		}
		Destroy (gameObject, 2.0f);
	}

	private void PlaySound()
	{
		if (animalAudioSource && audioClip) 
		{
			if(!animalAudioSource.isPlaying)
			{
				animalAudioSource.Play();
			}
		}
	}
}

using UnityEngine;

public class Grenade1Collision : MonoBehaviour 
{
	void OnCollisionEnter(Collision owner) 
	{ 
		// The grenade hides itself on contact with the player or a wheel.
		if (owner.gameObject.CompareTag("Player") || owner.gameObject.CompareTag("Wheel"))
		{
			
			gameObject.SetActive(false);
		}	  
		
		if (owner.gameObject.CompareTag("PlayerShot"))
		{
		// A player shot only plays a sound and does not destroy the grenade.
		SoundControl.Play(SoundName.CLANG);
		}
	}
}

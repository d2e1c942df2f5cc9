/*
 * Hides the grenade when it touches the player or a wheel, and plays a clang when a player shot
 * hits it.
 */
using UnityEngine;

public class Grenade1Collision : MonoBehaviour 
{
	void OnCollisionEnter(Collision other) 
	{ 
		if (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Wheel"))
		{
			
			gameObject.SetActive(false);
		}	  
		
		if (other.gameObject.CompareTag("PlayerShot"))
		{
		SoundControl.Play(SoundName.CLANG);
		}
	}
}

/*
 * Pulses and tumbles a grenade forever with looping DOTween tweens, and plays a clang when hit by
 * a player shot.
 */
using UnityEngine;
using DG.Tweening;

public class Grenade4Control : MonoBehaviour 
{
	Transform myTransform;
	Rigidbody myRigidbody;
	
	void Awake()
	{	
		myTransform = transform;
		myRigidbody = GetComponent<Rigidbody>();
	}
		
	void Start()
	{
		// Shrinks by 0.3 on each axis over 0.3 s and back again, while the rotation keeps adding
		// (100, 0, 50) degrees every 2 s.
		myTransform.DOScale(new Vector3(-0.3f, -0.3f, -0.3f), 0.3f).SetRelative().SetEase(Ease.OutQuad).SetLoops(-1, LoopType.Yoyo);
		myRigidbody.DORotate(new Vector3(100, 0, 50), 2.0f, RotateMode.Fast).SetRelative().SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
	}	

	void OnCollisionEnter(Collision other) 
	{ 
		if (other.gameObject.CompareTag("PlayerShot"))
		{
		SoundControl.Play(SoundName.CLANG);
		}
	}
}

using UnityEngine;
using DG.Tweening;
using MadLevelManager;

public class BlockMove : MonoBehaviour {
	
	// общие переменные
	private Transform myTransform;
	private Rigidbody myRigidbody;

	/// <summary>
	/// Off leaves the block still; so do both distances being zero.
	/// </summary>
	public bool blockMove;
	public float moveDistance;
	public float moveTime;
	public float moveDistanceHor;

	// Функция срабатывает при загрузке скрипта
	void Awake () {  
		myTransform = GetComponent<Transform> ();
		myRigidbody = GetComponent<Rigidbody> ();
	}

	// Функция срабатывает при запуске объекта
	void Start () {    
		
		// если разрешено перемещение
		if (blockMove) {
			
			// если перемещение по вертикали          
			if (moveDistance != 0 && moveDistanceHor == 0) {
				// Relative yoyo: the block moves by the offset and back, each leg taking moveTime
				// seconds, forever.
				myRigidbody.DOMoveY (moveDistance, moveTime)
					.SetRelative ()
					.SetEase (Ease.InOutQuad)
					.SetLoops (-1, LoopType.Yoyo)
					.SetUpdate (UpdateType.Fixed);   
			} 

			// если перемещение по горизонтали
			if (moveDistance == 0 && moveDistanceHor != 0) {
				myRigidbody.DOMoveX (moveDistanceHor, moveTime)
					.SetRelative ()
					.SetEase (Ease.InOutQuad)
					.SetLoops (-1, LoopType.Yoyo)
					.SetUpdate (UpdateType.Fixed);
			}

			// если перемещение и по горизонтали, и по вертикали
			if (moveDistance != 0 && moveDistanceHor != 0) {
				// Taken only when both distances are nonzero, so the three branches never overlap.
				myRigidbody.DOMove (new Vector3 (moveDistanceHor, moveDistance, 0), moveTime)
					.SetRelative ()
					.SetEase (Ease.InOutQuad)
					.SetLoops (-1, LoopType.Yoyo)
					.SetUpdate (UpdateType.Fixed); 
			}
		}
	}

}

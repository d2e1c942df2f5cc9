using UnityEngine;
using DG.Tweening;
using MadLevelManager;

public class BlockMoveHor : MonoBehaviour {
	
	// общие переменные
	private Transform myTransform;
	private Rigidbody myRigidbody;

	public bool blockMove;
	public float moveDistance;
	public float moveTime;

	// Функция срабатывает при загрузке скрипта
	void Awake () {  
		myTransform = GetComponent<Transform> ();
		myRigidbody = GetComponent<Rigidbody> ();
	}

	// Функция срабатывает при запуске объекта
	void Start () {    
		
		// если разрешено перемещение
		if (blockMove) {
			
			// перемещение по горизонтали
			myRigidbody.DOMove (new Vector3 (myTransform.position.x + moveDistance, myTransform.position.y, myTransform.position.z), moveTime)
				.SetEase (Ease.InOutQuad)
				.SetLoops (-1, LoopType.Yoyo)
				.SetUpdate (UpdateType.Fixed);
		}
	}

}

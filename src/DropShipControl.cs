/*
 * Stages a drop ship's landing, parked pose and departure with DOTween tweens on its rigidbody,
 * doors and landing gear. Awake stores objects found by name in static fields, so it must run
 * before any other method, including the static FlyAway and the tween callbacks. EntryDropship
 * flies the ship in; when its door has opened, AfterDoorOpens calls the game's ExitVehicle, and
 * once the door has closed, AfterDoorCloses moves the game to the stage state. StaticDropship and
 * ExitDropship snap the parts into fixed poses without tweening. FlyAway chains door and flight
 * tweens that end in LevelComplete and then deactivate the ship.
 */
using UnityEngine;
using DG.Tweening;


public class DropShipControl : MonoBehaviour {

	private static GameControl gameApp;
	private static GameObject dropShipDoor;
	private static GameObject landingGear;
	private static GameObject dropShipDoor2;
	private static GameObject doorCollider;
	private static GameObject myGameObject;	
	public static Transform myTransform;
	/// <summary>
	/// Resting position taken in Awake; every landing finishes here.
	/// </summary>
	public static Vector3 originalPosition;
	private static Rigidbody myRigidbody;
	private static GameObject landingShadow;
	private static int terrainLayer;
	
	////////////////////////////////////////////////////////////////////////////	
	
	void Awake () {

		// components
				
		gameApp = GameObject.Find ("GameHolder").GetComponent<GameControl>();
		dropShipDoor = GameObject.Find ("DropShipDoor");
		dropShipDoor2 = GameObject.Find ("DropShipDoor2");
		landingGear = GameObject.Find ("LandingGear");
		doorCollider = GameObject.Find ("DoorCollider");
		myTransform = gameObject.transform;		
		myGameObject = gameObject;
        myRigidbody = gameObject.rigidbody;
		
		// Recorded before any tween has moved the ship, so it is the scene's placed position.
		originalPosition = transform.position;
		
		landingShadow = GameObject.Find ("LandingShadow");
		
		// Applied to the landing shadow when the door closes after landing.
		terrainLayer = LayerMask.NameToLayer ("Terrain");
	}
	
	////////////////////////////////////////////////////////////////////////////			
	
	public void EntryDropship() {
		doorCollider.SetActive(false);
		// The ship starts from a fixed point to the side and well above, pitched 90 degrees, with
		// gear retracted to local y 3.
		transform.position = new Vector3(-375, 64, 600);
		transform.eulerAngles = new Vector3(90, 90, 0);	
 		dropShipDoor.transform.localEulerAngles = Vector3.zero;
		landingGear.SetActive(true);
		landingGear.transform.localPosition = new Vector3(0, 3, 0);
		dropShipDoor2.SetActive (false);		

		// Timeline from the call: the ship climbs to 7.45 above its rest height at z 0 over 0 to 4
		// s, while levelling out over 0 to 5 s. It settles to the rest position over 4 to 6 s.
		// Gear lowers over 3.1 to 5.1 s, the door opens over 5 to 6 s and closes over 8.5 to 9.5
		// s.
		myRigidbody.DOMove(new Vector3(originalPosition.x, originalPosition.y + 7.45f, 0), 4f,false).SetEase(Ease.OutQuad).SetUpdate(UpdateType.Fixed);
		myRigidbody.DORotate(new Vector3(0, 0, 0), 5f).SetEase(Ease.OutQuad);
		myRigidbody.DOMove(originalPosition,2f,false).SetEase(Ease.OutQuad).SetDelay(4f).SetUpdate(UpdateType.Fixed);
		
		landingGear.transform.DOLocalMove(new Vector3(0,0,0), 2f).SetEase(Ease.Linear).SetDelay(3.1f).SetAutoKill(false);
		// The door opens to 115 degrees, the same angle ExitDropship sets directly.
		dropShipDoor.transform.DOLocalRotate(new Vector3(0,0,115),1f).SetEase(Ease.Linear).SetDelay(5f).OnStart(DoorSound).OnComplete(AfterDoorOpens);
		dropShipDoor.transform.DOLocalRotate(new Vector3(0,0,0),1f).SetEase(Ease.Linear).SetDelay(8.5f).OnComplete(AfterDoorCloses).OnStart(DoorSound);		
	}
	
	////////////////////////////////////////////////////////////////////////////	

	static void DoorSound() {
		SoundControl.Play(5);
	}
	
	////////////////////////////////////////////////////////////////////////////				
	
	public void StaticDropship() {
		// Parked pose: ship at rest, door shut, gear down, second door and collider hidden.
		dropShipDoor2.SetActive(false);
		doorCollider.SetActive(false);
		transform.position = originalPosition;	
        transform.localEulerAngles = Vector3.zero;		
 		dropShipDoor.transform.localEulerAngles = Vector3.zero;
		landingGear.transform.localPosition = Vector3.zero;
	}
	
	////////////////////////////////////////////////////////////////////////////	
	
	public void AfterDoorOpens() {
		gameApp.ExitVehicle();
		gameApp.gameState = 2;		
	}
	
	////////////////////////////////////////////////////////////////////////////	

	public void ExitDropship() {
		// Pose with both doors open and the collider active, used while the ship waits for
		// departure.
		doorCollider.SetActive(true);
		dropShipDoor2.SetActive(true);
		dropShipDoor.transform.localEulerAngles = new Vector3(0, 0, 115);
		dropShipDoor2.transform.localEulerAngles = new Vector3(0, 0, 55);		
		landingGear.transform.localPosition = new Vector3(0, 3, 0);
		landingGear.SetActive(false);
	}	

	////////////////////////////////////////////////////////////////////////////	
	
	public void AfterDoorCloses() {		
		gameApp.gameState = GameState.STAGE;
		// The shadow is only moved to the terrain layer once the landing sequence is fully over.
		landingShadow.layer = terrainLayer;
		SoundControl.Play(20);
	}
	
	////////////////////////////////////////////////////////////////////////////							

	public static void FlyAway() {		
			
		// Timeline from the call: the second door swings 0.8 to 1.8 s, the main door shuts 1.8 to
		// 2.8 s and triggers LevelComplete. The ship lifts over 2.8 to 6.8 s.
		dropShipDoor2.transform.DORotate(new Vector3(0, 0, 180), 1f).SetEase(Ease.Linear).SetDelay(0.8f).OnStart(DoorSound).OnComplete(DoorSound);
		dropShipDoor.transform.DORotate(new Vector3(0, 0, 0), 1f).SetEase(Ease.Linear).SetDelay(1.8f).OnComplete(LevelComplete);
		myRigidbody.DOMove(new Vector3(myTransform.position.x - 60, myTransform.position.y + 30, 100), 4f,false).SetEase(Ease.InQuad).SetDelay(2.8f).SetUpdate(UpdateType.Fixed);
		myRigidbody.DORotate(new Vector3(-55, -60, 9), 4f).SetEase(Ease.InOutQuad).SetDelay(2.8f).SetUpdate(UpdateType.Fixed);
		// Both move targets are computed from the position at the moment of the call, not from
		// where the first leg ends. This leg starts at 5.8 s, while the first one is still
		// running, and reaches z 1500.
		myRigidbody.DOMove(new Vector3(myTransform.position.x + 250, myTransform.position.y + 50, 1500), 1.2f,false).SetEase(Ease.InQuad).SetDelay(5.8f).SetUpdate(UpdateType.Fixed);
		// The ship is deactivated at 7.0 s, when this final tween completes.
		myRigidbody.DORotate(new Vector3(0, -60, 0), 1.2f).SetEase(Ease.Linear).SetDelay(5.8f).OnComplete(DisableDropShip).SetUpdate(UpdateType.Fixed);

	}
	
	////////////////////////////////////////////////////////////////////////////							

	static void DisableDropShip() {
		myGameObject.SetActive(false);
	}
	
	////////////////////////////////////////////////////////////////////////////							
	
	static void LevelComplete() {
		SoundControl.Play(15);
		gameApp.LevelComplete();
	}
	
	////////////////////////////////////////////////////////////////////////////			
}

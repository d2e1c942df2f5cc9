using UnityEngine;
using DG.Tweening;

//Controls the teleporter script.
public class PlayerTeleportControl : MonoBehaviour
{
	private GameControl gameApp;
	
	void Awake ()
	{
		gameApp = GameObject.Find("GameHolder").GetComponent<GameControl>();
	}
	
	/// <summary>
	/// Two 1 s phases. First it widens to a 10 by 0.01 beam while moving 26 right, then it shrinks
	/// to a unit square while moving 11 left and 3 down. From the 0.95-left, 5.4-up start this ends
	/// 14.05 right and 2.4 above the entry point, and then AfterIntro runs.
	/// </summary>
	public void TeleportIn() //Called to start the teleport in effect.
	{
		transform.localScale = new Vector3(0, 0.01f, 1f); //Makes it tiny
		transform.position = new Vector3(gameApp.entryPoint.position.x - 0.95f,gameApp.entryPoint.position.y + 5.4f, 0);
		transform.DOScale(new Vector3(10f, 0.01f, 1f), 1f).SetEase(Ease.InQuad); // open up into a wide beam
		transform.DOMove(new Vector3(26f, 0, 0), 1f).SetEase(Ease.InQuad).SetRelative(); //Move it to the right a bit
		transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.InQuad).SetDelay(1f); //Turn into square (so it looks like the teleport moving down)
		transform.DOMove(new Vector3(-11, -3, 0), 1f).SetEase(Ease.InQuad).SetDelay(1f).OnComplete(gameApp.AfterIntro).SetRelative(); //do the move down, then run the function to remove the beam.
	}
	
	/// <summary>
	/// Relative moves stack from the start: +40,+5 over 1 s, then +80,+5 in 0.3 s. The object is
	/// left active afterwards.
	/// </summary>
	public void TeleportOut() //Called when the player enters the teleporter.
	{
		transform.localScale = new Vector3(1f,1f,1f); //Start as a square
		transform.position = gameApp.playerTransform.position;
		transform.DOScale(new Vector3(10f, 0.01f, 1f), 1f).SetEase(Ease.InQuad); //Scale out to beam
		transform.DOMove(new Vector3(40, 5, 0), 1f).SetEase(Ease.InQuad).SetRelative(); //move forward before scaling.
		transform.DOMove(new Vector3(80, 5, 0), 0.3f).SetEase(Ease.Linear).SetDelay(1f).SetRelative(); //remove beam as a whole.
	}
	
}

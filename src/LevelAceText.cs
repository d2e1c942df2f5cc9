/*
 * InitText pops the object in by scaling it from zero to full size over one second. It waits half
 * a second first and uses a bouncing ease.
 */
using UnityEngine;
using DG.Tweening;



public class LevelAceText : MonoBehaviour {

	
	Transform myTransform;

	void Awake(){
		
		//Cache components
		myTransform = GetComponent<Transform>();
	}
	
	
	public void InitText()
	{
		myTransform.localScale = new Vector3(0,0,0);
		myTransform.DOScale (new Vector3(1,1,1),1).SetDelay(0.5f).SetEase(Ease.OutBounce);
		this.gameObject.SetActive (true);
	}
}

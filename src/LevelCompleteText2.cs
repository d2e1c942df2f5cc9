/*
 * InitText scales the object up from zero to full size over one second, with a bouncing ease and
 * no delay.
 */
using UnityEngine;
using DG.Tweening;



public class LevelCompleteText2 : MonoBehaviour {

	
	Transform myTransform;

	void Awake(){
		
		//Cache components
		myTransform = GetComponent<Transform>();
	}


	public void InitText()
	{
		myTransform.localScale = new Vector3(0,0,0);
		myTransform.DOScale (new Vector3(1,1,1),1).SetDelay(0).SetEase(Ease.OutBounce);
		this.gameObject.SetActive (true);
	}
}

/*
 * LevelNameActivate shows the current level name and fades it in. It then floats the name upward
 * while shrinking it away, and finally deactivates the object.
 */
using UnityEngine;
using DG.Tweening;
using MadLevelManager;

public class LevelNameControl : MonoBehaviour {

	UILabel levelNameText;
	UILabel levelNameTextOutline;

	void Awake(){
		
		//Cache components
		levelNameText = GetComponent<UILabel>();
		levelNameTextOutline = (transform.Find ("Outline")).GetComponent<UILabel>();
	}

	public void LevelNameActivate()
	{
		levelNameText.text = MadLevel.currentLevelName;
		levelNameTextOutline.text = MadLevel.currentLevelName;

		transform.localPosition = new Vector3 (0, 450,-13.6f);
		// The move and the shrink both wait 2 seconds, which is the length of the fades. The text
		// then rises from y 450 to 650 and reaches zero scale at 4.5 seconds, when DisableObject
		// runs.
		transform.DOLocalMove (new Vector3(0,650,0),2.5f).SetEase(Ease.OutQuad).SetDelay(2);

		transform.localScale = new Vector3(1,1,1);
		transform.DOScale (new Vector3(0,0,0),2.5f).SetEase(Ease.OutQuad).SetDelay(2).OnComplete(DisableObject);

		levelNameText.effectColor = new Color (1,0,0,0);
		levelNameText.color = new Color (1,1,1,0);

		DOTween.To(()=> levelNameText.effectColor,x=> levelNameText.effectColor = x,new Color(1,0,0,1),2).SetEase (Ease.Linear);
		DOTween.To(()=> levelNameText.color,x=> levelNameText.color = x,new Color(1,1,1,1),2).SetEase (Ease.Linear);

		this.gameObject.SetActive (true);
	}

	void DisableObject()
	{
		this.gameObject.SetActive (false);
	}
}

/*
 * InitText writes the current level name into this label and into its Outline child label. It then
 * fades the main label from transparent to opaque over 1.2 seconds.
 */
using UnityEngine;
using DG.Tweening;
using MadLevelManager;


public class LevelCompleteText : MonoBehaviour {

	
	UILabel levelCompleteText;
	UILabel levelCompleteTextOutline;

	void Awake(){
		
		//Cache components
		levelCompleteText = GetComponent<UILabel>();
		levelCompleteTextOutline = (transform.Find ("Outline")).GetComponent<UILabel>();
		// Saves the label's starting color so that each InitText call can restore it before the
		// fade begins.
		completeColor = levelCompleteText.color;
	}


	Color completeColor;


	public void InitText()
	{

		levelCompleteText.text = MadLevel.currentLevelName;
		levelCompleteTextOutline.text = MadLevel.currentLevelName;

		levelCompleteText.color = completeColor;
		levelCompleteText.alpha = 0;
		levelCompleteText.color = completeColor;
		levelCompleteText.alpha = 0;
		
		DOTween.To(() => levelCompleteText.alpha, x => levelCompleteText.alpha = x, 1, 1.2f).SetEase(Ease.Linear);

		 		
		this.gameObject.SetActive (true);
	}
}

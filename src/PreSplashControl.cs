/*
 * Loads the level named SplashScrene through MadLevel as soon as this object starts.
 */
using UnityEngine;
using MadLevelManager;

public class PreSplashControl : MonoBehaviour
{
	
	void Start()
	{
		MadLevel.LoadLevelByName("SplashScrene");
	}
}

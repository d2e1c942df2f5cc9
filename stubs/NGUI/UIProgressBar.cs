// Plain stand-in for NGUI's UIProgressBar: its fill value from 0 to 1, kept in a field.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	float currentValue = 1;

	public float value
	{
		get { return currentValue; }
		set { currentValue = value; }
	}
}

// Plain stand-in for NGUI's UILabel: a widget with its text and outline/shadow effect colour, kept in fields.
using UnityEngine;

public class UILabel : UIWidget
{
	string currentText = "";
	Color currentEffectColor = new Color(0, 0, 0, 1);

	public string text
	{
		get { return currentText; }
		set { currentText = value; }
	}

	public Color effectColor
	{
		get { return currentEffectColor; }
		set { currentEffectColor = value; }
	}
}

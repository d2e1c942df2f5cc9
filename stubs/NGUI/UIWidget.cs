// Plain stand-in for NGUI's UIWidget: a widget's colour, alpha and size, kept in fields.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	/// <summary>
	/// The widget's size in UI units (set by the host where it matters); localSize reads it.
	/// </summary>
	public int width = 100;
	public int height = 100;

	Color currentColor = new Color(1, 1, 1, 1);

	public Color color
	{
		get { return currentColor; }
		set { currentColor = value; }
	}

	public float alpha
	{
		get { return currentColor.a; }
		set { currentColor.a = value; }
	}

	public Vector2 localSize
	{
		get { return new Vector2(width, height); }
	}
}

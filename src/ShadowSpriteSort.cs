/*
 * Sets this renderer's sorting order to 6000 once when it starts.
 */
using UnityEngine;

public class ShadowSpriteSort : MonoBehaviour
{
	void Start ()
	{
		renderer.sortingOrder = 6000;
	}
}

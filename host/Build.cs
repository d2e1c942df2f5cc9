using System;
using UnityEngine;

/// <summary>
/// Small helpers that the scene and prefab builders share.
/// </summary>
static class Build
{
	// A new object under parent (null: a root), at the parent's origin, with the given components added in order.
	public static GameObject Node(string name, GameObject parent, params Type[] components)
	{
		GameObject node = new GameObject(name);
		if (parent != null)
		{
			node.transform.parent = parent.transform;
			node.transform.localPosition = Vector3.zero;
		}
		foreach (Type component in components)
		{
			node.AddComponent(component);
		}
		return node;
	}
}

/*
 * An empty component that MenuGameControl fetches from the GameMenu object in Awake.
 */
using UnityEngine;

public class MenuGameKeys : MonoBehaviour {
}

using UnityEngine;

// hack to get around images flashing when using HoloToolkit
[RequireComponent(typeof(Camera))]
public class CameraTransparencySort : MonoBehaviour {
    public void Start() {
        // Orthographic mode sorts transparent objects by depth along the view axis rather than by
        // distance to the camera.
        GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;
    }
}

/*
 * Loads the CacheScreen scene as soon as this object starts.
 */
using UnityEngine;

//-----------------------------------------------------------------------
public class SplashScreenControl : MonoBehaviour
{

    void Start()
    {
        Application.LoadLevel("CacheScreen");
    }

    void Update()
    {

    }
}

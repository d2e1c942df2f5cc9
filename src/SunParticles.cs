/*
 * Draws this renderer at sorting order -5, behind renderers with higher orders.
 */
using UnityEngine;

public class SunParticles : MonoBehaviour
{

    void Start()
    {
        GetComponent<Renderer>().sortingOrder = -5;
    }
}

/*
 * Spins the object forever around the world Y axis at a steady rate. The sign of rotateTime picks
 * the direction, and its size is the seconds for each full turn.
 */
using UnityEngine;
using DG.Tweening;

//-----------------------------------------------------------------------
public class SkyMove : MonoBehaviour
{
    public int rotateTime;

    //-----------------------------------------------------------------------
    void Start()
    {
        // A value of zero creates no tween, so the object stays still.
        if (rotateTime != 0)
        {
            if(rotateTime > 0)
                transform.DORotate(new Vector3(0, 360, 0), rotateTime, RotateMode.Fast).SetEase(Ease.Linear).SetRelative(true).SetLoops(-1);
            else
                transform.DORotate(new Vector3(0, -360, 0), -rotateTime, RotateMode.Fast).SetEase(Ease.Linear).SetRelative(true).SetLoops(-1);
        }
    }
}

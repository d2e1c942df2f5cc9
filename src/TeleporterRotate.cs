/*
 * Turns the rigidbody around its local Y axis by 360 degrees every 2 seconds, forever, stepped in
 * the fixed update. The tween runs only while a renderer on this object is visible, because Unity
 * sends the visibility messages from that renderer.
 */
using UnityEngine;
using DG.Tweening;

//-----------------------------------------------------------------------
public class TeleporterRotate : MonoBehaviour
{
    private Rigidbody myRigidbody;

    //-----------------------------------------------------------------------
    private void Awake()
    {
        myRigidbody = GetComponent<Rigidbody>();
    }
    //-----------------------------------------------------------------------
    private void Start()
    {
        myRigidbody.DORotate(new Vector3(0, 360, 0), 2, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1).SetUpdate(UpdateType.Fixed);
        // The tween is paused right away, so it first runs after OnBecameVisible.
        myRigidbody.DOPause();
    }
    //-----------------------------------------------------------------------
    void OnBecameVisible()
    {
        myRigidbody.DOPlay();
    }
    //-----------------------------------------------------------------------
    void OnBecameInvisible()
    {
        myRigidbody.DOPause();
    }
}

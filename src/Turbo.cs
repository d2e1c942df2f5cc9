/*
 * Runs a spinning power-up pickup. When the player enters its trigger, it grants the power that
 * matches its own tag, disables its collider, and flies the mesh toward a spot set relative to the
 * camera holder, then deactivates itself. During the flight, LateUpdate places the mesh at the
 * camera holder minus destPos while a one-second tween moves destPos to its target. This keeps the
 * mesh moving with the camera as it travels.
 */
using UnityEngine;
using DG.Tweening;

//-----------------------------------------------------------------------
public class Turbo : MonoBehaviour {
    /// <summary>
    /// Set once pickup starts; from then on LateUpdate drives the mesh position.
    /// </summary>
    private bool powerActivated;
    private Transform cameraHolder;
    private Transform myTransform;
    private Collider myCollider;
    private Vector3 destPos;
    private PlayerControl playerApp;
    private Transform cameraTilt;
	
    //-----------------------------------------------------------------------
	void Awake()
	{
        cameraHolder = GameObject.Find("CameraHolder").GetComponent<Transform>();
        myTransform = transform.FindChild("Mesh").GetComponent<Transform>();
        myCollider = GetComponent<Collider>();
        playerApp = GameObject.Find("Player").GetComponent<PlayerControl>();
        cameraTilt = GameObject.Find("CameraTilt").GetComponent<Transform>();
	}

    //-----------------------------------------------------------------------
	private void Start () {
        powerActivated = false;
        myTransform.DOLocalRotate(new Vector3(0, 360, 0), 2, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
	}

    //-----------------------------------------------------------------------
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {   
            if(CompareTag("TurboPower"))
                playerApp.TurboPowerActivate();
            if(CompareTag("ShotPower"))
                playerApp.ShotPowerActivate();
            if(CompareTag("ShieldPower"))
                playerApp.ShieldPowerActivate();

            // The starting offset equals the mesh's current separation from the camera holder, so
            // the first LateUpdate leaves the mesh where it is.
            destPos = cameraHolder.position - myTransform.position;
            powerActivated = true;
            myCollider.enabled = false;
            SoundControl.Play(17);
            myTransform.DOPause();
            myTransform.DORotate(new Vector3(0, 0, 0), .5f).SetUpdate(UpdateType.Normal);
            // The target z depends on the camera tilt: with the tilt at z = -10 it is 15.5 - 10 =
            // 5.5. When the tween ends, the whole object is deactivated.
            DOTween.To(()=> destPos, x=> destPos = x, new Vector3(0, -4, 15.5f - (cameraTilt.position.z + 20)), 1).OnComplete(DisableObject).SetUpdate(UpdateType.Late);
        }
        // A shot hitting the pickup only plays a sound; it does not collect the pickup.
        if(other.CompareTag("PlayerShot"))
            SoundControl.Play(SoundName.CLANG);
    }
    //-----------------------------------------------------------------------
    void LateUpdate () {
        if(powerActivated)
            myTransform.position = cameraHolder.position - destPos;
	}
    //-----------------------------------------------------------------------
    private void DisableObject()
    {
        gameObject.SetActive(false);
    }
    //-----------------------------------------------------------------------
    void OnBecameVisible()
    {
        myTransform.DOPlay();
    }
    //-----------------------------------------------------------------------
    void OnBecameInvisible()
    {
        myTransform.DOPause();
    }

}

using UnityEngine;

public class FPSCounter : MonoBehaviour
{
	public float updateInterval = 0.5f;
	
	private float accum;
	private int frames;
	private float timeleft;
	private UILabel fpsText;
	private string format;
	
	// Use this for initialization
	void Start()
	{
		timeleft = updateInterval;
		fpsText = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Summing per-frame rates averages fps, not total frames over elapsed time; with timeScale
		// 0 frames add 0.
		accum += Time.deltaTime > 0 ? Time.timeScale / Time.deltaTime : 0;
		++frames;

		// Interval ended - update GUI text and start new interval
		if(timeleft <= 0.0)
		{
			float fps = accum/frames;
			if (fps >= 0)
			{
				format = string.Format("{0} FPS",  (int)fps);
				fpsText.text = format;
			}
			// Resetting instead of carrying the overshoot makes each interval slightly longer than
			// updateInterval.
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}

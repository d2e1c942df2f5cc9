// Small working replacement of Mad Level Manager's MadLevelIcon: an icon standing for one configured entry, tapped, animated and loading its entry.
using UnityEngine;

namespace MadLevelManager
{
	public class MadLevelIcon : MonoBehaviour
	{
		/// <summary>
		/// The configured entry this icon stands for (set by the host).
		/// </summary>
		public string levelName;
		public Color color = new Color(1, 1, 1, 1);

		Vector3 scaleFrom;
		Vector3 scaleTo;
		float scaleTime;
		float scaleElapsed;
		bool scaleRunning;
		MadiTween.EaseType scaleEasing;
		Color colorFrom;
		Color colorTo;
		float colorTime;
		float colorElapsed;
		bool colorRunning;
		MadiTween.EaseType colorEasing;

		/// <summary>
		/// A tap on an unlocked icon sends OnIconActivate(this) to the scripts on this object and above it.
		/// </summary>
		public void Tap()
		{
			if (!MadLevelProfile.IsLocked(levelName))
			{
				SendMessageUpwards("OnIconActivate", this);
			}
		}

		public void AnimScale(Vector3 from, Vector3 to, float time, MadiTween.EaseType easing)
		{
			scaleFrom = from;
			scaleTo = to;
			scaleTime = time;
			scaleElapsed = 0;
			scaleEasing = easing;
			scaleRunning = true;
			transform.localScale = from;
		}

		public void AnimColorTo(Color color, float time, MadiTween.EaseType easing)
		{
			colorFrom = this.color;
			colorTo = color;
			colorTime = time;
			colorElapsed = 0;
			colorEasing = easing;
			colorRunning = true;
		}

		public void LoadLevel()
		{
			MadLevel.LoadLevelByName(levelName);
		}

		void Update()
		{
			if (scaleRunning)
			{
				scaleElapsed += Time.deltaTime;
				scaleRunning = scaleElapsed < scaleTime;
				float eased = MadiTween.Evaluate(scaleEasing, scaleRunning ? scaleElapsed / scaleTime : 1);
				transform.localScale = scaleFrom + (scaleTo - scaleFrom) * eased;
			}
			if (colorRunning)
			{
				colorElapsed += Time.deltaTime;
				colorRunning = colorElapsed < colorTime;
				float eased = MadiTween.Evaluate(colorEasing, colorRunning ? colorElapsed / colorTime : 1);
				color = new Color(colorFrom.r + (colorTo.r - colorFrom.r) * eased, colorFrom.g + (colorTo.g - colorFrom.g) * eased,
					colorFrom.b + (colorTo.b - colorFrom.b) * eased, colorFrom.a + (colorTo.a - colorFrom.a) * eased);
			}
		}
	}
}

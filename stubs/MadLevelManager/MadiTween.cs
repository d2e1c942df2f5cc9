// Small working replacement of Mad Level Manager's MadiTween: the one ease curve the icons use.
using UnityEngine;

namespace MadLevelManager
{
	public class MadiTween
	{
		public enum EaseType
		{
			easeOutBack
		}

		/// <summary>
		/// The eased progress for a linear progress from 0 to 1. easeOutBack overshoots past 1 and settles back.
		/// </summary>
		internal static float Evaluate(EaseType easing, float progress)
		{
			const float overshoot = 1.70158f;
			float remaining = progress - 1;
			return remaining * remaining * ((overshoot + 1) * remaining + overshoot) + 1;
		}
	}
}

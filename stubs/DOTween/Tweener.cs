// Small working replacement of DOTween's Tweener: a tween that moves one value from its start to its end along an ease.
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// A tween of one value. Subclasses take the start value and the change in Capture and show
	/// start + change x amount in Apply; amount runs 0..1 along the ease in each loop (backwards in the
	/// odd loops of a yoyo, plus the number of loops done for an incremental one).
	/// </summary>
	public abstract class Tweener : Tween
	{
		internal Ease ease = Ease.OutQuad;

		public Tweener SetEase(Ease ease)
		{
			this.ease = ease;
			return this;
		}

		/// <summary>
		/// Takes the start value and the change; returns the distance the change covers.
		/// </summary>
		internal abstract float Capture();

		internal abstract void Apply(float amount);

		internal override void Begin()
		{
			float distance = Capture();
			if (isSpeedBased)
			{
				// The duration given to a speed-based tween is its speed.
				duration = distance / duration;
			}
		}

		internal override void Render(double previous, double time, bool callbacks)
		{
			int loop = duration > 0f ? (int)(time / duration) : 0;
			double loopTime = time - (double)loop * duration;
			if (loops >= 0 && loop >= loops)
			{
				loop = loops - 1;
				loopTime = duration;
			}
			float progress = duration > 0f ? (float)(loopTime / duration) : 1f;
			if (loopType == LoopType.Yoyo && loop % 2 == 1)
			{
				progress = 1f - progress;
			}
			Apply(Evaluate(ease, progress) + (loopType == LoopType.Incremental ? loop : 0));
		}

		/// <summary>
		/// The eased share (0..1) of the change at this share of the time.
		/// </summary>
		static float Evaluate(Ease ease, float time)
		{
			switch (ease)
			{
				case Ease.Linear:
					return time;
				case Ease.InQuad:
					return time * time;
				case Ease.InOutQuad:
					return time < 0.5f ? 2f * time * time : 1f - 2f * (1f - time) * (1f - time);
				case Ease.OutBounce:
					// Four falling parabolas, each bounce lower than the one before.
					if (time < 1f / 2.75f)
					{
						return 7.5625f * time * time;
					}
					if (time < 2f / 2.75f)
					{
						time -= 1.5f / 2.75f;
						return 7.5625f * time * time + 0.75f;
					}
					if (time < 2.5f / 2.75f)
					{
						time -= 2.25f / 2.75f;
						return 7.5625f * time * time + 0.9375f;
					}
					time -= 2.625f / 2.75f;
					return 7.5625f * time * time + 0.984375f;
				default:
					return time * (2f - time);
			}
		}
	}

	/// <summary>
	/// A float, Vector3 or Color tween through a getter and a setter; the value is handled as a vector of
	/// up to four numbers.
	/// </summary>
	sealed class ValueTweener<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly T endValue;
		readonly System.Func<T, System.Numerics.Vector4> toNumbers;
		readonly System.Func<System.Numerics.Vector4, T> fromNumbers;
		System.Numerics.Vector4 startValue;
		System.Numerics.Vector4 change;

		internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, System.Func<T, System.Numerics.Vector4> toNumbers, System.Func<System.Numerics.Vector4, T> fromNumbers)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.toNumbers = toNumbers;
			this.fromNumbers = fromNumbers;
		}

		internal override float Capture()
		{
			startValue = toNumbers(getter());
			change = isRelative ? toNumbers(endValue) : toNumbers(endValue) - startValue;
			return change.Length();
		}

		internal override void Apply(float amount)
		{
			setter(fromNumbers(startValue + change * amount));
		}
	}

	/// <summary>
	/// A rotation tween in Euler angles, through a getter and a setter of the rotation.
	/// </summary>
	sealed class RotationTweener : Tweener
	{
		readonly DOGetter<Quaternion> getter;
		readonly DOSetter<Quaternion> setter;
		readonly Vector3 endValue;
		readonly RotateMode mode;
		Quaternion startRotation;
		Vector3 startAngles;
		Vector3 change;

		internal RotationTweener(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration, RotateMode mode)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.mode = mode;
		}

		/// <summary>
		/// A relative or LocalAxisAdd tween turns the given angles in full; Fast turns each axis the
		/// shortest way to the end angles; FastBeyond360 turns the whole difference.
		/// </summary>
		internal override float Capture()
		{
			startRotation = getter();
			startAngles = startRotation.eulerAngles;
			if (isRelative || mode == RotateMode.LocalAxisAdd)
			{
				change = endValue;
			}
			else
			{
				change = endValue - startAngles;
				if (mode == RotateMode.Fast)
				{
					change = new Vector3(Shortest(change.x), Shortest(change.y), Shortest(change.z));
				}
			}
			return change.magnitude;
		}

		static float Shortest(float angle)
		{
			angle %= 360f;
			return angle > 180f ? angle - 360f : angle < -180f ? angle + 360f : angle;
		}

		internal override void Apply(float amount)
		{
			setter(mode == RotateMode.LocalAxisAdd ? startRotation * Quaternion.Euler(change * amount) : Quaternion.Euler(startAngles + change * amount));
		}
	}

	/// <summary>
	/// DOVirtual.DelayedCall: an empty zero-length tween whose delay runs before OnComplete.
	/// </summary>
	sealed class DelayedCallTween : Tween
	{
		internal override void Begin()
		{
		}

		internal override void Render(double previous, double time, bool callbacks)
		{
		}
	}
}

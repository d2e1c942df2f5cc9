// Small working replacement of DOTween's extension methods: shortcuts on Transform and Rigidbody, settings chainers and controls.
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Tweens of a Transform's or Rigidbody's pose; the component is the tween's target. Rigidbody tweens
	/// set the body's position and rotation directly, like MovePosition and MoveRotation. The scripts pass
	/// snapping false: positions are not rounded to whole units.
	/// </summary>
	public static class ShortcutExtensions
	{
		static Tweener Move(Component target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			Tweener tween = DOTween.To(getter, setter, endValue, duration);
			tween.target = target;
			return tween;
		}

		static Tweener MoveAxis(Component target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			Tweener tween = DOTween.To(getter, setter, endValue, duration);
			tween.target = target;
			return tween;
		}

		static Tweener Rotate(Component target, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration, RotateMode mode)
		{
			return DOTween.Add(new RotationTweener(getter, setter, endValue, duration, mode) { target = target });
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return Move(target, () => target.position, value => target.position = value, endValue, duration);
		}

		/// <summary>
		/// The snapping argument is ignored in this stub, here and in the other shortcuts that take
		/// it, unlike DOTween, which rounds the tweened values to whole numbers when it is true.
		/// </summary>
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Move(target, () => target.localPosition, value => target.localPosition = value, endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return MoveAxis(target, () => target.localPosition.x, value => target.localPosition = new Vector3(value, target.localPosition.y, target.localPosition.z), endValue, duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return Move(target, () => target.localScale, value => target.localScale = value, endValue, duration);
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.rotation, value => target.rotation = value, endValue, duration, mode);
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.localRotation, value => target.localRotation = value, endValue, duration, mode);
		}

		public static Tweener DOMove(this Rigidbody target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Move(target, () => target.position, value => target.position = value, endValue, duration);
		}

		public static Tweener DOMoveX(this Rigidbody target, float endValue, float duration)
		{
			return MoveAxis(target, () => target.position.x, value => target.position = new Vector3(value, target.position.y, target.position.z), endValue, duration);
		}

		public static Tweener DOMoveY(this Rigidbody target, float endValue, float duration)
		{
			return MoveAxis(target, () => target.position.y, value => target.position = new Vector3(target.position.x, value, target.position.z), endValue, duration);
		}

		public static Tweener DORotate(this Rigidbody target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.rotation, value => target.rotation = value, endValue, duration, mode);
		}

		/// <summary>
		/// Pauses every tween of this target (or with it as id); returns how many.
		/// </summary>
		public static int DOPause(this Component target)
		{
			return DOTween.Pause(target);
		}

		public static int DOPlay(this Component target)
		{
			return DOTween.Play(target);
		}

		public static int DORestart(this Component target, bool includeDelay)
		{
			return DOTween.Restart(target, includeDelay);
		}
	}

	/// <summary>
	/// Settings chained on a new tween or sequence; each returns the receiver as its own type.
	/// </summary>
	public static class TweenSettingsExtensions
	{
		public static Sequence Append(this Sequence sequence, Tween tween)
		{
			return sequence.Add(sequence.duration, tween);
		}

		public static Sequence Insert(this Sequence sequence, float atPosition, Tween tween)
		{
			return sequence.Add(atPosition, tween);
		}

		public static T OnStart<T>(this T tween, TweenCallback action) where T : Tween
		{
			tween.onStart = action;
			return tween;
		}

		public static T OnStepComplete<T>(this T tween, TweenCallback action) where T : Tween
		{
			tween.onStepComplete = action;
			return tween;
		}

		public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
		{
			tween.onComplete = action;
			return tween;
		}

		public static T SetAutoKill<T>(this T tween) where T : Tween
		{
			return tween.SetAutoKill(true);
		}

		public static T SetAutoKill<T>(this T tween, bool autoKillOnCompletion) where T : Tween
		{
			tween.autoKill = autoKillOnCompletion;
			return tween;
		}

		public static T SetDelay<T>(this T tween, float delay) where T : Tween
		{
			tween.delay = delay;
			return tween;
		}

		public static T SetId<T>(this T tween, object id) where T : Tween
		{
			tween.id = id;
			return tween;
		}

		public static T SetLoops<T>(this T tween, int loops) where T : Tween
		{
			tween.loops = loops;
			return tween;
		}

		public static T SetLoops<T>(this T tween, int loops, LoopType loopType) where T : Tween
		{
			tween.loops = loops;
			tween.loopType = loopType;
			return tween;
		}

		public static T SetRelative<T>(this T tween) where T : Tween
		{
			return tween.SetRelative(true);
		}

		public static T SetRelative<T>(this T tween, bool isRelative) where T : Tween
		{
			tween.isRelative = isRelative;
			return tween;
		}

		public static T SetSpeedBased<T>(this T tween) where T : Tween
		{
			return tween.SetSpeedBased(true);
		}

		public static T SetSpeedBased<T>(this T tween, bool isSpeedBased) where T : Tween
		{
			tween.isSpeedBased = isSpeedBased;
			return tween;
		}

		public static T SetUpdate<T>(this T tween, bool isIndependentUpdate) where T : Tween
		{
			return tween.SetUpdate(UpdateType.Normal, isIndependentUpdate);
		}

		public static T SetUpdate<T>(this T tween, UpdateType updateType) where T : Tween
		{
			return tween.SetUpdate(updateType, false);
		}

		public static T SetUpdate<T>(this T tween, UpdateType updateType, bool isIndependentUpdate) where T : Tween
		{
			tween.updateType = updateType;
			tween.isIndependentUpdate = isIndependentUpdate;
			return tween;
		}
	}

	/// <summary>
	/// Controls on a tween or sequence already made.
	/// </summary>
	public static class TweenExtensions
	{
		/// <summary>
		/// Returns nothing in this stub, unlike DOTween, whose Pause returns the tween so that
		/// calls can be chained.
		/// </summary>
		public static void Pause(this Tween tween)
		{
			tween.isPaused = true;
		}

		public static void PlayForward(this Tween tween)
		{
			tween.isBackwards = false;
			tween.isPaused = false;
		}

		/// <summary>
		/// Plays the timeline back towards 0.
		/// </summary>
		public static void PlayBackwards(this Tween tween)
		{
			tween.isBackwards = true;
			tween.isPaused = false;
		}

		/// <summary>
		/// Back to the start values, paused.
		/// </summary>
		public static void Rewind(this Tween tween, bool includeDelay)
		{
			tween.Rewind(includeDelay, true);
		}
	}
}

// Small working replacement of DOTween's DOTween and DOVirtual classes: the list of running tweens, their driver and the global controls.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Keeps every tween of its own (not those in a sequence) in creation order and advances them from a
	/// hidden driver object kept across scene loads. Killed tweens are only marked and dropped at the
	/// next update, and each update walks a copy of the list, so callbacks may create and kill tweens.
	/// </summary>
	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static TweenDriver driver;

		public static void Init()
		{
			if (driver == null)
			{
				GameObject driverObject = new GameObject("[DOTween]");
				driver = driverObject.AddComponent<TweenDriver>();
				Object.DontDestroyOnLoad(driverObject);
			}
		}

		internal static T Add<T>(T tween) where T : Tween
		{
			Init();
			tweens.Add(tween);
			return tween;
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Add(new ValueTweener<float>(getter, setter, endValue, duration, value => new System.Numerics.Vector4(value, 0f, 0f, 0f), numbers => numbers.X));
		}

		public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return Add(new ValueTweener<Vector3>(getter, setter, endValue, duration, value => new System.Numerics.Vector4(value.x, value.y, value.z, 0f), numbers => new Vector3(numbers.X, numbers.Y, numbers.Z)));
		}

		public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return Add(new ValueTweener<Color>(getter, setter, endValue, duration, value => new System.Numerics.Vector4(value.r, value.g, value.b, value.a), numbers => new Color(numbers.X, numbers.Y, numbers.Z, numbers.W)));
		}

		public static Sequence Sequence()
		{
			return Add(new Sequence());
		}

		/// <summary>
		/// The live tweens of their own matching the target or id (all of them for null), as a copy.
		/// </summary>
		static List<Tween> Find(object targetOrId, bool all)
		{
			return tweens.FindAll(tween => !tween.isKilled && tween.sequence == null && (all || tween.Matches(targetOrId)));
		}

		/// <summary>
		/// Kills the tweens found, completing them first where asked.
		/// </summary>
		static int Kill(List<Tween> found, bool complete)
		{
			foreach (Tween tween in found)
			{
				if (complete)
				{
					tween.Complete();
				}
				tween.isKilled = true;
			}
			return found.Count;
		}

		public static int Kill(object targetOrId, bool complete = false)
		{
			return Kill(Find(targetOrId, false), complete);
		}

		public static int KillAll(bool complete = false)
		{
			return Kill(Find(null, true), complete);
		}

		public static int Pause(object targetOrId)
		{
			return SetPaused(targetOrId, true);
		}

		public static int Play(object targetOrId)
		{
			return SetPaused(targetOrId, false);
		}

		/// <summary>
		/// Pauses or plays the matching tweens; returns how many changed.
		/// </summary>
		internal static int SetPaused(object targetOrId, bool paused)
		{
			int count = 0;
			foreach (Tween tween in Find(targetOrId, false))
			{
				if (tween.isPaused != paused)
				{
					tween.isPaused = paused;
					count++;
				}
			}
			return count;
		}

		public static int Restart(object targetOrId, bool includeDelay)
		{
			List<Tween> found = Find(targetOrId, false);
			foreach (Tween tween in found)
			{
				tween.Rewind(includeDelay, false);
			}
			return found.Count;
		}

		/// <summary>
		/// One engine step: advances the playing tweens of that update type by scaled time, or by
		/// unscaled time for independent ones (the physics step always lasts 0.02 s).
		/// </summary>
		internal static void Update(UpdateType updateType)
		{
			tweens.RemoveAll(tween => tween.isKilled || tween.sequence != null);
			foreach (Tween tween in tweens.ToArray())
			{
				if (tween.isKilled || tween.isPaused || tween.sequence != null || tween.updateType != updateType)
				{
					continue;
				}
				if (tween.TargetDestroyed)
				{
					tween.isKilled = true;
					continue;
				}
				tween.Advance(!tween.isIndependentUpdate ? Time.deltaTime : updateType == UpdateType.Fixed ? Time.fixedDeltaTime : Time.unscaledDeltaTime);
			}
		}
	}

	public static class DOVirtual
	{
		/// <summary>
		/// Calls back after a delay of unscaled time.
		/// </summary>
		public static Tween DelayedCall(float delay, TweenCallback callback)
		{
			return DOTween.Add(new DelayedCallTween { delay = delay, onComplete = callback, isIndependentUpdate = true });
		}
	}

	/// <summary>
	/// The hidden driver's behaviour: each engine step advances the tweens of that update type.
	/// </summary>
	sealed class TweenDriver : MonoBehaviour
	{
		void Update()
		{
			DOTween.Update(UpdateType.Normal);
		}

		void FixedUpdate()
		{
			DOTween.Update(UpdateType.Fixed);
		}

		void LateUpdate()
		{
			DOTween.Update(UpdateType.Late);
		}
	}
}

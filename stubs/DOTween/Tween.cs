// Small working replacement of DOTween's Tween: the settings, timeline and callbacks shared by tweens and sequences.
using System;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// A tween runs on a timeline: it waits its delay, starts (taking its start values and firing OnStart
	/// once), then its position runs from 0 to duration x loops, forward or backward. Render shows the
	/// position; Goto moves to a position and fires the step and complete callbacks passed on the way.
	/// </summary>
	public abstract class Tween
	{
		internal object id;
		internal UnityEngine.Object target;
		internal float duration;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal UpdateType updateType;
		internal bool isIndependentUpdate;
		// The project's tween settings keep finished tweens: the scripts replay them with DORestart and
		// PlayBackwards, and ask for a kill with SetAutoKill() where they want one.
		internal bool autoKill = false;
		internal bool isRelative;
		internal bool isSpeedBased;
		internal TweenCallback onStart;
		internal TweenCallback onStepComplete;
		internal TweenCallback onComplete;

		internal bool isPaused;
		internal bool isBackwards;
		internal bool isKilled;
		internal bool isStarted;
		internal bool isComplete;
		internal float delayElapsed;
		internal double position;
		internal int completedLoops;

		/// <summary>
		/// The sequence that owns this tween (null for a tween of its own) and its place in it.
		/// </summary>
		internal Sequence sequence;
		internal float insertTime;

		/// <summary>
		/// Takes the start values (and, for a speed-based tween, turns the speed into a duration).
		/// </summary>
		internal abstract void Begin();

		/// <summary>
		/// Shows the timeline at this position.
		/// </summary>
		internal abstract void Render(double previous, double time, bool callbacks);

		/// <summary>
		/// True when the tween animates an engine object that has been destroyed.
		/// </summary>
		internal bool TargetDestroyed
		{
			get { return (object)target != null && target == null; }
		}

		internal double Total
		{
			get { return loops < 0 ? double.PositiveInfinity : (double)duration * loops; }
		}

		/// <summary>
		/// True when the tween matches DOTween.Kill/Pause/Play/Restart's argument by its id or its target.
		/// </summary>
		internal bool Matches(object targetOrId)
		{
			return Equals(id, targetOrId) || ((object)target != null && (object)target == targetOrId);
		}

		/// <summary>
		/// One frame of a tween of its own: the delay first, then the timeline in the playing direction.
		/// A completed tween stays where it ended, no longer setting its value, until it is restarted,
		/// rewound or played backwards.
		/// </summary>
		internal void Advance(float deltaTime)
		{
			if (isComplete && !isBackwards)
			{
				return;
			}
			if (delayElapsed < delay)
			{
				delayElapsed += deltaTime;
				if (delayElapsed < delay)
				{
					return;
				}
				deltaTime = delayElapsed - delay;
			}
			if (!isStarted && !Start())
			{
				return;
			}
			Goto(position + (isBackwards ? -deltaTime : deltaTime), true);
		}

		/// <summary>
		/// Starts the tween; false if OnStart killed it.
		/// </summary>
		internal bool Start()
		{
			isStarted = true;
			Begin();
			if (duration <= 0f)
			{
				// A zero-length tween completes at once, without looping.
				loops = 1;
			}
			if (onStart != null)
			{
				onStart();
			}
			return !isKilled;
		}

		internal void Goto(double time, bool callbacks)
		{
			double total = Total;
			time = Math.Clamp(time, 0.0, total);
			double previous = position;
			position = time;
			if (time < total)
			{
				isComplete = false;
			}
			Render(previous, time, callbacks);
			int loopsDone = time >= total ? loops : (int)(time / duration);
			if (!callbacks || time < previous)
			{
				completedLoops = loopsDone;
				if (callbacks && time <= 0.0 && !Fire(onStepComplete, time))
				{
					return;
				}
				isComplete = time >= total;
				return;
			}
			while (completedLoops < loopsDone)
			{
				completedLoops++;
				if (!Fire(onStepComplete, time))
				{
					return;
				}
			}
			if (time >= total && !isComplete)
			{
				isComplete = true;
				if (!Fire(onComplete, time))
				{
					return;
				}
				if (autoKill && sequence == null)
				{
					isKilled = true;
				}
			}
		}

		/// <summary>
		/// Calls a callback; false if it killed the tween or moved its timeline, so the caller stops.
		/// </summary>
		bool Fire(TweenCallback callback, double time)
		{
			if (callback != null)
			{
				callback();
			}
			return !isKilled && position == time;
		}

		/// <summary>
		/// Back to the start values (if taken) and the start of the delay, without callbacks.
		/// </summary>
		internal void Rewind(bool includeDelay, bool paused)
		{
			if (isStarted)
			{
				Goto(0.0, false);
			}
			completedLoops = 0;
			isComplete = false;
			isBackwards = false;
			isPaused = paused;
			delayElapsed = includeDelay ? 0f : delay;
		}

		/// <summary>
		/// Jumps to the end (a tween looping forever has none), firing the callbacks on the way.
		/// </summary>
		internal void Complete()
		{
			if (loops < 0 || isComplete || (!isStarted && !Start()))
			{
				return;
			}
			Goto(Total, true);
		}
	}
}

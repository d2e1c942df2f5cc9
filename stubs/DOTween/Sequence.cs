// Small working replacement of DOTween's Sequence: tweens placed on one timeline that plays forward or backward.
using System.Collections.Generic;

namespace DG.Tweening
{
	/// <summary>
	/// Owns its tweens (they are not updated on their own) and moves each to its own time on the
	/// sequence's timeline. A tween takes its start values the first time the timeline reaches it, so
	/// playing backwards or rewinding brings those values back.
	/// </summary>
	public sealed class Sequence : Tween
	{
		readonly List<Tween> children = new List<Tween>();

		/// <summary>
		/// Places a tween at a time; the sequence lasts until its last tween ends.
		/// </summary>
		internal Sequence Add(float atPosition, Tween tween)
		{
			tween.sequence = this;
			tween.insertTime = atPosition;
			children.Add(tween);
			duration = System.Math.Max(duration, atPosition + tween.delay + tween.duration * System.Math.Max(tween.loops, 1));
			return this;
		}

		internal override void Begin()
		{
		}

		/// <summary>
		/// Moves the tweens in order going forward and in reverse order going backward, so the tween
		/// placed first has the last word on the way back.
		/// </summary>
		internal override void Render(double previous, double time, bool callbacks)
		{
			bool forward = time > previous;
			for (int index = 0; index < children.Count; index++)
			{
				Tween child = children[forward ? index : children.Count - 1 - index];
				double childTime = time - child.insertTime - child.delay;
				if (isKilled || child.TargetDestroyed || (!child.isStarted && (!forward || childTime < 0.0 || !child.Start())))
				{
					continue;
				}
				child.Goto(childTime, callbacks);
			}
		}
	}
}

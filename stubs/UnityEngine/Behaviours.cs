// Plain stand-in for the Unity engine's Behaviour, MonoBehaviour (Invoke by name) and RequireComponent.
using System;

namespace UnityEngine
{
	/// <summary>A component that can be enabled and disabled.</summary>
	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		/// <summary>Enabling or disabling a woken behaviour on an active object sends OnEnable or OnDisable.</summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
				{
					return;
				}
				isEnabled = value;
				if (awoken && owner.activeInHierarchy)
				{
					Engine.SendEnable(this, value);
				}
			}
		}
	}

	/// <summary>Base of the game's scripts; the engine calls their messages by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the named method after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time, 0f);
		}

		/// <summary>Calls the named method after time seconds and then every repeatRate seconds.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		/// <summary>Cancels every pending Invoke of this behaviour.</summary>
		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(invoke => invoke.behaviour == this);
		}
	}

	/// <summary>Marks a script as needing another component (only held).</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}

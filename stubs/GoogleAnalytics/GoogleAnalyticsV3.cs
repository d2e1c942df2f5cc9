// Plain stand-in for Google Analytics' GoogleAnalyticsV3: each logged event becomes one printed "[analytics]" line.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogEvent(string category, string action, string label, long value)
	{
		Engine.Print("[analytics] " + category + " " + action + " " + label + " " + value);
	}
}

// Stand-in for the ValuePotion analytics SDK: only TrackEvent; it keeps what it was told in Tracked.
using System.Collections.Generic;

public static class ValuePotionManager
{
	public static readonly List<(string Category, string Action, string Label, float Value)> Tracked = new List<(string, string, string, float)>();

	public static void TrackEvent(string category, string action, string label, float value)
	{
		Tracked.Add((category, action, label, value));
	}
}

// Stand-in for the screen analytics behind SDKManager.LogScreenGoogleAnalytics: records the screen names it is told.
using System.Collections.Generic;

namespace Analytics
{
	public static class ScreenTracker
	{
		public static List<string> Screens = new List<string>();

		public static void LogScreen(string name)
		{
			Screens.Add(name);
		}
	}
}

// Stands in for the Firebase Analytics plug-in: LogEvent records each event in a list and sends nothing.
using System.Collections.Generic;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		// Each entry reads "name parameter=value".
		public static readonly List<string> mLoggedEvents = new List<string>();

		public static void LogEvent(string name, string parameterName, long parameterValue)
		{
			mLoggedEvents.Add(name + " " + parameterName + "=" + parameterValue);
		}
	}
}

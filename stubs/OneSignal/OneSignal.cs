// Stand-in for the OneSignal push SDK: only the LOG_LEVEL enum that OneSignalPlatform names.
public static class OneSignal
{
	public enum LOG_LEVEL { NONE, FATAL, ERROR, WARN, INFO, DEBUG, VERBOSE }
}

// Stand-in for the Everyplay screen-recording plug-in: a recording state that nothing in the game starts.
public static class Everyplay
{
	static bool recording, paused;

	public static bool IsRecording() { return recording; }
	public static bool IsPaused() { return paused; }
	public static void PauseRecording() { paused = recording; }
	public static void ResumeRecording() { paused = false; }
}

// Stand-in for the CRI sound middleware's handle on one started sound. Nothing sounds, so a
// sound is over as soon as it starts: its status is Removed.
public class CriAtomExPlayback
{
	public enum Status
	{
		Playing,
		Removed,
	}

	public void Stop()
	{
	}

	public void StopWithoutReleaseTime()
	{
	}

	public Status GetStatus()
	{
		return Status.Removed;
	}
}

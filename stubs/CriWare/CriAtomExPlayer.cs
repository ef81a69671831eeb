// Stand-in for the CRI sound middleware's player: keeps its cue and status, plays nothing.
// A started player stays Playing (as a looping track does) until it is stopped.
public class CriAtomExPlayer
{
	public enum Status
	{
		Stop,
		Prep,
		Playing,
		PlayEnd,
		Error,
	}

	Status status_ = Status.Stop;
	string cueName_;

	public void SetCue(CriAtomExAcb acb, string cueName)
	{
		cueName_ = cueName;
	}

	public void SetVolume(float volume)
	{
	}

	public void UpdateAll()
	{
	}

	// Without a cue set, the start fails as it would on the device.
	public CriAtomExPlayback Start()
	{
		status_ = string.IsNullOrEmpty(cueName_) ? Status.Error : Status.Playing;
		return new CriAtomExPlayback();
	}

	public void StopWithoutReleaseTime()
	{
		status_ = Status.Stop;
	}

	public Status GetStatus()
	{
		return status_;
	}

	public void Dispose()
	{
		status_ = Status.Stop;
		cueName_ = null;
	}
}

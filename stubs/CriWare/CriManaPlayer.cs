// Stand-in for the CRI movie middleware's player component: keeps its status. No frames are
// decoded, so a started movie has ended at once.
public class CriManaPlayer : UnityEngine.MonoBehaviour
{
	public enum Status
	{
		Stop,
		PlayEnd,
	}

	public enum SetMode
	{
		New,
	}

	Status status_ = Status.Stop;

	public void SetFile(CriFsBinder binder, string moviePath, SetMode setMode)
	{
		status_ = Status.Stop;
	}

	public void Play()
	{
		status_ = Status.PlayEnd;
	}

	public void Stop()
	{
		status_ = Status.Stop;
	}

	public Status GetStatus()
	{
		return status_;
	}
}

/*
 * Loads a URL through SysWWWProxy in two phases: phase 0 starts the request, phase 1 polls it and
 * finishes with no error on success or with the error text on failure.
 */
using DRAROTEC;

public class TestSysWWWProxy : SysSequenceBase
{
	SysWWWProxy www_;

	public TestSysWWWProxy() : base()
	{
	}

	/// <summary>
	/// Releases this sequence's reference so the manager can free the proxy.
	/// </summary>
	protected override void OnDestroy()
	{
		if (www_ != null)
		{
			www_.Unload (true);
			www_ = null;
		}
	}

	protected override void cmdEntry()
	{
		switch (phase)
		{
		case 0:
			www_ = SysWWWProxy.LoadFromCacheOrDownload("http://www.yahoo.co.jp", 0);
			phase++;
			break;

		case 1:
			// isDone is checked first, so a request that is done never reports its error here.
			if (www_.isDone)
				Done(null);
			else if( !string.IsNullOrEmpty(www_.error) )
				Done(www_.error);
			break;
		}
	}

}

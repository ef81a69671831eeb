/*
 * Two test commands that start an uncompressed download in phase 0 and poll it each step until it
 * completes or reports an error. cmdHashNotMatch passes a different expected hash, so a sidecar
 * from the first command does not match and the file is fetched again.
 */
using DRAROTEC;

public class TestSysDownloader : SysCommandExecuter
{
	SysDownloadRequest request_;
	
	public void cmdEntry()
	{
		switch(phase)
		{
		case 0:
			request_ = SysDownloadManager.StartDownload(
				"http://files.example/DownloadFiles/CriAssets/0a96d56365b06599ce53aabf6a917029/SE_Sim.acb", 
				"c:/SE_Sim.acb", false, "0a96d56365b06599ce53aabf6a917029");
			phase++;
			break;
		case 1:
			// Completion is checked before error; an error ends the command with that message.
			if(request_.isDone)
			{
				Done();
			}
			else if(!string.IsNullOrEmpty(request_.error))
			{
				Done(request_.error);
			}
			break;
		}
	}
	public void cmdHashNotMatch()
	{
		switch(phase)
		{
		case 0:
			request_ = SysDownloadManager.StartDownload(
				"http://files.example/DownloadFiles/CriAssets/0a96d56365b06599ce53aabf6a917029/SE_Sim.acb", 
				"c:/SE_Sim.acb", false, "00000");
			phase++;
			break;
		case 1:
			if(request_.isDone)
			{
				Done();
			}
			else if(!string.IsNullOrEmpty(request_.error))
			{
				Done(request_.error);
			}
			break;
		}
	}
}

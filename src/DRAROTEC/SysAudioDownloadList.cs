/*
 * Holds the list of downloadable CRI files, each a filename with its expected hash. It converts
 * that list to and from JSON under a "CriFiles" array and sorts it by filename after every parse.
 */
using System;
using System.Collections.Generic;

namespace DRAROTEC
{
	public class SysAudioDownloadInfo
	{
		public string filename;

		public string hash;
	}
	
	public class SysAudioDownloadList
	{
		public SysAudioDownloadList()
		{
		}

		public void Sort()
		{
			this.infos.Sort(new Comparison<SysAudioDownloadInfo>((SysAudioDownloadInfo a, SysAudioDownloadInfo b) => string.Compare(a.filename, b.filename)));
		}

		public void FromJsonText(string jsonText)
		{
			// The list is cleared first, so text that fails to parse leaves it empty rather than
			// holding old entries.
			this.infos.Clear();
			SysJsonData sysJsonData = SysJsonParser.MakeJsonData(jsonText);
			if (sysJsonData == null)
			{
				return;
			}
			for (int i = 0; i < sysJsonData["CriFiles"].Length; i++)
			{
				SysAudioDownloadInfo sysAudioDownloadInfo = new SysAudioDownloadInfo();
				sysAudioDownloadInfo.filename = sysJsonData["CriFiles"][i]["Filename"].stringValue;
				sysAudioDownloadInfo.hash = sysJsonData["CriFiles"][i]["Hash"].stringValue;
				this.infos.Add(sysAudioDownloadInfo);
			}
			this.Sort();
		}

		public string ToJsonText()
		{
			SysJsonData sysJsonData = new SysJsonData();
			sysJsonData["CriFiles"] = SysJsonData.CreateList();
			foreach (SysAudioDownloadInfo sysAudioDownloadInfo in this.infos)
			{
				// Besides Filename and Hash, each entry gets numeric "Test1" and "Test " keys that
				// FromJsonText never reads.
				sysJsonData["CriFiles"].Add(SysJsonData.CreateDictionary().Add("Filename", sysAudioDownloadInfo.filename).Add("Hash", sysAudioDownloadInfo.hash).Add("Test1", 3.5).Add("Test ", 3L));
			}
			return SysJsonParser.MakeString(sysJsonData, true, true);
		}

		public List<SysAudioDownloadInfo> infos = new List<SysAudioDownloadInfo>();
	}
}

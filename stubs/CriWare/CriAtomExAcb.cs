// Stand-in for the CRI sound middleware's cue sheet (an .acb file beside its .awb wave bank).
// It loads the .acb file; a cue exists when its name is among the sheet's zero-terminated strings.
// Nothing is played from it.
using System;
using System.IO;
using System.Text;

public class CriAtomExAcb
{
	byte[] data_;

	CriAtomExAcb(byte[] data)
	{
		data_ = data;
	}

	// There are no packed sound assets: an .acb file that is not there answers an empty sheet (no
	// cues), as Resources.Load answers a blank object. No path answers null, as a failed load does.
	public static CriAtomExAcb LoadAcbFile(CriFsBinder binder, string acbPath, string awbPath)
	{
		if (string.IsNullOrEmpty(acbPath))
		{
			return null;
		}
		return new CriAtomExAcb(File.Exists(acbPath) ? File.ReadAllBytes(acbPath) : new byte[0]);
	}

	public bool Exists(string cueName)
	{
		if (data_ == null || string.IsNullOrEmpty(cueName))
		{
			return false;
		}
		byte[] name = Encoding.UTF8.GetBytes("\0" + cueName + "\0");
		return data_.AsSpan().IndexOf(name) >= 0;
	}

	public void Dispose()
	{
		data_ = null;
	}
}

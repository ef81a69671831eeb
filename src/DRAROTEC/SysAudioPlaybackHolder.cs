/*
 * Wraps one CRI Atom playback with its cue name and a numeric id, so the audio player can stop or
 * query a single sound later. The id is set in Awake, before Store is called, from a counter
 * shared by all holders. Store and IsStop read and write the stored playback.
 */
using UnityEngine;

namespace DRAROTEC {
//--------------------------------------------------------------
public class SysAudioPlaybackHolder : MonoBehaviour {
	CriAtomExPlayback playback_;
	string cueName_;
	bool isStop_ = false;

	/// <summary>
	/// Shared by all holders. Each Awake takes the current value and then increments it, so the
	/// first holder gets 1 and ids do not repeat within a run. That leaves 0 free to mean that no
	/// playback was started.
	/// </summary>
	static int seIdGen_ = 1;
	int seId_ = 0;

	//--------------------------------------------------------------
	public string cueName { get { return cueName_; } }
	//--------------------------------------------------------------
	public int seId { get { return seId_; } }

	//--------------------------------------------------------------
	/// <summary>
	/// 再生オブジェクトの格納
	/// </summary>
	/// <param name="playback">再生オブジェクト</param>
	//--------------------------------------------------------------
	public void Store(string cueName, CriAtomExPlayback playback)
	{
		cueName_ = cueName;
		playback_ = playback;
	}

	//--------------------------------------------------------------
	/// <summary>
	/// 停止する
	/// </summary>
	//--------------------------------------------------------------
	public void Stop()
	{
		playback_.Stop();
	}

	//--------------------------------------------------------------
	/// <summary>
	/// リリースタイムなしで停止する
	/// </summary>
	//--------------------------------------------------------------
	public void StopWithoutReleaseTime()
	{
		playback_.StopWithoutReleaseTime();
	}


	//--------------------------------------------------------------
	/// <summary>
	/// 停止しているか？
	/// </summary>
	/// <returns>停止していたらtrue</returns>
	//--------------------------------------------------------------
	public bool IsStop()
	{
		var status = playback_.GetStatus();
		// Only Removed counts as stopped, so a holder whose playback is still preparing, playing
		// or releasing is kept.
		return status == CriAtomExPlayback.Status.Removed;
	}

	//--------------------------------------------------------------
	/// <summary>
	/// Awake
	/// </summary>
	//--------------------------------------------------------------
	public void Awake()
	{
		// IDの割り当て
		seId_ = seIdGen_ ++;
	}
}

}

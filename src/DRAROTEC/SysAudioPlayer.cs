/*
 * Routes three kinds of sound (BGM, SE and voice) through three static CRI Atom players;
 * SetupAudioPlayer creates them and ReleaseAudioPlayer disposes them. The static entry points
 * return defaults when there is no instance or fatalError is set, and otherwise forward to
 * instance methods. Each SE or voice start is wrapped in a child SysAudioPlaybackHolder kept in
 * holders_, and its id lets callers stop or query that sound later. BGM changes are requests:
 * playBGM_ and stopBGM_ set flags that Update turns into a fade-out, a stop and a deferred start.
 * Every frame Update also prunes finished holders, steps any volume ramp and pushes the three
 * volumes to the players.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DRAROTEC {
//--------------------------------------------------------------
public class SysAudioPlayer : SysSingletonBase<SysAudioPlayer> {
	/// <summary>
	/// Fade length in seconds used by the overloads that take no fade time. It applies to the BGM
	/// fade-out on a switch or stop, and to FadeBGMPlayerVolume.
	/// </summary>
	const float DefaultFadeTime = 0.1f;

	/// <summary>
	/// Static, so the players outlive any one instance. Each is null until SetupAudioPlayer runs,
	/// and playBGM_, stopBGM_, playSE_ and playVoice_ return early while their player is null.
	/// </summary>
	static CriAtomExPlayer bgmPlayer_ = null;
	static CriAtomExPlayer sePlayer_ = null;
	static CriAtomExPlayer voicePlayer_ = null;
	bool bgmMute_ = false;
	/// <summary>
	/// Unscaled volumes as the caller asked for them, before master, max and fade factors. Update
	/// reapplies them to the players each frame, so writing these fields directly takes effect on
	/// the next frame.
	/// </summary>
	public float bgmVolume = 1.0f;
	public float seVolume = 1.0f;
	public float voiceVolume = 1.0f;
	/// <summary>
	/// Per-second step and target of a FadeBGMPlayerVolume ramp; a step of zero means no ramp is
	/// running.
	/// </summary>
	float addBgmValumePerSec_ = 0.0f;
	float aimBgmValume_ = 1.0f;
	/// <summary>
	/// Last scaled volume sent to each player. The set methods compare against it so SetVolume and
	/// UpdateAll run only when the value changes.
	/// </summary>
	float oldBgmVolume_ = 1.0f;
	float oldSeVolume_ = 1.0f;
	float oldVoiceVolume_ = 1.0f;
	/// <summary>
	/// Master volumes are loaded from and saved to SysGlobalSaveData. Max volumes are fixed scale
	/// factors set in the inspector.
	/// </summary>
	[SerializeField] float _bgmMasterVolume = 1.0f;
	[SerializeField] float _seMasterVolume = 1.0f;
	[SerializeField] float _bgmMaxVolume = 1.0f;
	[SerializeField] float _seMaxVolume = 1.0f;

	/// <summary>
	/// SE and voice playbacks share this one list. Lookups and stops by cue name or id, and both
	/// stop-all methods, therefore act on holders of either kind.
	/// </summary>
	List<SysAudioPlaybackHolder> holders_ = new List<SysAudioPlaybackHolder>();

	public static int PlaySE(string name) {return PlaySE(name, false);}
	public static int PlaySE(string name, bool loop)
	{
		// A return of 0 means nothing was started, since holder ids start at 1.
		if (instance == null) {return 0;}
		if (fatalError) {return 0;}
		return instance.playSE_(name, loop);
	}
	public static void StopSE(string name)
	{
		if (instance == null) {return;}
		if (fatalError) {return;}
		instance.stopSE_(name);
	}
	public static void StopSEId(int seId)
	{
		if (instance == null) {return;}
		if (fatalError) {return;}
		instance.stopSEId_(seId);
	}
	public static bool isSEPlaying(string name)
	{
		if (instance == null) {return false;}
		if (fatalError) {return false;}
		return instance.isSEPlaying_(name);
	}
	public static bool isSEPlayingId(int seId)
	{
		if (instance == null) {return false;}
		if (fatalError) {return false;}
		return instance.isSEPlayingId_(seId);
	}
	public static void StopAllSEWithoutReleaseTime()
	{
		if (instance == null) {return;}
		if (fatalError) {return;}
		instance.stopAllSEWithoutReleaseTime_();
	}

	public static int PlayVoice(string name) {return PlayVoice(name, false);}
	public static int PlayVoice(string name, bool loop)
	{
		if (instance == null) {return 0;}
		if (fatalError) {return 0;}
		return instance.playVoice_(name, loop);
	}
	public static void StopVoice(string name)
	{
		if (instance == null) {return;}
		if (fatalError) {return;}
		instance.stopVoice_(name);
	}
	public static void StopVoiceId(int seId)
	{
		if (instance == null) {return;}
		if (fatalError) {return;}
		instance.stopVoiceId_(seId);
	}
	public static bool isVoicePlaying(string name)
	{
		if (instance == null) {return false;}
		if (fatalError) {return false;}
		return instance.isVoicePlaying_(name);
	}
	public static bool isVoicePlayingId(int seId)
	{
		if (instance == null) {return false;}
		if (fatalError) {return false;}
		return instance.isVoicePlayingId_(seId);
	}
	public static void StopAllVoiceWithoutReleaseTime()
	{
		if (instance == null) {return;}
		if (fatalError) {return;}
		instance.stopAllVoiceWithoutReleaseTime_();
	}

	public static void PlayBGM(string name) {PlayBGM(name, true, DefaultFadeTime);}
	public static void PlayBGM(string name, bool loop) {PlayBGM(name, loop, DefaultFadeTime);}
	public static void PlayBGM(string name, bool loop, float fadeTime)
	{
		if (instance == null) {return;}
		if (fatalError) {return;}
		instance.playBGM_(name, loop, fadeTime);
	}
	public static void StopBGM() {StopBGM(DefaultFadeTime);}
	public static void StopBGM(float fadeTime)
	{
		if (instance == null) {return;}
		if (fatalError) {return;}
		instance.stopBGM_(fadeTime);
	}
	public static bool isBGMPlaying()
	{
		if (instance == null) {return false;}
		if (fatalError) {return false;}
		return instance.isBGMPlaying_();
	}
	public static string GetBGMCueName()
	{
		if (instance == null) {return string.Empty;}
		if (fatalError) {return string.Empty;}
		return instance.GetBGMCueName_();
	}
	public static void SetBGMPlayerVolume(float volume)
	{
		if (instance == null) {return;}
		if (fatalError) {return;}
		instance.setBGMPlayerVolume_(volume);
	}
	public static void FadeBGMPlayerVolume(float volume) {FadeBGMPlayerVolume(volume, DefaultFadeTime);}
	public static void FadeBGMPlayerVolume(float volume, float fadeSecTime)
	{
		if (instance == null) {return;}
		if (fatalError) {return;}
		// A nonzero time leaves the ramp to updateFadeVolume. For example, going from bgmVolume
		// 1.0 to 0.5 over 2 seconds gives a step of (0.5 - 1.0) / 2 = -0.25 per second. A time of
		// zero sets the volume at once and cancels any running ramp.
		if (fadeSecTime != 0.0f)
		{
			instance.aimBgmValume_ = volume;
			instance.addBgmValumePerSec_ = (instance.aimBgmValume_ - instance.bgmVolume) / fadeSecTime;
		}
		else
		{
			instance.addBgmValumePerSec_ = 0.0f;
			SetBGMPlayerVolume(volume);
		}
	}

	public static void SetSEPlayerVolume(float volume)
	{
		if (instance == null) {return ;}
		if (fatalError) {return;}
		instance.setSEPlayerVolume_(volume);
	}
	public static void SetVoicePlayerVolume(float volume)
	{
		if (instance == null) {return ;}
		if (fatalError) {return;}
		instance.setVoicePlayerVolume_(volume);
	}

	// private fields
	private float bgmFadeOutVolume_ = 1.0f;
	/// <summary>
	/// While set, the static methods above ignore requests and return false, 0 or an empty string.
	/// </summary>
	static bool fatalError_ = false;
	public static bool fatalError
	{
		get {return fatalError_;}
		set {fatalError_ = value;}
	}

	/// <summary>
	/// bgmCueName_ is the cue that should be playing, and Update restarts it when the player stops.
	/// reserveBgmCueName_ is the cue waiting for the current BGM to finish fading out. stopRequest_
	/// and bgmFadeOutTime_ drive that fade-out.
	/// </summary>
	string bgmCueName_;
	string reserveBgmCueName_;
	bool stopRequest_ = false;
	float bgmFadeOutTime_ = 0.0f;

	/// <summary>
	/// Reads and writes go straight to instance with no null check, and each write saves both
	/// master volumes.
	/// </summary>
	public static float BGMMasterVolume
	{
		get {return instance._bgmMasterVolume;}
		set 
		{
			instance._bgmMasterVolume = value;
			instance.saveMasterVolume_();
		}
	}
	public static float SEMasterVolume
	{
		get {return instance._seMasterVolume;}
		set 
		{
			instance._seMasterVolume = value;
			instance.saveMasterVolume_();
		}
	}

	//--------------------------------------------------------------
	/// <summary>
	/// プレイヤーの生成
	/// </summary>
	//--------------------------------------------------------------
	public static void SetupAudioPlayer()
	{
		// Creates only the players that are missing, so repeated calls keep the existing ones.
		if (bgmPlayer_ == null)
		{
			bgmPlayer_ = new CriAtomExPlayer();
		}
		if (sePlayer_ == null)
		{
			sePlayer_ = new CriAtomExPlayer();
		}
		if (voicePlayer_ == null)
		{
			voicePlayer_ = new CriAtomExPlayer();
		}
	}

	//--------------------------------------------------------------
	/// <summary>
	/// プレイヤーの破棄
	/// </summary>
	//--------------------------------------------------------------
	public static void ReleaseAudioPlayer()
	{
		// Disposes and nulls each player. After this, the play methods return 0 or do nothing
		// until SetupAudioPlayer runs again.
		if (bgmPlayer_ != null)
		{
			bgmPlayer_.Dispose();
			bgmPlayer_ = null;
		}
		if (sePlayer_ != null)
		{
			sePlayer_.Dispose();
			sePlayer_ = null;
		}
		if (voicePlayer_ != null)
		{
			voicePlayer_.Dispose();
			voicePlayer_ = null;
		}
	}

	//--------------------------------------------------------------
	/// <summary>
	/// BGMを再生する
	/// </summary>
	/// <param name="cueName">キュー名</param>
	/// <param name="loop">ループの有無</param>
	//--------------------------------------------------------------
	public void playBGM_(string cueName, bool loop, float fadeTime)
	{
		if (bgmPlayer_ == null) {return;}

		// A null or empty cue is treated as a stop request with the same fade time.
		if (string.IsNullOrEmpty(cueName))
		{
			stopBGM_(fadeTime);
			return ;
		}

		if (!SysAudioClipManager.Exists(cueName))
		{
			SysDebug.LogError("[BGM]'" + cueName + "' Cue not Found.");
			return ;
		}

		// Requesting the cue that is already playing does nothing, so the track does not restart.
		if (GetBGMCueName_() == cueName) {return ;}

		// Switching while something plays does not stop it directly. The current track fades out
		// over fadeTime in updateBgmFadeOut_, and updateBgmPlayRequest_ starts the reserved cue
		// once the player reports stopped. Clearing bgmCueName_ keeps Update from restarting the
		// old track in the meantime.
		if (isBGMPlaying_())
		{
			bgmFadeOutTime_ = fadeTime;
			stopRequest_ = true;
			bgmCueName_ = string.Empty;
			reserveBgmCueName_ = cueName;
		}
		else
		{
			// Nothing is playing, so the fade multiplier is reset to full and the cue starts at
			// once.
			bgmFadeOutVolume_ = 1.0f;
			stopRequest_ = false;
			bgmPlayer_.SetCue(null, cueName);
			bgmPlayer_.Start();
			bgmCueName_ = cueName;
			reserveBgmCueName_ = string.Empty;
		}

	}


	//--------------------------------------------------------------
	/// <summary>
	/// BGMを停止する
	/// </summary>
	//--------------------------------------------------------------
	public void stopBGM_(float fadeTime)
	{
		if (bgmPlayer_ == null) {return ;}

		// Only records the request. The volume falls over fadeTime in later Update calls, and the
		// player is stopped when it reaches zero. Clearing the reserved cue cancels a pending
		// switch.
		bgmFadeOutTime_ = fadeTime;
		stopRequest_ = true;
		bgmCueName_ = string.Empty;
		reserveBgmCueName_ = string.Empty;
	}


	//--------------------------------------------------------------
	/// <summary>
	/// BGMが再生中であるか
	/// </summary>
	/// <returns></returns>
	//--------------------------------------------------------------
	public bool isBGMPlaying_()
	{
		if (bgmPlayer_ == null) {return false;}

		var status = bgmPlayer_.GetStatus();

		// Prep counts as playing, so a cue that has been started but is not yet sounding is not
		// started again.
		return (status == CriAtomExPlayer.Status.Playing) || 
		       (status == CriAtomExPlayer.Status.Prep);
	}

	//--------------------------------------------------------------
	/// <summary>
	/// BGMのCueNameを取得する
	/// </summary>
	/// <returns></returns>
	//--------------------------------------------------------------
	public string GetBGMCueName_()
	{
		// Returns empty whenever the player is idle, even if bgmCueName_ still holds a name.
		if (!isBGMPlaying_()) {return string.Empty;}
		return bgmCueName_;
	}


	//--------------------------------------------------------------
	/// <summary>
	/// SEを再生する
	/// </summary>
	/// <param name="cueName">キュー名</param>
	/// <param name="loop">ループの有無</param>
	//--------------------------------------------------------------
	public int playSE_(string cueName, bool loop)
	{
		if (sePlayer_ == null) {return 0;}

		if (!SysAudioClipManager.Exists(cueName))
		{
			SysDebug.LogError("[SE]'" + cueName + "' Cue not Found.");
			return 0;
		}

		// Each Start returns a new playback, so the same cue can sound several times at once, each
		// with its own holder and id.
		sePlayer_.SetCue(null, cueName);
		var playBack = sePlayer_.Start();

		// The holder lives on a child GameObject of this player. Update destroys that GameObject
		// once it sees the playback removed.
		var holderObject = new GameObject("Playback(" + cueName + ")");
		holderObject.transform.parent = transform;
		var holder = holderObject.AddComponent<SysAudioPlaybackHolder>();
		holder.Store(cueName, playBack);

		holders_.Add(holder);

		// The id was assigned by the holder's Awake, which Unity runs during AddComponent, so it
		// is already set here.
		return holder.seId;
	}


	//--------------------------------------------------------------
	/// <summary>
	/// 再生中のSEを止める
	/// </summary>
	/// <param name="cueName">CueName</param>
	//--------------------------------------------------------------
	public void stopSE_(string cueName)
	{
		// Stop lets the sound end with its release time. The holder stays in holders_ until Update
		// finds it removed, so isSEPlaying_ can stay true for a short while after this.
		holders_.ForEach((a)=>
		{
			if (a.cueName == cueName)
			{
				a.Stop();
			}
		});
	}

	//--------------------------------------------------------------
	/// <summary>
	/// 再生中のSEを止める
	/// </summary>
	/// <param name="seId">SEId</param>
	//--------------------------------------------------------------
	public void stopSEId_(int seId)
	{
		holders_.ForEach((a)=>
		{
			if (a.seId == seId)
			{
				a.Stop();
			}
		});
	}


	//--------------------------------------------------------------
	/// <summary>
	/// SEが再生中であるか
	/// </summary>
	/// <param name="cueName">CueName</param>
	//--------------------------------------------------------------
	public bool isSEPlaying_(string cueName)
	{
		// True while any holder with this cue is still in holders_, which includes the release
		// tail after Stop until Update prunes it. The playback status is not checked here.
		return holders_.Exists( (a)=>{return a.cueName == cueName;} );
	}

	//--------------------------------------------------------------
	/// <summary>
	/// SEが再生中であるか
	/// </summary>
	/// <param name="seId">SEId</param>
	//--------------------------------------------------------------
	public bool isSEPlayingId_(int seId)
	{
		return holders_.Exists( (a)=>{return a.seId == seId;} );
	}

	//--------------------------------------------------------------
	/// <summary>
	/// 全SEの再生を止める
	/// </summary>
	//--------------------------------------------------------------
	public void stopAllSEWithoutReleaseTime_()
	{
		// Holders are destroyed here and dropped from holders_ at once.
		holders_.ForEach((a)=>
		{
			// Clear runs after the loop rather than inside it, because List.ForEach throws if the
			// list changes during the walk.
			a.StopWithoutReleaseTime();
			Destroy(a.gameObject);
		});
		holders_.Clear();
	}


	//--------------------------------------------------------------
	/// <summary>
	/// Voiceを再生する
	/// </summary>
	/// <param name="cueName">キュー名</param>
	/// <param name="loop">ループの有無</param>
	//--------------------------------------------------------------
	public int playVoice_(string cueName, bool loop)
	{
		// Same path as playSE_ but on the voice player. The holder goes into the shared holders_,
		// and its id comes from the same counter as SE ids.
		if (voicePlayer_ == null) {return 0;}

		if (!SysAudioClipManager.Exists(cueName))
		{
			SysDebug.LogError("[Voice]'" + cueName + "' Cue not Found.");
			return 0;
		}

		voicePlayer_.SetCue(null, cueName);
		var playBack = voicePlayer_.Start();

		var holderObject = new GameObject("Playback(" + cueName + ")");
		holderObject.transform.parent = transform;
		var holder = holderObject.AddComponent<SysAudioPlaybackHolder>();
		holder.Store(cueName, playBack);

		holders_.Add(holder);

		return holder.seId;
	}


	//--------------------------------------------------------------
	/// <summary>
	/// 再生中のVoiceを止める
	/// </summary>
	/// <param name="cueName">CueName</param>
	//--------------------------------------------------------------
	public void stopVoice_(string cueName)
	{
		holders_.ForEach((a)=>
		{
			if (a.cueName == cueName)
			{
				a.Stop();
			}
		});
	}

	//--------------------------------------------------------------
	/// <summary>
	/// 再生中のVoiceを止める
	/// </summary>
	/// <param name="seId">VoiceId</param>
	//--------------------------------------------------------------
	public void stopVoiceId_(int seId)
	{
		holders_.ForEach((a)=>
		{
			if (a.seId == seId)
			{
				a.Stop();
			}
		});
	}


	//--------------------------------------------------------------
	/// <summary>
	/// Voiceが再生中であるか
	/// </summary>
	/// <param name="cueName">CueName</param>
	//--------------------------------------------------------------
	public bool isVoicePlaying_(string cueName)
	{
		return holders_.Exists( (a)=>{return a.cueName == cueName;} );
	}

	//--------------------------------------------------------------
	/// <summary>
	/// Voiceが再生中であるか
	/// </summary>
	/// <param name="seId">VoiceId</param>
	//--------------------------------------------------------------
	public bool isVoicePlayingId_(int seId)
	{
		return holders_.Exists( (a)=>{return a.seId == seId;} );
	}

	//--------------------------------------------------------------
	/// <summary>
	/// 全Voiceの再生を止める
	/// </summary>
	//--------------------------------------------------------------
	public void stopAllVoiceWithoutReleaseTime_()
	{
		holders_.ForEach((a)=>
			{
				a.StopWithoutReleaseTime();
				Destroy(a.gameObject);
			});
		holders_.Clear();
	}


	//--------------------------------------------------------------
	/// <summary>
	/// BGMの音量を設定する
	/// </summary>
	/// <param name="volume">Volume(0.0-1.0)</param>
	//--------------------------------------------------------------
	public void setBGMPlayerVolume_(float volume)
	{
		// Mute forces zero; otherwise the four factors multiply. For example, volume 1.0 with
		// fade-out 0.5, master 0.7 and max 1.0 gives 0.35.
		float vol = bgmMute_ ? 0.0f : (volume * bgmFadeOutVolume_ * BGMMasterVolume * _bgmMaxVolume);
		if (oldBgmVolume_ != vol)
		{
			bgmPlayer_.SetVolume(vol);
			bgmPlayer_.UpdateAll();
		}
		// bgmVolume keeps the unscaled request, so the fade and master factors are not applied
		// twice when Update passes it back in next frame.
		bgmVolume = volume;
		oldBgmVolume_ = vol;
	}

	//--------------------------------------------------------------
	/// <summary>
	/// SEの音量を設定する
	/// </summary>
	/// <param name="volume">Volume(0.0-1.0)</param>
	//--------------------------------------------------------------
	public void setSEPlayerVolume_(float volume)
	{
		// Unlike BGM, there is no mute or fade factor: the result is volume times the SE master
		// volume times the SE max volume.
		float vol = volume * SEMasterVolume * _seMaxVolume;
		if (oldSeVolume_ != vol)
		{
			sePlayer_.SetVolume(vol);
			sePlayer_.UpdateAll();
		}
		seVolume = volume;
		oldSeVolume_ = vol;
	}
	//--------------------------------------------------------------
	/// <summary>
	/// Voiceの音量を設定する
	/// </summary>
	/// <param name="volume">Volume(0.0-1.0)</param>
	//--------------------------------------------------------------
	public void setVoicePlayerVolume_(float volume)
	{
		// Voice is scaled by the SE master and SE max volumes; there are no voice-specific
		// factors.
		float vol = volume * SEMasterVolume * _seMaxVolume;
		if (oldVoiceVolume_ != vol)
		{
			voicePlayer_.SetVolume(vol);
			voicePlayer_.UpdateAll();
		}
		voiceVolume = volume;
		oldVoiceVolume_ = vol;
	}

	//--------------------------------------------------------------
	/// <summary>
	/// update
	/// </summary>
	//--------------------------------------------------------------
	public void Update()
	{
		// A BGM that has ended or failed is started again on the next frame while bgmCueName_ is
		// set. Switches and stops clear bgmCueName_ first, so this check does not fight them.
		if (!string.IsNullOrEmpty(bgmCueName_))
		{
			if (!isBGMPlaying_())
			{
				playBGM_(bgmCueName_, true, DefaultFadeTime);
			}
		}
		
		// Order matters here. The fade-out may stop the player this frame, and the reserved cue
		// starts only after the player reports stopped.
		updateBgmFadeOut_();
		updateBgmPlayRequest_();

		// GameObjects are destroyed in the loop and the list is filtered afterwards, because
		// ForEach cannot remove items.
		holders_.ForEach((a)=>
		{
			if (a.IsStop())
			{
				Destroy(a.gameObject);
			}
		});
		holders_.RemoveAll( (a)=>{return a.IsStop();} );

		// The ramp steps before the volumes are applied, so this frame's change is heard now.
		updateFadeVolume();

		// Volumes are pushed every frame, so changes to the fade-out multiplier or master volumes
		// take effect without another call. The set methods skip the player update when nothing
		// changed.
		setBGMPlayerVolume_(bgmVolume);
		setSEPlayerVolume_(seVolume);
		setVoicePlayerVolume_(voiceVolume);
	}

	//--------------------------------------------------------------
	/// <summary>
	/// FadeVolume設定反映
	/// </summary>
	//--------------------------------------------------------------
	void updateFadeVolume()
	{
		if (addBgmValumePerSec_ != 0.0f)
		{
			// Moves by the step times the frame time. Once the target is reached or passed in the
			// ramp's direction, it clamps to the target and ends the ramp.
			var bgmvol = addBgmValumePerSec_ * Time.deltaTime;
			bgmVolume += bgmvol;
			if (((addBgmValumePerSec_ > 0.0f) && (bgmVolume >= aimBgmValume_)) || ((addBgmValumePerSec_ < 0.0f) && (bgmVolume <= aimBgmValume_)))
			{
				addBgmValumePerSec_ = 0.0f;
				bgmVolume = aimBgmValume_;
			}
		}
	}


	//--------------------------------------------------------------
	/// <summary>
	/// BGMフェードの更新
	/// </summary>
	//--------------------------------------------------------------
	void updateBgmFadeOut_()
	{
		if (!stopRequest_) {return ;}

		// A zero fade time silences at once. Otherwise the multiplier falls by 1/fadeTime per
		// second: with the 0.1 second default it drops 10 per second, about 0.17 per frame at 60
		// fps, so it reaches zero in about six frames.
		if (bgmFadeOutTime_ == 0.0f)
		{
			bgmFadeOutVolume_ = 0.0f;
		}
		else
		{
			bgmFadeOutVolume_ -= 1.0f / bgmFadeOutTime_ * Time.deltaTime;
		}

		// At zero the player is stopped without release time and the request is cleared. The
		// multiplier stays zero until a new start resets it to 1.
		if (bgmFadeOutVolume_ <= 0.0f)
		{
			bgmFadeOutVolume_ = 0.0f;
			bgmPlayer_.StopWithoutReleaseTime();
			stopRequest_ = false;
		}
	}

	//--------------------------------------------------------------
	/// <summary>
	/// BGM再生リクエストの更新
	/// </summary>
	//--------------------------------------------------------------
	void updateBgmPlayRequest_()
	{
		if (string.IsNullOrEmpty(reserveBgmCueName_)) {return ;}

		var status = bgmPlayer_.GetStatus();

		// The reserved cue waits until the player has ended, stopped or errored, which is where
		// the fade-out leads. It then starts at full fade volume.
		if ((status == CriAtomExPlayer.Status.PlayEnd) || 
		    (status == CriAtomExPlayer.Status.Stop) || 
		    (status == CriAtomExPlayer.Status.Error))
		{
			bgmFadeOutVolume_ = 1.0f;
			bgmPlayer_.SetCue(null, reserveBgmCueName_);
			bgmPlayer_.Start();
			bgmCueName_ = reserveBgmCueName_;
			reserveBgmCueName_ = string.Empty;
		}
	}

	//--------------------------------------------------------------
	/// <summary>
	/// マスターボリュームのロード
	/// </summary>
	//--------------------------------------------------------------
	void loadMasterVolume_()
	{
		// These defaults apply when no value is saved: 0.7 for BGM and 0.6 for SE.
		_bgmMasterVolume = SysGlobalSaveData.GetFloat("BgmMasterVolume", 0.7f);
		_seMasterVolume = SysGlobalSaveData.GetFloat("SEMasterVolume", 0.6f);
	}

	//--------------------------------------------------------------
	/// <summary>
	/// マスターボリュームのセーブ
	/// </summary>
	//--------------------------------------------------------------
	void saveMasterVolume_()
	{
		SysGlobalSaveData.SetFloat("BgmMasterVolume", _bgmMasterVolume);
		SysGlobalSaveData.SetFloat("SEMasterVolume", _seMasterVolume);
	}
	//--------------------------------------------------------------
	/// <summary>
	/// Start
	/// </summary>
	//--------------------------------------------------------------
	void Start() {
		// Loading here overwrites the inspector values of both master volumes.
		loadMasterVolume_();
	}

}

}

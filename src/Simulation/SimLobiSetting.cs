/*
 * Keeps the recording preferences and the state of one screen capture for the SysLobiRec recorder
 * in a singleton, and exposes both through static members. Setup must run before capturing: it
 * loads the two overlay prefabs, subscribes the instance handlers to SysLobiRec events and reads
 * the saved values. A capture starts either directly through StartCapturing or in two steps,
 * ReserveCapturing then StartReservedCapturing. StopCapturing ends it, marks it captured and
 * saves. PresentLobiPost later posts it, tagged by its type and parameters. The event handlers
 * stop recording or show dialogs on errors, and drive the upload info panel from movie creation
 * through to upload.
 */
using UnityEngine;
using DRAROTEC;

namespace Simulation
{
    public class SimLobiSetting
        : SysSingletonBase<SimLobiSetting>
    {
        public SimLobiSetting()
        { }

        /// <summary>
        /// Overlay prefabs loaded by setup_. showNowRecording_ and OnMovieCreated instantiate them,
        /// so both stay null until Setup has run.
        /// </summary>
        private GameObject prefabRecording_;
        private GameObject prefabUpload_;
        /// <summary>
        /// The live recording overlay. It is non-null only between showNowRecording_ and either
        /// hideNowRecording_ or singleton destruction.
        /// </summary>
        private GameObject goRecording_;
        /// <summary>
        /// Upload panel created when a movie is made. It is cleared after Success or Fail, so the
        /// next movie gets a fresh panel.
        /// </summary>
        private SimUILobiUploadInfo uploadInfo_;
        /// <summary>
        /// isRecording_ is true from a successful start until StopCapturing. isRecordReservation_
        /// is true from an accepted ReserveCapturing until StartReservedCapturing, StartCapturing
        /// or StopCapturing. isCaptured_ is true from StopCapturing until a new capture begins or
        /// the capture is posted.
        /// </summary>
        private bool isRecording_;
        private bool isRecordReservation_;
        private bool isCaptured_;
        /// <summary>
        /// type_ and param_ describe the current or last capture and feed presentLobiPost_. The
        /// reserved_ pair holds a pending reservation until StartReservedCapturing copies it over.
        /// </summary>
        private LobiRecordingType type_;
        private LobiRecordingType reserved_type_;
        /// <summary>
        /// One flag per LobiSettingType, indexed by the enum's integer value. The length of 7 must
        /// cover every value cast to an index here and in loadSetting_.
        /// </summary>
        private bool[] setting_ = new bool[7];
        /// <summary>
        /// Defaults that loadSetting_ uses when no saved value exists, matched to setting_ by
        /// index.
        /// </summary>
        private readonly bool[] DefaultValue = new bool[] { false, true, true, false, false, true, false };
        private string param_ = string.Empty;
        private string reserved_param_ = string.Empty;
        /// <summary>
        /// JSON metadata passed with a post. StartCapturing resets it to an empty object, and
        /// callers may set it through meta.
        /// </summary>
        private string meta_ = "{}";
        /***************************************
            プロパティ
         ***************************************/
        public static bool useRecord
        {
            get { return SimLobiSetting.instance.setting_[(int)LobiSettingType.UseRecord]; }
            set { SimLobiSetting.instance.setting_[(int)LobiSettingType.UseRecord] = value; }
        }
        public static bool recordQuest
        {
            get { return SimLobiSetting.instance.setting_[(int)LobiSettingType.RecordQuest]; }
            set { SimLobiSetting.instance.setting_[(int)LobiSettingType.RecordQuest] = value; }
        }
        public static bool recordGacha
        {
            get { return SimLobiSetting.instance.setting_[(int)LobiSettingType.RecordGacha]; }
            set { SimLobiSetting.instance.setting_[(int)LobiSettingType.RecordGacha] = value; }
        }
        /// <summary>
        /// Stores the preference only. The recorder's mic is changed separately through
        /// SetMicEnable.
        /// </summary>
        public static bool useMic
        {
            get { return SimLobiSetting.instance.setting_[(int)LobiSettingType.UseMic]; }
            set { SimLobiSetting.instance.setting_[(int)LobiSettingType.UseMic] = value; }
        }
        /// <summary>
        /// Pushes the mic choice to the recorder and lowers game sound to 0.2 while the mic is on,
        /// restoring 1.0 when it is off. It does not change the stored useMic flag.
        /// </summary>
        public static void SetMicEnable(bool enabled)
        {
            DRAROTEC.SysLobiRec.micEnable = enabled;
            DRAROTEC.SysLobiRec.gameSoundVolume = enabled ? 0.2f : 1.0f;
        }
        public static bool useWipe
        {
            get { return SimLobiSetting.instance.setting_[(int)LobiSettingType.UseWipe]; }
            // Unlike the other settings, writing this also pushes the value straight to the
            // recorder, as wipe status 1 for true and 0 for false.
            set {
                SimLobiSetting.instance.setting_[(int)LobiSettingType.UseWipe] = value;
                DRAROTEC.SysLobiRec.liveWipeStatus = (Beltelio.Lobi.SDK.LobiRecBridge.LiveWipeStatus)(value ? 1 : 0);
            }
        }
        /// <summary>
        /// Set once the user accepts the notice and policy dialogs in SimLobiSettingWindow. Until
        /// then, pressing the UseRecord button opens those dialogs instead.
        /// </summary>
        public static bool confirm
        {
            get { return SimLobiSetting.instance.setting_[(int)LobiSettingType.Confirm]; }
            set { SimLobiSetting.instance.setting_[(int)LobiSettingType.Confirm] = value; }
        }


        /// <summary>
        /// Reads the recorder directly, not any state kept here.
        /// </summary>
        public static bool hasMovie { get { return DRAROTEC.SysLobiRec.hasMovie; } }
        /// <summary>
        /// Settable so that SimSeqLobiPost can clear it after posting, which keeps one capture from
        /// being posted twice.
        /// </summary>
        public static bool isCaptured
        {
            get
            {
                return SimLobiSetting.instance.isCaptured_;
            }
            set
            {
                SimLobiSetting.instance.isCaptured_ = value;
            }
        }

        public static bool isRecording { get { return SimLobiSetting.instance.isRecording_; } }
        public static bool isRecordReservation { get { return SimLobiSetting.instance.isRecordReservation_; } }

        /// <summary>
        /// Capture is allowed only if the recorder is supported and recording is switched on. For
        /// Quest or Gacha, the matching per-type flag must also be on. Any other type passes on the
        /// first two checks alone.
        /// </summary>
        public static bool IsEnableCapture(LobiRecordingType type)
        {
            if (!DRAROTEC.SysLobiRec.isSupported) return false;
            if (!useRecord) return false;
            if (type == LobiRecordingType.Quest && !recordQuest) return false;
            if (type == LobiRecordingType.Gacha && !recordGacha) return false;
            return true;
        }

        /// <summary>
        /// First step of a deferred start. The flags are cleared and the reserved type and
        /// parameters are stored before any check. So even a refused call drops an older
        /// reservation and overwrites the reserved values. It arms the reservation and returns true
        /// only if capture is enabled for the type and nothing is recording.
        /// </summary>
        public static bool ReserveCapturing(LobiRecordingType type, params string[] param)
        {
            SimLobiSetting.instance.isCaptured_ = false;
            SimLobiSetting.instance.isRecordReservation_ = false;

            SimLobiSetting.instance.reserved_type_ = type;
            SimLobiSetting.instance.reserved_param_ = string.Empty;
            // Each parameter is appended with a leading underscore: ("12", "3") gives "_12_3", and
            // no parameters give an empty string. This suffix later ends the post tag.
            if (param != null)
            {
                foreach (var p in param)
                {
                    SimLobiSetting.instance.reserved_param_ += "_" + p;
                }
            }

            if (!IsEnableCapture(type)) return false;
            if (SimLobiSetting.instance.isRecording_) return false;

            SimLobiSetting.instance.isRecordReservation_ = true;
            return true;
        }

        /// <summary>
        /// Returns false unless a reservation is armed. Otherwise it moves the reserved type and
        /// parameters into the active pair, starts the recorder and shows the overlay. The enable
        /// check is not repeated; it was made at reservation time. meta_ is kept, not reset.
        /// </summary>
        public static bool StartReservedCapturing()
        {
            if (!SimLobiSetting.instance.isRecordReservation_) return false;

            SimLobiSetting.instance.isRecordReservation_ = false;
            SimLobiSetting.instance.isRecording_ = true;
            SimLobiSetting.instance.type_ = SimLobiSetting.instance.reserved_type_;
            SimLobiSetting.instance.param_ = SimLobiSetting.instance.reserved_param_;

            DRAROTEC.SysLobiRec.StartCapturing();
            SimLobiSetting.instance.showNowRecording_();
            return true;
        }
        /// <summary>
        /// Immediate start. Any pending reservation is dropped, and the type, parameters and meta
        /// are reset before the checks. So a refused start still replaces the last capture's
        /// description.
        /// </summary>
        public static bool StartCapturing(LobiRecordingType type, params string[] param)
        {
            SimLobiSetting.instance.isRecordReservation_ = false;
            
            SimLobiSetting.instance.isCaptured_ = false;

            SimLobiSetting.instance.type_ = type;
            SimLobiSetting.instance.param_ = string.Empty;
            if (param != null)
            {
                foreach (var p in param)
                {
                    SimLobiSetting.instance.param_ += "_" + p;
                }
            }
            // Meta from the previous capture is discarded here, so set meta after this call to
            // attach metadata to the new capture.
            SimLobiSetting.instance.meta_ = "{}";

            if (!IsEnableCapture(type)) return false;
            if (SimLobiSetting.instance.isRecording_) return false;
            
            // Set only once both checks pass. A second call while recording returns false without
            // touching the recorder.
            SimLobiSetting.instance.isRecording_ = true;

            DRAROTEC.SysLobiRec.StartCapturing();
            SimLobiSetting.instance.showNowRecording_();
            return true;
        }
        /// <summary>
        /// Always drops a pending reservation; if nothing is recording it then returns false.
        /// Otherwise it stops the recorder, removes the overlay, marks the capture as ready to post
        /// and persists the settings.
        /// </summary>
        public static bool StopCapturing()
        {
            SimLobiSetting.instance.isRecordReservation_ = false;
            if (!SimLobiSetting.instance.isRecording_) { return false; }
            SimLobiSetting.instance.isRecording_ = false;

            DRAROTEC.SysLobiRec.StopCapturing();
            SimLobiSetting.instance.hideNowRecording_();
            SimLobiSetting.instance.isCaptured_ = true;
            Save();
            return true;
        }
        public static string meta { get { return SimLobiSetting.instance.meta_; } set { SimLobiSetting.instance.meta_ = value; } }
        /// <summary>
        /// Returns false when the recorder is unsupported or the current type has no post label
        /// (see presentLobiPost_).
        /// </summary>
        public static bool PresentLobiPost()
        {
            return SimLobiSetting.instance.presentLobiPost_();
        }
        /// <summary>
        /// Opens the recorder's playback view with the given JSON metadata, which defaults to an
        /// empty object.
        /// </summary>
        public static void PresentLobiPlay(string metaJson = "{}")
        {
            DRAROTEC.SysLobiRec.PresentLobiPlay(string.Empty, string.Empty, false, metaJson);

            //動画再生実績処理発行
            SimSeqHttpRequestClientAchieve seqAchieve = new SimSeqHttpRequestClientAchieve();
            seqAchieve.achievementId = (int)AccomplishmentType.Type_Achieve_LobiPlay;
        }

        /***************************************
            静的関数
         ***************************************/
        public static void Save() { SimLobiSetting.instance.saveSetting_(); }

        //--------------------------------------------------------------------
        /**
        *   @fn     void Setup()
        *   @brief  setup
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        public static void Setup() { SimLobiSetting.instance.setup_(); }
        /// <summary>
        /// Loads both prefabs synchronously and attaches the event handlers. The capture start
        /// methods and OnMovieCreated rely on these prefabs, so this must run first.
        /// </summary>
        private void setup_()
        {
            prefabRecording_ = DRAROTEC.SysResourceLoader.LoadImmediate( "Assets/Common Assets/Interfaces/Prefabs/Lobi/SimLobiNowRecording.prefab" ).asset as GameObject;
            prefabUpload_ = DRAROTEC.SysResourceLoader.LoadImmediate("Assets/Common Assets/Interfaces/Prefabs/Lobi/SimLobiUploadInfo.prefab").asset as GameObject;

            DRAROTEC.SysLobiRec.onMicEnableError += OnMicEnableError;
            DRAROTEC.SysLobiRec.onDryingUpInStorage += OnDryingUpInStorage;
            DRAROTEC.SysLobiRec.onMovieCreated += OnMovieCreated;
            DRAROTEC.SysLobiRec.onMovieCreatedError += OnMovieCreatedError;
            DRAROTEC.SysLobiRec.onMovieUploaded += OnMovieUploaded;
            DRAROTEC.SysLobiRec.onUploadedError += OnUploadedError;
            DRAROTEC.SysLobiRec.onDismissingPostVideoView += OnDismissingPostVideoView;

            // Runs last, after the handlers are attached. It also pushes the saved wipe flag to
            // the recorder.
            loadSetting_();
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void OnSingletonDestroy()
        *   @brief  destroy
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        protected override void OnSingletonDestroy()
        {
            // A capture still running when the singleton is destroyed is stopped at the recorder.
            // isCaptured_ is not set, and the overlay is destroyed further down.
            if ( isRecording_ ) { DRAROTEC.SysLobiRec.StopCapturing(); }

            // Mirrors every subscription made in setup_, so the recorder keeps no handlers of the
            // destroyed instance.
            DRAROTEC.SysLobiRec.onMicEnableError -= OnMicEnableError;
            DRAROTEC.SysLobiRec.onDryingUpInStorage -= OnDryingUpInStorage;
            DRAROTEC.SysLobiRec.onMovieCreated -= OnMovieCreated;
            DRAROTEC.SysLobiRec.onMovieCreatedError -= OnMovieCreatedError;
            DRAROTEC.SysLobiRec.onMovieUploaded -= OnMovieUploaded;
            DRAROTEC.SysLobiRec.onUploadedError -= OnUploadedError;
            DRAROTEC.SysLobiRec.onDismissingPostVideoView -= OnDismissingPostVideoView;

            if ( goRecording_ != null ) { Destroy( goRecording_ ); goRecording_ = null; }
            if (uploadInfo_ != null) { Destroy(uploadInfo_.gameObject); uploadInfo_ = null; }

            saveSetting_();
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void loadSetting_()
        *   @brief  load
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        private void loadSetting_()
        {
            // Each flag is read from the key "Lobi" plus the enum name (UseMic gives
            // "LobiUseMic"). It is stored as an int, and any nonzero value means true. A missing
            // key falls back to DefaultValue.
            for ( int i = 0; i < setting_.Length; ++i )
            {
                LobiSettingType s = (LobiSettingType)i;
                setting_[i] = DRAROTEC.SysUserSaveData.GetInt( "Lobi" + s.ToString(), DefaultValue[i] ? 1 : 0) != 0;
            }

            // Restores the last capture's description and any reservation, falling back to None
            // and an empty string. meta falls back to an empty JSON object.
            type_ = (LobiRecordingType)DRAROTEC.SysUserSaveData.GetInt("LobiLastRecording_Type", (int)LobiRecordingType.None);
            param_ = DRAROTEC.SysUserSaveData.GetString("LobiLastRecording_Param", string.Empty);

            reserved_type_ = (LobiRecordingType)DRAROTEC.SysUserSaveData.GetInt("LobiLastRecording_ReservedType", (int)LobiRecordingType.None);
            reserved_param_ = DRAROTEC.SysUserSaveData.GetString("LobiLastRecording_ReservedParam", string.Empty);

            meta_ = DRAROTEC.SysUserSaveData.GetString("LobiLastRecording_Meta", "{}");

            useMic = useMic;
            // Assigning the property to itself runs its setter, which for useWipe sends the loaded
            // value to the recorder's wipe status.
            useWipe = useWipe;
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void saveSetting_()
        *   @brief  save
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        private void saveSetting_()
        {
            // Writes the flags as 1 or 0 under the same key scheme that loadSetting_ reads.
            for ( int i = 0; i < setting_.Length; ++i )
            {
                LobiSettingType s = (LobiSettingType)i;
                DRAROTEC.SysUserSaveData.SetInt( "Lobi" + s.ToString(), setting_[i] ? 1 : 0 );
            }

            // Stores the reservation and meta, then calls SysUserSaveData.Save after all the
            // writes.
            DRAROTEC.SysUserSaveData.SetInt( "LobiLastRecording_ReservedType", (int)reserved_type_ );
            DRAROTEC.SysUserSaveData.SetString( "LobiLastRecording_ReservedParam", reserved_param_ );
            DRAROTEC.SysUserSaveData.SetString("LobiLastRecording_Meta", meta_);

            DRAROTEC.SysUserSaveData.Save();
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void showNowRecording_()
        *   @brief  show
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        private void showNowRecording_()
        {
            // Creates the overlay only if none exists, so repeated starts do not stack overlays.
            if ( goRecording_ == null )
            { goRecording_ = DRAROTEC.SysUIPanelManager.Instantiate2d( DRAROTEC.SysUIPanelId.System, DRAROTEC.SysUIAnchorType.TopLeft, prefabRecording_ ); }
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void hideNowRecording_()
        *   @brief  hide
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        private void hideNowRecording_()
        {
            if ( goRecording_ != null )
            {
                Destroy( goRecording_ );
                goRecording_ = null;
            }
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     bool presentLobiPost_()
        *   @brief  PresentLobiPost
        *   @param  none
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        private bool presentLobiPost_()
        {
            if ( !DRAROTEC.SysLobiRec.isSupported ) { return false; }

            // The tag is the text for lobi_tag_mongear followed by param_. For example, with
            // param_ "_12_3" the tag ends in "_12_3".
            string tag = DRAROTEC.SysTextData.GetText("lobi_tag_mongear") + param_;

            // Only Gacha, Quest and Compe have a post label. Any other type, such as the None
            // loaded when nothing was saved, posts nothing and returns false.
            switch ( type_ )
            {
                case LobiRecordingType.Gacha:
                    DRAROTEC.SysLobiRec.PresentLobiPost( tag, string.Empty, 0L, "POTATO_GACHA", meta_);
                    break;

                case LobiRecordingType.Quest:
                    DRAROTEC.SysLobiRec.PresentLobiPost( tag, string.Empty, 0L, "POTATO_QUEST", meta_ );
                    break;
		
	            case LobiRecordingType.Compe:
                    DRAROTEC.SysLobiRec.PresentLobiPost( tag, string.Empty, 0L, "POTATO_KYUGIKAI", meta_ );
                    break;

                default:
                    return false;
            }

            return true;
        }

        //--------------------------------------------------------------------
        /**
        *   @fn     void OnMicEnableError(string message)
        *   @brief  message
        *   @param  (string message)
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void OnMicEnableError( string message )
        {
            // Acts only if the mic was on: it turns the preference off, tells the recorder and
            // shows an error dialog. If another subscriber has already cleared useMic, no dialog
            // appears.
            if( useMic )
            {
                useMic = false;
                SetMicEnable( false );
                SimSeqMessageDialog.CreateConfirm( DRAROTEC.SysTextData.GetText( "lobi_error_mic_enable" ), DRAROTEC.SysUIPanelId.System );
            }
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void OnDryingUpInStorage(string message)
        *   @brief  message
        *   @param  (string message)
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void OnDryingUpInStorage( string message )
        {
            // On low storage while recording, shows a dialog and then stops. StopCapturing leaves
            // the partial recording marked as captured.
            if( isRecording_ )
            {
                SimSeqMessageDialog.CreateConfirm( DRAROTEC.SysTextData.GetText( "lobi_error_drying_storage" ), DRAROTEC.SysUIPanelId.System );
                StopCapturing();
            }
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void OnMovieCreated(string message)
        *   @brief  message
        *   @param  (string message)
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void OnMovieCreated( string message )
        {
            // A panel is created only if none is pending. It stays until the upload succeeds or
            // fails.
            if ( uploadInfo_ == null )
            {
                uploadInfo_ = DRAROTEC.SysUIPanelManager.Instantiate2d( DRAROTEC.SysUIPanelId.System, DRAROTEC.SysUIAnchorType.Top, prefabUpload_ ).GetComponent<SimUILobiUploadInfo>();
                uploadInfo_.Show();
            }
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void OnMovieCreatedError(string message)
        *   @brief  message
        *   @param  (string message)
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void OnMovieCreatedError( string message )
        {
            // Takes the error path only if a capture is running or waiting to be posted.
            // StopCapturing sets isCaptured_ to true when it stops a recording, so the flag is
            // cleared after that call to keep the failed movie from being posted.
            if ( isRecording_ || isCaptured_ )
            {
                SimSeqMessageDialog.CreateConfirm( DRAROTEC.SysTextData.GetText( "lobi_error_create" ), DRAROTEC.SysUIPanelId.System );
                StopCapturing();
                isCaptured_ = false;
            }

            // Any pending upload panel is told of the failure and dropped.
            if ( uploadInfo_ != null ) { uploadInfo_.Fail(); uploadInfo_ = null; }
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void OnMovieUploaded(string message)
        *   @brief  message
        *   @param  (string message)
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void OnMovieUploaded( string message )
        {
            // Marks the panel as successful and releases the reference, so the next movie gets its
            // own panel.
            if ( uploadInfo_ != null ) { uploadInfo_.Success(); uploadInfo_ = null; }

            //動画録画実績処理発行
            SimSeqHttpRequestClientAchieve seqAchieve = new SimSeqHttpRequestClientAchieve();
            seqAchieve.achievementId = (int)AccomplishmentType.Type_Achieve_LobiRecord;
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void OnUploadedError(string message)
        *   @brief  message
        *   @param  (string message)
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void OnUploadedError( string message )
        {
            // The error dialog appears only when an upload panel was waiting, so an upload error
            // with no panel shows nothing.
            if ( uploadInfo_ != null )
            {
                SimSeqMessageDialog.CreateConfirm( DRAROTEC.SysTextData.GetText( "lobi_error_upload" ), DRAROTEC.SysUIPanelId.System );
                uploadInfo_.Fail(); uploadInfo_ = null;
            }
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void OnDismissingPostVideoView(string message)
        *   @brief  message
        *   @param  (string message)
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void OnDismissingPostVideoView( string message )
        {
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void OnIsMicEnabled(string message)
        *   @brief  message
        *   @param  (string message)
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void OnIsMicEnabled( string message )
        {
        }
        //--------------------------------------------------------------------
        /**
        *   @fn     void OnApplicationPause(bool isPause)
        *   @brief  アプリケーションの一時停止。
        *   @param  (bool isPause) 一時停止の有無。
        *   @return none
        *   @date   2015.03.04
        */
        //--------------------------------------------------------------------
        void OnApplicationPause( bool isPause )
        {
            // isPause is not checked. While recording, any call shows the suspension notice and
            // stops the capture.
            if( isRecording_ )
            {
                SimSeqMessageDialog.CreateConfirm( DRAROTEC.SysTextData.GetText( "lobi_suspend_message" ), DRAROTEC.SysUIPanelId.System );
                StopCapturing();
            }
        }
    }
}

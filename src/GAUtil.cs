/*
 * Maps the game's enum values to fixed Google Analytics V3 strings and forwards each report
 * through GoogleAnalyticsV3.getInstance(), so callers never build category, action, label or
 * screen names themselves. LogEvent and LogTutorial send nothing for a value outside their switch,
 * while LogException, LogTiming and LogCPUsedEvent still send, with empty strings. Download load
 * time is measured through static state: call InitDelTime, then UpdateDelTime as often as needed,
 * then EndDelTime, which reports the accumulated seconds as a DLC timing in milliseconds. Because
 * the timing fields are static, only one such measurement can run at a time.
 */
using UnityEngine;

public static class GAUtil
{
    public enum EventType
    {
        GACHA,
        QUEST_ENTER,
        QUEST_CLEAR,
        GEAR_UPGRADE,
        GEAR_SELL,
        GEAR_EVOLVE,
        ORB_CREATE,
        LEVEL_UP,
        LOGIN_GUEST,
        LOGIN_FACEBOOK,
        INVITE_FACEBOOK,
    }

    public enum ExceptionType
    {
        CLASH,
        TIMEOUT,
    }

    public enum TimingType
    {
        ///<summary>ダウンロードコンテンツロード時間</summary>
        DLC,
    }

    /// <summary>
    /// Tutorial steps reported as screen views by LogTutorial, in the order of their numeric
    /// suffixes there.
    /// </summary>
    public enum TutorialType
    {
        HUNTER_TEST,
        DATA_DOWNLOAD,
        SELECT_FACE,
        REGIST_NAME,
        SELECT_GEAR,
        FIRST_HOME,
        MISSION_CLEAR,
        QUEST,
        GACHA_TOP,
        GACHA_TO_HOME
    }

    /// <summary>
    /// 付加価値通貨の消費パターン
    /// </summary>
    public enum CPUsedType
    {
        ///<summary>スタミナ補給</summary>
        STAMINA,
        ///<summary>コンテニュー</summary>
        CONTINUE,
        ///<summary>ショップギアボックス</summary>
        SHOP_GEAR_BOX,
        ///<summary>ショップたんどく</summary>
        SHOP_STAMINA,
        ///<summary>ショップ景品セット</summary>
        SHOP_PRIZE_PACK,
        ///<summary>オルブゴーネ</summary>
        SHOP_ORBEGONE,
        ///<summary>ガチャ</summary>
        GACHA,
    }

    /// <summary>
    /// Realtime mark of the last InitDelTime or UpdateDelTime call, in seconds, taken from
    /// Time.realtimeSinceStartup so time scaling does not affect it.
    /// </summary>
    private static float mStartSinceStartup;
    /// <summary>
    /// Seconds accumulated by UpdateDelTime since InitDelTime; EndDelTime reports this value.
    /// </summary>
    private static float mDelTime;

    /// <summary>
    /// Placeholder sent in place of an action or label that an event type does not use.
    /// </summary>
    const string None = "NULL";

    #region StaticMethod

    // Start Session
    public static void StartSession()
    {
        GoogleAnalyticsV3.getInstance().StartSession();
    }

    // Error
    public static void LogException(ExceptionType exceptionType)
    {
        string exceptionDescription = string.Empty;
        switch (exceptionType)
        {
        case ExceptionType.CLASH:
            exceptionDescription = "Clash";
            break;
        case ExceptionType.TIMEOUT:
            exceptionDescription = "Timeout";
            break;

        default:
            break;
        }

        // The second argument marks the exception as fatal, so both kinds are reported that way;
        // an unlisted value sends an empty description.
        GoogleAnalyticsV3.getInstance().LogException(exceptionDescription, true);
    }

    // Tutorial
    public static void LogTutorial(TutorialType type)
    {
        // Builds the screen name by appending a step number, e.g. SELECT_FACE gives
        // "TUTORIAL_3000"; an unlisted value returns before anything is sent.
        string screenName = "TUTORIAL_";
        switch (type)
        {
        case TutorialType.HUNTER_TEST:
            screenName += "1000";
            break;
        case TutorialType.DATA_DOWNLOAD:
            screenName += "2000";
            break;
        case TutorialType.SELECT_FACE:
            screenName += "3000";
            break;
        case TutorialType.REGIST_NAME:
            screenName += "4000";
            break;
        case TutorialType.SELECT_GEAR:
            screenName += "5000";
            break;
        case TutorialType.FIRST_HOME:
            screenName += "6000";
            break;
        case TutorialType.MISSION_CLEAR:
            screenName += "7000";
            break;
        case TutorialType.QUEST:
            screenName += "8000";
            break;
        case TutorialType.GACHA_TOP:
            screenName += "9000";
            break;
        case TutorialType.GACHA_TO_HOME:
            screenName += "10000";
            break;

        default:
            return;
        }

        GoogleAnalyticsV3.getInstance().LogScreen(screenName);
    }
    // Timing
    public static void LogTiming(TimingType type, long timingInterval)
    {
        string timingCategory = string.Empty;
        string timingName = string.Empty;
        string timingLabel = string.Empty;

        // Only DLC is defined; it reports under category "Loading" with label "First Time", and
        // the interval is passed through unchanged.
        switch (type)
        {
        case TimingType.DLC:
            timingCategory = "Loading";
            timingName = "DLC";
            timingLabel = "First Time";
            break;
        default:
            break;
        }
        GoogleAnalyticsV3.getInstance().LogTiming(timingCategory, timingInterval, timingName, timingLabel);
    }

    // Transaction
    public static void LogTransaction(string transID , string affiliation, double revenue)
    {
        // Sends zero tax and zero shipping and always tags the revenue as USD.
        GoogleAnalyticsV3.getInstance().LogTransaction(transID, affiliation, revenue, 0.00, 0.00, "USD");
    }

    /// <summary>
    /// GoogleAnalyticsEventログ送信。
    /// </summary>
    public static void LogEvent(EventType type, string eventAction, string eventLabel, long value)
    {
        // The caller's eventAction is overwritten for every listed type; eventLabel passes through
        // only for GACHA, QUEST_ENTER and QUEST_CLEAR, and all other types replace it with None.
        string eventCategory = string.Empty;

        switch (type)
        {
        case EventType.GACHA:
            eventCategory = "Gacha";
            eventAction = None;
            break;
        case EventType.QUEST_ENTER:
            eventCategory = "Quest";
            eventAction = "QuestEnter";
            break;
        case EventType.QUEST_CLEAR:
            eventCategory = "Quest";
            eventAction = "QuestClear";
            break;
        case EventType.GEAR_UPGRADE:
            eventCategory = "Gear";
            eventAction = "Upgrade";
            eventLabel = None;
            break;
        case EventType.GEAR_SELL:
            eventCategory = "Gear";
            eventAction = "Sell";
            eventLabel = None;
            break;
        case EventType.GEAR_EVOLVE:
            eventCategory = "Gear";
            eventAction = "Evolve";
            eventLabel = None;
            break;
        case EventType.ORB_CREATE:
            eventCategory = "Orb";
            eventAction = "Create";
            eventLabel = None;
            break;
        case EventType.LEVEL_UP:
            eventCategory = "LevelUP";
            eventAction = None;
            eventLabel = None;
            break;
        case EventType.LOGIN_GUEST:
            eventCategory = "Login";
            eventAction = "Guest";
            eventLabel = None;
            break;
        case EventType.LOGIN_FACEBOOK:
            eventCategory = "Login";
            eventAction = "Facebook";
            eventLabel = None;
            break;
        case EventType.INVITE_FACEBOOK:
            eventCategory = "Invite";
            eventAction = "Facebook";
            eventLabel = None;
            break;
        // Unlisted types return without sending anything.
        default:
            return;
        }

        GoogleAnalyticsV3.getInstance().LogEvent(eventCategory, eventAction, eventLabel, value);
    }


    /// <summary>
    /// GoogleAnalyticsCPUsedEventログ送信。
    /// </summary>
    public static void LogCPUsedEvent(CPUsedType type, long usedFor, long numOfCPUsed)
    {
        // Each consumption type maps to a fixed numeric action string, and the event is sent under
        // category "CPUsed" with usedFor as text for the label and the amount spent as the value.
        // For example, CONTINUE with usedFor 12 and 3 spent sends ("CPUsed", "30", "12", 3). An
        // unlisted type still sends, with an empty action.
        string eventAction = string.Empty;

        switch (type)
        {
		case CPUsedType.STAMINA:
			eventAction = "10";
			break;
		case CPUsedType.CONTINUE:
			eventAction = "30";
			break;
		case CPUsedType.SHOP_GEAR_BOX:
			eventAction = "1000";
			break;
		case CPUsedType.SHOP_STAMINA:
			eventAction = "2000";
			break;
		case CPUsedType.SHOP_PRIZE_PACK:
			eventAction = "4000";
			break;
		case CPUsedType.SHOP_ORBEGONE:
			eventAction = "5000";
			break;
		case CPUsedType.GACHA:
			eventAction = "9999";
			break;
        default:
            break;
        }

		// GA API2対応
		GoogleAnalyticsV3.getInstance().LogEvent("CPUsed", eventAction, usedFor.ToString(), numOfCPUsed);
    }

    /// <summary>
    /// Starts a measurement: clears the accumulator and marks the current realtime.
    /// </summary>
    public static void InitDelTime()
    {
        mDelTime = 0;
        mStartSinceStartup = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Converts the accumulated seconds to whole milliseconds by truncating, e.g. 2.3456 s reports
    /// 2345; time since the last UpdateDelTime is not included.
    /// </summary>
    public static void EndDelTime()
    {
        LogTiming(TimingType.DLC, (long)(mDelTime * 1000));
    }

    public static void UpdateDelTime()
    {
        // Adds the time since the previous mark and moves the mark forward, so repeated calls
        // never count the same interval twice.
        mDelTime += Time.realtimeSinceStartup - mStartSinceStartup;
        mStartSinceStartup = Time.realtimeSinceStartup;
    }

    #endregion

    /// <summary>
    /// GoogleAnalyticsEventログ送信(種類のみ、値は1)
    /// </summary>
    public static void LogEvent(EventType type)
    {
        // Sends an empty action and label with a value of 1, so the types that keep the label
        // (GACHA and the two quest types) send an empty label.
        LogEvent(type, string.Empty, string.Empty, 1);
    }
}

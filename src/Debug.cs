/*
 * Global-namespace Debug class offering UnityEngine.Debug member names with no behaviour: both
 * status properties return false, and every logging, break, drawing and console method is marked
 * Conditional on DRAROTEC_DEBUG. The alias brings in only ConditionalAttribute and leaves System
 * unopened, so Object in the signatures resolves to UnityEngine.Object instead of clashing with
 * System.Object.
 */
using UnityEngine;
using Conditional=System.Diagnostics.ConditionalAttribute;

/// <summary>
/// isDebugBuild and developerConsoleVisible always read false, so any branch that needs either of
/// them to be true never runs.
/// </summary>
public class Debug
{
    /// 実行環境がデバッグビルドかどうかを調べる
    public static bool isDebugBuild { get { return false; } }
    
    /// 開発用ログが表示されているかどうかを調べる
    public static bool developerConsoleVisible { get { return false; } }

    /// <summary>
    /// Calls to members marked Conditional("DRAROTEC_DEBUG") are removed at compile time unless the
    /// calling code defines DRAROTEC_DEBUG. Their arguments are then never evaluated either.
    /// </summary>
    [Conditional("DRAROTEC_DEBUG")]
    public static void Log (object message) {}

    /// <summary>
    /// The context overloads take a UnityEngine.Object, and like the other overloads they ignore
    /// both arguments.
    /// </summary>
    [Conditional("DRAROTEC_DEBUG")]
    public static void Log (object message, Object context) {}

    [Conditional("DRAROTEC_DEBUG")]
    public static void LogWarning (object message) {}

    [Conditional("DRAROTEC_DEBUG")]
    public static void LogWarning (object message, Object context) {}

    /// <summary>
    /// LogException takes any object as its message, not only an Exception.
    /// </summary>
    [Conditional("DRAROTEC_DEBUG")]
    public static void LogException (object message) {}

    [Conditional("DRAROTEC_DEBUG")]
    public static void LogException (object message, Object context) {}

    /// <summary>
    /// When DRAROTEC_DEBUG is not defined, the message expression at each call site is not
    /// evaluated, so side effects inside it do not happen.
    /// </summary>
    [Conditional("DRAROTEC_DEBUG")]
    public static void LogError (object message) {}

    [Conditional("DRAROTEC_DEBUG")]
    public static void LogError (object message, Object context) {}

    /// エディタ実行時に限りユーザー入力関係を除いてポーズする（アプリケーションを終了しなので安心して使ってくれ、イエス）
    [Conditional("DRAROTEC_DEBUG")]
    public static void Break () {}

    /// シーン表示画面にデバッグ用の線を表示する
    [Conditional("DRAROTEC_DEBUG")]
    public static void DrawRay (Vector3 start, Vector3 dir) {}

    /// シーン表示画面にデバッグ用の線を表示する
    [Conditional("DRAROTEC_DEBUG")]
    public static void DrawRay (Vector3 start, Vector3 dir, Color color) {}
    
    /// シーン表示画面にデバッグ用の線を表示する
    [Conditional("DRAROTEC_DEBUG")]
    public static void DrawRay (Vector3 start, Vector3 dir, Color color, float duratione) {}

    /// シーン表示画面にデバッグ用の線を表示する
    [Conditional("DRAROTEC_DEBUG")]
    public static void DrawRay (Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) {}
    
    /// シーン表示画面にデバッグ用の線を表示する
    [Conditional("DRAROTEC_DEBUG")]
    public static void DrawLine (Vector3 start, Vector3 end) {}
    
    /// シーン表示画面にデバッグ用の線を表示する
    [Conditional("DRAROTEC_DEBUG")]
    public static void DrawLine (Vector3 start, Vector3 end, Color color) {}
    
    /// シーン表示画面にデバッグ用の線を表示する
    [Conditional("DRAROTEC_DEBUG")]
    public static void DrawLine (Vector3 start, Vector3 end, Color color, float duration) {}
    
    /// シーン表示画面にデバッグ用の線を表示する
    [Conditional("DRAROTEC_DEBUG")]
    public static void DrawLine (Vector3 start, Vector3 end, Color color, float duration, bool depthTest) {}
    
    /// <summary>
    /// Every body here is empty, so calls do nothing even when DRAROTEC_DEBUG is defined.
    /// </summary>
    [Conditional("DRAROTEC_DEBUG")]
    public static void ClearDeveloperConsole () {}
}

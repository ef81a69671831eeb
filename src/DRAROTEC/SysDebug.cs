/*
 * Static debug helpers with no effect: the log, assert and dump methods do nothing or return
 * string.Empty, while the Verify methods evaluate and return their condition so callers can branch
 * on it. Message and args parameters are ignored everywhere.
 */
using UnityEngine;

namespace DRAROTEC
{
  public class SysDebug
  {
    private const int MAX_LENGTH = 1048576; 

    public static void Log(string message, params object[] args)
    {
    }

    public static void LogWarning(string message, params object[] args)
    {
    }

    public static void LogError(string message, params object[] args)
    {
    }

    public static bool Verify(bool cond)
    {
      return cond;
    }

    public static bool Verify(bool cond, string message, params object[] args)
    {
      return cond;
    }

    public static bool VerifyNotNull(object obj)
    {
      return obj != null;
    }

    public static bool VerifyNotNull(object obj, string message, params object[] args)
    {
      return obj != null;
    }

    /// <summary>
    /// Both bounds are inclusive: VerifyRange(5, 0, 5) is true and VerifyRange(6, 0, 5) is false.
    /// </summary>
    public static bool VerifyRange(int value, int min, int max)
    {
      return (value >= min && value <= max);
    }

    public static bool VerifyRange(int value, int min, int max, string message, params object[] args)
    {
      return (value >= min && value <= max);
    }

    /// <summary>
    /// A NaN value gives false, because every comparison with NaN is false.
    /// </summary>
    public static bool VerifyRange(float value, float min, float max)
    {
      return (value >= min && value <= max);
    }

    public static bool VerifyRange(float value, float min, float max, string message, params object[] args)
    {
      return (value >= min && value <= max);
    }

    /// <summary>
    /// These methods are not Conditional, so their arguments are still evaluated at each call site.
    /// </summary>
    public static void Assert(bool cond)
    {}

    public static void Assert(bool cond, string message, params object[] args)
    {}

    public static void AssertNotNull(object obj)
    {}

    public static void AssertNotNull(object obj, string message, params object[] args)
    {}

    public static void AssertRange(int value, int min, int max)
    {}

    public static void AssertRange(int value, int min, int max, string message, params object[] args)
    {}

    public static void AssertRange(float value, float min, float max)
    {}

    public static void AssertRange(float value, float min, float max, string message, params object[] args)
    {}

    /// <summary>
    /// Returns string.Empty for any obj, including null.
    /// </summary>
    public static string DumpValues(object obj, string[] names)
    {
      return string.Empty;
    }

    public static string DumpValues(object obj)
    {
      return string.Empty;
    }

    public static string StackInfo()
    {
      return string.Empty;
    }
  }
}

using UnityEngine;

/// <summary>
/// Every overload forwards only str to MDebug.Log. Errors and warnings use the same call, enableLog
/// is never read here, and extra arguments are dropped.
/// </summary>
public class Debuger : MonoBehaviour
{

	/// <summary>
	/// 显示日志
	/// </summary>
	public static bool enableLog = false;

	////////////////////////////////////////////////
	/// <summary>
	/// 输出日志
	/// </summary>
	/// <param name="str">日志内容</param>
	public static void Log(string str)
	{
		MDebug.Log(str);
	}

	/// <summary>
	/// 输出日志
	/// </summary>
	/// <param name="str">日志内容</param>
	public static void Log(string str, params object[] maaa)
	{
		MDebug.Log(str);
	}

	/// <summary>
	/// 输出错误消息
	/// </summary>
	/// <param name="str"></param>
	public static void LogError(string str)
	{
		MDebug.Log(str);
	}

	/// <summary>
	/// 输出错误消息
	/// </summary>
	/// <param name="str"></param>
	public static void LogError(string str, params object[] maaa)
	{
		MDebug.Log(str);
	}

	/// <summary>
	/// 输出警告
	/// </summary>
	/// <param name="str"></param>
	public static void LogWarning(string str)
	{
		MDebug.Log(str);
	}

	/// <summary>
	/// 输出警告
	/// </summary>
	/// <param name="str"></param>
	public static void LogWarning(string str, params object[] maaa)
	{
		MDebug.Log(str);
	}

}

/*
 * Thin wrappers over Unity's Debug.Log and LogError. When args are given, str is used as a format
 * string. Error messages get a "!!!!!!" prefix.
 */
using System;


/// <summary>
/// 监听Debug 毫无意义的方法
/// </summary>
public class MyDebug
{
	


    public static void Log(System.Object str, params System.Object[] args)
    {
        string msg = args.Length == 0 ? string.Empty + str : string.Format(string.Empty + str, args);
        

        UnityEngine.Debug.Log(msg);

    }

    public static void LogError(System.Object str, params System.Object[] args)
    {

        string msg = args.Length == 0 ? string.Empty + str : string.Format(string.Empty + str, args);
        UnityEngine.Debug.LogError("!!!!!!" + msg);
    }

   
}

/*
 * Coroutines that load a file through WWW, wait for it to finish and pass the WWW and its name to
 * an ILoad callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MLoadRes
{
	public MLoadRes ()
	{
	
	}
	
	public static IEnumerator loadFromNet (string fname,ILoad load)
	{
		string dataPath = Application.dataPath.Replace ("/Assets", string.Empty);
		string url = "file://" + dataPath + "/download/" + fname;
		
		WWW data = new WWW (url);
		yield return data;
		MDebug.Log (Application.dataPath);
		load.loadCompletd (data, fname);
	}
	
	public static IEnumerator loadFromLocal (string url,ILoad load)
	{
		WWW data = new WWW(url);
		yield return data;
		MDebug.Log (Application.dataPath);
		load.loadCompletd (data,url);
	}
}

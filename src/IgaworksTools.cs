/*
 * Static lifecycle and login hooks whose bodies are all empty, so calls do nothing.
 */
using UnityEngine;

public class IgaworksTools:MonoBehaviour {
	public static void Init()
	{
	}

	public static void StartInLogin(string userId)
	{
	}

	public static void GotoBackground()
	{

	}

	public static void GotoForeground()
	{

	}
}

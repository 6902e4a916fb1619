/*
 * Shows average frame time and FPS in a top-left box, recomputed about once per second of real
 * time.
 */
using UnityEngine;

public class DrawFps : MonoBehaviour
{
	
	private float updateInterval = 1f;
	
	private double lastInterval;
	private int frames;
	private float fps;
	private float ms;
	
	void Start()
	{
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}
	
	void Update()
	{
		++frames;
		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval)
		{
			float intval =float.Parse(lastInterval.ToString());
			// Example: 62 frames in 1.03 s give about 60.19 FPS and 16.6 ms; Mathf.Max keeps ms
			// finite when fps is zero.
			fps = frames / (timeNow - intval);
			ms = 1000.0f / Mathf.Max(fps, 0.00001f);
			frames = 0;
			lastInterval = timeNow;
		}
	}

	void OnGUI()
	{
		GUI.color=Color.white;
		GUI.backgroundColor=Color.black;
		GUI.Box(new Rect(5, 3, 150, 25), string.Empty);
		string text =ms.ToString("f1") + "ms " + fps.ToString("f2") + "FPS";
		GUI.Label(new Rect(25, 3, 150, 25), text); 
	}
}

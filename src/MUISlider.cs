/*
 * Adds progress increments to fBarValue and caps the total at fBarDone (0.96). updateProgress
 * returns true once the cap is reached.
 */
using DG.Tweening;
using UnityEngine;
public class MUISlider : UISlider
{
	private float fBarValue = 0f;
	
	private float fBarDone = 0.96f;
	/// <summary>
	/// 返回是否已经到了最大
	/// </summary>
	/// <param name="uValue"></param>
	/// <returns></returns>
	public bool updateProgress(float uValue)
	{
		fBarValue += uValue;

		bool bIsGuoan = false;

		if (fBarValue >= fBarDone)
		{
			fBarValue = fBarDone;

			bIsGuoan = true;
		}

		return bIsGuoan;
	}

	public void forceDone()
	{
	}
}

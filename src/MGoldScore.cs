/*
 * Label showing GoldScore, redrawn in Update whenever the static isUpdate flag is raised.
 */
using UnityEngine;

public class MGoldScore : MonoBehaviour 
{
	public UILabel labelNums;

	public static bool isUpdate = false;
	
	void OnEnable()
	{
		isUpdate = true;
	}
	
	void Update()
	{
		if (isUpdate)
		{
			isUpdate = false;
			labelNums.text = UserConfig.GoldScore.ToString();
		}
	}
}

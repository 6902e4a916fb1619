/*
 * Declares a panel type whose Start and Update bodies are empty.
 */
using UnityEngine;

public class MUIMarryCoupleAwardPanel : MUIPanel
{
	
	private void Start()
	{
	}
	
	private void Update()
	{
	}
}

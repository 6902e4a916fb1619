/*
 * Holds label and icon references for a wedding start view; Start and Update are empty, so nothing
 * fills them here.
 */
using UnityEngine;

public class MUIStartWeddingPanel : MUIPanel
{
	
	public UILabel guestNum;
	
	public UILabel lotValue;
	
	public UILabel continueTime;
	
	public UILabel air1;
	
	public UILabel air2;
	
	public UILabel air3;
	
	public UILabel startTime;
	
	public MUIIconBase huaband;
	
	public MUIIconBase wife;
	
	private void Start()
	{
	}
	
	private void Update()
	{
	}
}

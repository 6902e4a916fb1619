/*
 * Shop goods with a pay code and order ID; ShowString formats the name and amount, copying Nums
 * into Amt when no positive amount has been set.
 */
using UnityEngine;

public class MGoodsInfo : MBaseItem
{
	public int Amt;
	public string OrderID;
	private string sPayCode = string.Empty;
	
	public string PayCode
	{
		get
		{
			return sPayCode;
		}
		set
		{
			sPayCode = value;
		}
	}
	
	public string ShowString
	{
		get
		{
			if (Amt <= 0)
			{
				Amt = Nums;
			}
			
			return Txt.GetString("GoodsTitle") + ":" + Txt.GetGreenTxt(Txt.GetString("GoodsName"))
			+ "\n" + Txt.GetString("GoodsNums") + ":" + Amt + Txt.GetString("GoodsUnit") + "\n";
		}
	}
}

/*
 * Payment history rows: MPayRecordInfo holds one record's display strings, and assigning it to
 * MPayRecord.Record copies each string into its label. PayChannel returns an empty string instead
 * of null.
 */
using UnityEngine;

public class MPayRecordInfo
{
	public string Name;
	public string Price;
	public string State;
	public string PayTime;
	private string sChannel;

	public string PayChannel
	{
		get
		{
			if (sChannel == null)
			{
				sChannel = string.Empty;
			}
			
			return sChannel;
		}
		set
		{
			sChannel = value;
		}
	}
}

public class MPayRecord : MonoBehaviour 
{
	public UILabel name;
	public UILabel price;
	public UILabel state;
	public UILabel timePay;
	public UILabel channel;

	public MPayRecordInfo Record
	{
		set
		{
			name.text = value.Name;
			price.text = value.Price;
			state.text = value.State;
			timePay.text = value.PayTime;
			channel.text = value.PayChannel;
		}
	}
}

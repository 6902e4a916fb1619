/*
 * Shows one readme entry. UpdateInfo only raises a flag. The next Update then starts a coroutine
 * that reads db/readme.db from streaming assets, and DealData parses it and copies the entry whose
 * ID equals IDReadme into the title and description labels.
 */
using LibProtoBuf.IO;
using LibProtoBuf;
using ProtoItem;
public class MUIReadmePanel : MUIPanel
{
	public UILabel lableTitle;

    public UILabel lableDesc;

	private string sDesc;

    public string Desc
    {
        set
        {
            sDesc = value;
			lableDesc.text = sDesc;

			NGUITools.AddWidgetCollider(lableDesc.gameObject);
        }
        
    }

    public int IDReadme = 0;

	ReadMeListInfo rmInfo = null;

	bool isUpdate = false;

	private void DealData(byte[] data)
	{
		rmInfo = MFile.ReadAsObject<ReadMeListInfo>(data);

		foreach(ReadMeInfo tempInfo in rmInfo.ListInfo)
		{
			if (tempInfo.ID == IDReadme)
			{
				lableTitle.text = tempInfo.Title;

				Desc = tempInfo.Desc;

				// Stops at the first matching ID; if no ID matches, the labels keep their old
				// text.
				break;
			}
		}
	}

	public void UpdateInfo()
	{
		isUpdate = true;
	}

	void Update()
	{
		if (isUpdate)
		{
			isUpdate = false;

			StartCoroutine(MFile.ReadFileFromStreamAsset("db/readme.db",DealData));
		}
	}
}

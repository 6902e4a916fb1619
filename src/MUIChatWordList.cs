/*
 * On every enable, asks the linked chat panel to load channel IDChannel, so each tab object
 * carries its own channel number.
 */
using ProtoErrorCode;
using ProtoGameRespon;
using UnityEngine;

public class MUIChatWordList : MUIPanel
{
   
    public MUIChatPanel listChat;
    public MUIItemBase itemNeed;
    public int IDChannel = 1;
    private void OnEnable()
    {

        RequestList();
    }

    void RequestList()
    {
        
        listChat.RequestList(IDChannel);
    }

}

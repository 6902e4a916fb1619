using ProtoGameRespon;
using UnityEngine;

/// <summary>
/// Player head icon: the uploaded picture when the player has one (Url holds its id), else the
/// icon of the player's hero.
/// </summary>
public class MUIIconBase : MonoBehaviour
{
    public UITexture textureIcon;
    public UILabel lableName;

    public void SetIcon(HeadIconInfo info)
    {
        if (info == null)
        {
            return;
        }
        if (lableName != null)
        {
            lableName.text = info.Name;
        }
        int idPicture;
        if (!string.IsNullOrEmpty(info.Url) && int.TryParse(info.Url, out idPicture) && idPicture > 0)
        {
            MDownloadClient.Instance.GetImaIcon(idPicture, info.PlayerID, 0, DownLoadIma);
        }
        else
        {
            MUIPanel panel = NGUITools.FindInParents<MUIPanel>(gameObject);
            UIFactory.SetIconTex(panel != null ? panel.ProfabName : UIFactory.sPanelCurrentProfabName, info.XiaKeID, textureIcon);
        }
    }

    private void DownLoadIma(MDownloadInfo md)
    {
        if (this != null && textureIcon != null && md.downData != null)
        {
            textureIcon.mainTexture = md.CreatImage(64, 64);
        }
    }
}

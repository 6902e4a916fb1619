/*
 * Fills an item icon through write-only setters, so a caller cannot read back what it set. SetItem
 * looks the record up by id and passes it to ItemInfo. The texture is loaded for the prefab of the
 * panel that encloses the icon. The static helpers turn an item id into quality sprite names, each
 * made of a prefix plus the quality number.
 */
using ProtoItem;
using UnityEngine;

/// <summary>
/// Item icon: the item's texture, its quality frame and its name.
/// </summary>
public class MUIItemBase : MonoBehaviour
{
    public UITexture textureIcon;
    public UISprite spriteBG;
    public UILabel LableName;

    /// <summary>
    /// Keeps the frame's size instead of fitting it to its sprite.
    /// </summary>
    public bool IsDisableResizeBG;

    /// <summary>
    /// A null value clears only the texture and the name; the quality frame keeps its previous
    /// sprite.
    /// </summary>
    public ItemBaseInfo ItemInfo
    {
        set
        {
            if (value == null)
            {
                Icon = null;
                if (LableName != null)
                {
                    LableName.text = string.Empty;
                }
                return;
            }
            // PanelName searches the parents again on every assignment.
            UIFactory.SetIconTex(PanelName, value.IconID, textureIcon);
            if (spriteBG != null)
            {
                spriteBG.spriteName = "bg-ql0-" + value.Quality;
                if (!IsDisableResizeBG)
                {
                    spriteBG.MakePixelPerfect();
                }
            }
            if (LableName != null)
            {
                LableName.text = value.NameShow;
            }
        }
    }

    public Texture Icon
    {
        set
        {
            if (textureIcon != null)
            {
                textureIcon.mainTexture = value;
            }
        }
    }

    public void SetItem(int itemId)
    {
        // If the lookup gives null, the null branch of ItemInfo clears the icon.
        ItemInfo = MDBFactory.Instance.GetItemBase(itemId);
    }

    /// <summary>
    /// Icons are loaded for the panel the item sits in.
    /// </summary>
    private string PanelName
    {
        get
        {
            MUIPanel panel = NGUITools.FindInParents<MUIPanel>(gameObject);
            // An icon outside any MUIPanel falls back to the prefab name of the current panel.
            return panel != null ? panel.ProfabName : UIFactory.sPanelCurrentProfabName;
        }
    }

    public static string GetItemQulitySprName(int itemId)
    {
        // For example, quality 3 gives "bg-ql0-3", the same sprite name that ItemInfo sets on
        // spriteBG.
        return "bg-ql0-" + GetQuality(itemId);
    }

    public static string GetItemQulityLVSprName(int itemId)
    {
        return "bg-ql1-" + GetQuality(itemId);
    }

    public static string GetItemQulityBigSprName(int itemId)
    {
        return "bg-ql-" + GetQuality(itemId);
    }

    public static void ShowItemDetail(int itemId)
    {
        UIFactory.Instance.ShowItemDetailInfo(itemId);
    }

    private static int GetQuality(int itemId)
    {
        ItemBaseInfo info = MDBFactory.Instance.GetItemBase(itemId);
        // An unknown id counts as quality 0, so every helper's name ends in "-0".
        return info == null ? 0 : info.Quality;
    }
}

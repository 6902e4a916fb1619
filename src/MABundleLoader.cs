using UnityEngine;

/// <summary>
/// Synchronous asset loader. There are no asset bundles on this platform, so an asset is read
/// from Resources by its path without the extension; null when nothing is there.
/// </summary>
public class MABundleLoader
{
    /// <summary>
    /// assetPath is "Prefabs/UI/Panel/PanelAccount.prefab"-style; sPanelName names the panel that
    /// owns the asset (bundles were released per panel).
    /// </summary>
    public Object LoadAssetBundleSync(string assetPath, string sPanelName)
    {
        if (string.IsNullOrEmpty(assetPath)) return null;
        return Resources.Load(StripExtension(assetPath));
    }

    public static string StripExtension(string path)
    {
        int dot = path.LastIndexOf('.');
        int slash = path.LastIndexOf('/');
        return dot > slash ? path.Substring(0, dot) : path;
    }
}

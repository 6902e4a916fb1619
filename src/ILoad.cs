using UnityEngine;

/// <summary>
/// Told when a download has finished.
/// </summary>
public interface ILoad
{
    void loadCompletd(WWW data, string fname);
}

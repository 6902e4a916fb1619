/// <summary>
/// Shared UI properties.
/// </summary>
public class MPropties
{
    /// <summary>
    /// The default button sounds (PublicAudioPlayer.PlayDefaultSound).
    /// </summary>
    public enum DefaultSoundID
    {
        success,
        faild
    }
}

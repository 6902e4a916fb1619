/// <summary>
/// Told when a screen fade-out has finished.
/// </summary>
public interface IFadeOut
{
    void FadeOutCompelted();
}

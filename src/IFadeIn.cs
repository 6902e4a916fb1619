/// <summary>
/// Told when a screen fade-in has finished.
/// </summary>
public interface IFadeIn
{
    void FadeInCompleted();
}

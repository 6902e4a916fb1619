/// <summary>
/// The UnBill payment SDK, initialised when the cover opens. It exists only in Android builds;
/// on this platform there is nothing to initialise.
/// </summary>
public class SdkConectorUnBill
{
    public static void Init()
    {
    }
}

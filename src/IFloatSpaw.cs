/// <summary>
/// Floating tip spawned by the float-tip panels; SetFloatObj hands it its data.
/// </summary>
public interface IFloatSpaw
{
    void SetFloatObj(object objData);
}

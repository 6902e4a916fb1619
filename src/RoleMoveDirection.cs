/// <summary>
/// The way a battle role (BaseRole.moveDirection) moves: toward the left or the right side.
/// </summary>
public enum RoleMoveDirection
{
    Left,
    Right
}

/// <summary>
/// Weapon trail style of a role model (Avatar.weaponTrailType).
/// </summary>
public enum WeaponTrailType
{
    None,
    Normal
}

/// <summary>
/// Animation identifiers numbered from 0 (idle) to 4 (hit_hurt) in declaration order.
/// </summary>
public enum animationNameIndex
{
    idle,
    normal_attack,
    heavy_attack,
    skill_attack,
    hit_hurt,
}

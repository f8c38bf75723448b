/// <summary>
/// Sound identifiers; bg is 0, and fire, water and light follow as 1 to 3.
/// </summary>
public enum SoundStr
{
    bg,
    fire,
    water,
    light,
}

/// <summary>
/// Marks which player owns a bullet. This manager always tags its shots Right.
/// </summary>
public enum Charactor
{
    Left,
    Right,
}

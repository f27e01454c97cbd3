/// <summary>
/// What the scenes hand on to each other: both players' fat values, which UIMannger resets to 3 at
/// the start of a match, and the character each player chose, 1 to 4.
/// </summary>
public static class GameData
{
    public static int player1FatValue = 3;
    public static int player2FatValue = 3;
    public static int player1Choose = 1;
    public static int player2Choose = 1;
}

/// <summary>
/// Player two's reactions to special bullets, the same as player one's.
/// </summary>
public class CharactorB : CharactorA
{
}

/// <summary>
/// Declares an empty class that holds no fields, methods or behavior.
/// </summary>
public class CommomEnbattleLogic
{

}

/// <summary>
/// Single command that runs its effect when ExecuteCommand is called.
/// </summary>
interface IPlotCommand
{
    void ExecuteCommand();
}

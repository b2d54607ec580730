/// <summary>
/// GetControl returns one shared instance that keeps a single pending plot command. SetCommand
/// replaces that command, and Execute runs it when one is set without clearing it, so repeated
/// Execute calls rerun the same command.
/// </summary>
class PlotCommandControl
{
    public PlotCommandControl() { }
    private IPlotCommand command;
    private static readonly PlotCommandControl control = new PlotCommandControl();

    public static PlotCommandControl GetControl()
    {
        return control;
    }

    public void SetCommand(IPlotCommand command)
    {
        this.command = command;
    }

    public void Execute()
    {
        if (command == null) return;
        command.ExecuteCommand();
    }
}

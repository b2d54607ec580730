/// <summary>
/// How a plot action runs: Wait means the plot waits for the action to finish before the next
/// one, the opposite of the step's isInstant flag.
/// </summary>
public class PlotActionStateAttr
{
    public bool Wait;

    public PlotActionStateAttr(bool wait)
    {
        Wait = wait;
    }
}

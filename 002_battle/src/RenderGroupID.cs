/// <summary>
/// Depths of the render groups that UI models are placed at (the z of the model's parent).
/// </summary>
public static class RenderGroupID
{
    /// <summary>Magic weapon models on the magic screens; the depth MagicUtil.AddMagicModel uses by default.</summary>
    public const int RGUI_MAGIC = 1000;
}

/// <summary>
/// Main city event ids for activation, player model state, camera moves and walking to the builder.
/// </summary>
public enum MainCityEvents
{
    activate,
    PlayerModelSwitchToWalk,
    PlayerModelSwitchToIdle,
    CameraMoveToLeft,
    CameraMoveToRight,
    CameraStop,
    PlayerMoveToBuilder,
}

namespace battle
{
    /// <summary>
    /// SceneCfg.SceneEndCameraType: which end-of-battle camera prefab a scene plays.
    /// </summary>
    public enum SceneEndCameraType
    {
        NORMAL = 0,
        BOSS = 1,
        BOHU = 2,
    }
}

/// <summary>
/// A scene table row exposing a read-only camera-type value, plus a helper that reloads scene rows
/// from the configured scene path through its base class.
/// </summary>
public class SceneCfg
{
    public int SceneEndCameraType { get { return sceneEndCameraType; } }
    private int sceneEndCameraType;

    public SceneCfg()
    {
    }
}

public class SceneCfgHelper : ICfgHelper<SceneCfgHelper, SceneCfg>
{

    public SceneCfgHelper() : base()
    {
    }

    override public void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_SceneCfg);
    }
}


/// <summary>
/// Read-only row type for a camera setup tied to a model id: a scale plus position and rotation on
/// each of the three axes. MagicCameraHelper reloads the rows from the camera path in ConfigMgr.
/// The fields are private with getters only, so neither type offers a way to change a row's values.
/// </summary>
public class MagicCamera
{
    int modelId = 0;
    float scale;
    float posX;
    float posY;
    float posZ;
    float rotationX;
    float rotationY;
    float rotationZ;

    public MagicCamera()
    {
    }

    public int ModelId
    {
        get
        {
            return modelId;
        }
    }

    public float Scale
    {
        get
        {
            return scale;
        }
    }

    public float PosX
    {
        get
        {
            return posX;
        }
    }

    public float PosY
    {
        get
        {
            return posY;
        }
    }

    public float PosZ
    {
        get
        {
            return posZ;
        }
    }

    public float RotationX
    {
        get
        {
            return rotationX;
        }
    }

    public float RotationY
    {
        get
        {
            return rotationY;
        }
    }

    public float RotationZ
    {
        get
        {
            return rotationZ;
        }
    }
}

public class MagicCameraHelper : ICfgHelper<MagicCameraHelper, MagicCamera>
{
    public MagicCameraHelper()
    {
    }

    override public void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_MagicCameraCfg);
    }
}

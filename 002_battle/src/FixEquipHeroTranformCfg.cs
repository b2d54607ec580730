/*
 * Config row giving a hero model's scale, position and rotation; every property is get-only and
 * the class never assigns its fields.
 */
using GameFramework;

public class FixEquipHeroTranformCfg
{
    #region member properties

    int modelId;

    float scale;

    float posX;

    float posY;

    float posZ;

    float rotation;


    #endregion

    #region accessor
    public int ModelId { get { return modelId; } }

    public float Scale { get { return scale; } }

    public float PosX { get { return posX; } }

    public float PosY { get { return posY; } }

    public float PosZ { get { return posZ; } }

    public float Rotation { get { return rotation; } }

    #endregion
}

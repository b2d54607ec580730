/*
 * Holds the inputs for RoleModel.CreateModel. Fashion is shown when fashionUsed is set, magic when
 * magicId is non-zero, and a pet only when the fashion data gives a non-zero pet model id.
 */
using UnityEngine;

public class RoleModelCreationData
{
    public int modelId;
    public FashionService.FashionUsed fashionUsed;
    public int magicId;
    public eSex gender;
    public ViewID viewId;
    public bool playAction = true;
    public bool playSound = true;

    public bool ShowFashion()
    {
        return fashionUsed != null;
    }

    public bool ShowMagic()
    {
        return magicId != 0;
    }

    public bool ShowPet()
    {
        return fashionUsed != null && FashionHelperExt.GetPetModelId(fashionUsed) != 0;
    }
}

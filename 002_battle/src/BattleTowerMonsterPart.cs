/*
 * Shows one monster's head icon, level, quality frame and stars. Awake finds the child widgets,
 * and UpdatePart fills them from the given Monster.
 */
using UnityEngine;

public class BattleTowerMonsterPart : MonoBehaviour {

    private UITexture iconTexture;
    private UILabel labelLevel;
    private UISprite quelitySprite;
    private UIGrid gridStar;

    void Awake()
    {
        iconTexture = gameObject.FindThenScript<UITexture>("Icon");
        labelLevel = gameObject.FindThenScript<UILabel>("Label");
        quelitySprite = gameObject.FindThenScript<UISprite>("Quality");
        gridStar = gameObject.FindThenScript<UIGrid>("Star");
    }

    public void UpdatePart(Monster monster)
    {
        GameUtil.LoadHeadIcon(iconTexture.gameObject, monster.imageName, ViewID.Invaild);
        labelLevel.text = monster.level.ToString();
        quelitySprite.spriteName = SpriteUtil.GetMonsterQuality(monster.qualityId);
        // starLevel is passed as both star arguments, with the middle star size.
        PartStar.UpdateStarShow(gridStar, monster.starLevel, monster.starLevel, EStarSizeType.STAR_MIDDLE);
    }
}

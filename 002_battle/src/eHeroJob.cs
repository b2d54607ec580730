/// <summary>
/// A hero's job, numbered as the role's career type (eCareerType) that SpriteUtil.GetHeroJob is
/// given: 1 warrior to 5.
/// </summary>
public enum eHeroJob
{
	MALE_WARRIOR = 1,
	MALE_MAGE = 2,
	YELLOW_WOMAN = 3,
	ELVES_L = 4,
	ELVES_F = 5,
}

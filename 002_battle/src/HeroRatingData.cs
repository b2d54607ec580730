/*
 * Maps a hero model and star count to a rating icon. The role config gives a rating number, whose
 * string form keys HeroRatingCfg, and textures load from that entry's directory and file names.
 */
using UnityEngine;

public class HeroRatingData
{
    private int heroModelId;
    private int heroStar;

    /// <summary>
    /// 英雄评级
    /// </summary>
    /// <param name="heroModelId">英雄ModelId</param>
    /// <param name="heroStar">英雄星数</param>
    public HeroRatingData(int heroModelId, int heroStar)
    {
        this.heroModelId = heroModelId;
        this.heroStar = heroStar;
    }

    /// <summary>
    /// Looked up again on every read; each texture property reads it twice.
    /// </summary>
    private HeroRatingCfg Cfg
    {
        get
        {
            CONFIG_role.RoleCfg roleCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelIdAndStar(this.heroModelId, this.heroStar);
            int heroRating = roleCfg.HeroRating;
            HeroRatingCfg cfg = ICfgHelper<HeroRatingCfgHelper, HeroRatingCfg>.instance.GetCfg(heroRating.ToString());
            return cfg;
        }
    }

    public Texture ratingTexBig
    {
        get
        {
            return AssetManager.Instance.LoadRes(Cfg.DirPath + Cfg.BigIcon, typeof(Texture)) as Texture;
        }
    }

    public Texture ratingTex
    {
        get
        {
            return AssetManager.Instance.LoadRes(Cfg.DirPath + Cfg.Icon, typeof(Texture)) as Texture;
        }
    }

    /// <summary>
    /// False when no rating entry matches. The texture properties read Cfg without a null check, so
    /// callers check this first.
    /// </summary>
    public bool IsShow
    {
        get
        {
            return Cfg != null;
        }
    }


}


/// <summary>
/// 英雄评级逻辑
/// </summary>
public class HeroRatingLogic
{

    /// <summary>
    /// int.Parse throws on a non-numeric model id or star string.
    /// </summary>
    public static HeroRatingData GetHeroRatingDataByString(string heroModelId, string heroStar)
    {
        HeroRatingData data = new HeroRatingData(int.Parse(heroModelId), int.Parse(heroStar));
        return data;
    }

    public static HeroRatingData GetHeroRatingData(int heroModelId, int heroStar)
    {
        HeroRatingData data = new HeroRatingData(heroModelId, heroStar);
        return data;
    }

}

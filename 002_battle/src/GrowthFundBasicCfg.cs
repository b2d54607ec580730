/*
 * Holds one row of growth-fund settings in private fields exposed through read-only getters.
 * Nothing in the class assigns the fields; GrowthFundBasicCfgHelper loads rows of this type.
 */
using System;

public class GrowthFundBasicCfg
{
    int key;
	string icon;
	string icon2;
	string title;
	int levelLimit;
	int vipLv;
	int price;
	int type;
	string bg;
	string bgTitle;
	int version;
	string id;

	public string Id
	{
		get { return id; }
	}

	public int Version
	{
		get { return version; }
	}

	public int Type
	{
		get { return type; }
	}

	public string Bg
	{
		get { return bg; }
	}

	public string BgTitle
	{
		get { return bgTitle; }
	}

	public int Key
	{
		get { return key; }
	}

	public string Icon
	{
		get { return icon; }
	}

	public string Icon2
	{
		get { return icon2; }
	}

	public string Title
	{
		get { return title; }
	}

	public int LevelLimit
	{
		get { return levelLimit; }
	}

	public int VipLv
	{
		get { return vipLv; }
	}

	public int Price
	{
		get { return price; }
	}

}

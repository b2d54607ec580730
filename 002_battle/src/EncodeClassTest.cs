/*
 * Unity component for exercising the encoder by hand. On Start it runs the encoder over a new
 * ArmyInfo with a generating NodeMaper. That mapper records every class-field pair met while
 * ClassInfo4Encode walks ArmyInfo and its nested field types, and the sorted list is then logged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using test;
using dataEncode;
public class EncodeClassTest : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		testGenNodeInfo();
	}
	
	private void testGenNodeInfo()
	{
		ArmyInfo armyInfo = new ArmyInfo();
		
		NodeMaper nodeInfo = NodeMaper.NewGenInstance();
		
		Type clz = armyInfo.GetType();
		ClassInfo4Encode classEn = new ClassInfo4Encode(clz, nodeInfo);
		
		string armyInfoStr = classEn.ToStr(armyInfo).ToLower();
		
		nodeInfo.Print();
	}
	
	/// <summary>
	/// Builds a sample ArmyInfo with two heroes that share one RoleBaseInfo instance. The
	/// RoleBaseInfo values are set by field-name strings through BeanTestUtil.
	/// </summary>
	private void testGenMd5()
	{
		ArmyInfo info = new ArmyInfo();
		info.PlayerName = "pName";
		info.PlayerHeadImage = "pimage";
		info.GuildName = "groupName";
		
		RoleBaseInfo roleBaseInfo = new RoleBaseInfo();
		BeanTestUtil.SetValueByFieldName(roleBaseInfo, "careerType", eCareerType.Warrior);
		BeanTestUtil.SetValueByFieldName(roleBaseInfo, "exp", 1000);
		BeanTestUtil.SetValueByFieldName(roleBaseInfo, "id", "id");
		BeanTestUtil.SetValueByFieldName(roleBaseInfo, "level", 10);
		BeanTestUtil.SetValueByFieldName(roleBaseInfo, "modeId", 1001);
		BeanTestUtil.SetValueByFieldName(roleBaseInfo, "qualityId", "10");
		BeanTestUtil.SetValueByFieldName(roleBaseInfo, "starLevel", 5);
		
		ArmyHero hero = new ArmyHero();
		hero.Fighting = 100;
		hero.IsPlayer = true;
		hero.RoleBaseInfo = roleBaseInfo;
		
		ArmyHero hero1 = new ArmyHero();
		hero1.Fighting = 100;
		hero1.IsPlayer = true;
		hero1.RoleBaseInfo = roleBaseInfo;
		
		List<ArmyHero> heroList = new List<ArmyHero>();
		heroList.Add(hero);
		heroList.Add(hero1);
		
		info.Player = hero;
		info.HeroList = heroList;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}

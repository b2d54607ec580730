/*
 * Produces MD5 digests of ArmyInfo and AttrData objects and checks an ArmyInfo against a given
 * digest. Each object is turned into text by a ClassInfo4Encode that keeps only the class-field
 * pairs listed by the matching NodeMaper from NodeMaperMgr. The text is then lowercased and hashed
 * with FilesUtil.StrToMD5.
 */
using System;
using dataEncode;

/**
 * 生成编码的处理类
 */
public class DataEncoder
{
	/// <summary>
	/// Encoders are built once, from the runtime type of the first object passed, and reused by
	/// every later call.
	/// </summary>
	private static ClassInfo4Encode armyInfoEncoder;
	private static ClassInfo4Encode attrDataEncoder;

	/**
	 * 编码和MD5校验
	 */
	public static bool VerifyArmyInfo (ArmyInfo target, String md5str)
	{
		string encodeStr = EncodeArmyInfo(target);
		return string.Equals(encodeStr, md5str);
	}

	/**
	 * 编码并生成MD5码
	 */
	private static string EncodeArmyInfo (ArmyInfo target)
	{
		if(armyInfoEncoder == null)
		{
			Type clz = target.GetType();
			armyInfoEncoder = new ClassInfo4Encode(clz, NodeMaperMgr.Instance.GetArmyInfo());
		}
		
		string encodeStr = armyInfoEncoder.ToStr(target).ToLower();
		return FilesUtil.StrToMD5(encodeStr);
	}
	
	/**
	 * 编码并生成MD5码
	 */
	public static string GenArmyInfo(ArmyInfo target)
	{
		if(armyInfoEncoder == null)
		{
			Type clz = target.GetType();
			armyInfoEncoder = new ClassInfo4Encode(clz, NodeMaperMgr.Instance.GetArmyInfo());
		}
		
		string encodeStr = armyInfoEncoder.ToStr(target).ToLower();
		return FilesUtil.StrToMD5(encodeStr);
	}
	
	public static string GetAttrData (AttrData target)
	{
		if(attrDataEncoder == null)
		{
			Type clz = target.GetType();
			attrDataEncoder = new ClassInfo4Encode(clz, NodeMaperMgr.Instance.GetAttrData());
		}
		
		string encodeStr = attrDataEncoder.ToStr(target).ToLower();
		return FilesUtil.StrToMD5(encodeStr);
	}
}

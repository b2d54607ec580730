/*
 * Holds the reply sent when a battle starts. It carries two army layout strings and a nested match
 * summary, as required protobuf fields 1 to 3. The GCMatchGroupInfo in field 3 is serialized as an
 * embedded message, so changes to that class change this reply's wire format too.
 */
using System;
using ProtoBuf;
namespace groupCompetition
{
    //战斗开始返回
    [Serializable, ProtoContract(Name = @"GCBattleStartRspMsg")]
    public class GCBattleStartRspMsg : IExtensible
    {
        private string _mineArmyInfo;
        private string _enemyArmyInfo;
        private GCMatchGroupInfo _matchGroupInfo;

        //转换后的阵型信息列表数据，数据放的是对象的base64字符串
        [ProtoMember(1, IsRequired = true, Name=@"mineArmyInfo", DataFormat = DataFormat.Default)]
        public string mineArmyInfo
        {
            get { return _mineArmyInfo; }
            set { _mineArmyInfo = value; }
        }
        /// <summary>
        /// Field numbers, not names, identify members on the wire, so renumbering 1 to 3 breaks
        /// peers that still use the old layout.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"enemyArmyInfo", DataFormat = DataFormat.Default)]
        public string enemyArmyInfo
        {
            get { return _enemyArmyInfo; }
            set { _enemyArmyInfo = value; }
        }

        //对阵方数据
        [ProtoMember(3, IsRequired = true, Name=@"matchGroupInfo", DataFormat = DataFormat.Default)]
        public GCMatchGroupInfo matchGroupInfo
        {
            get { return _matchGroupInfo; }
            set { _matchGroupInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    }
}

/*
 * Declares a protobuf-net record for one skill: a string identifier, a level and an order, all
 * optional. Each value lives in a nullable field, so an unset one is skipped on write, while its
 * getter returns "" or 0 and its Specified flag reports whether it was set. protobuf-net finds
 * ShouldSerialize* and Reset* by name, so a renamed property needs its matching methods renamed
 * too.
 */
using System;
using ProtoBuf;

namespace SyncSkill
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"TagSkillRecord")]
	public partial class TagSkillRecord : global::ProtoBuf.IExtensible
	{
		

		private string _skillId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string skillId
		{
			// Absent reads as ""; skillIdSpecified separates that from an explicit empty id.
			get { return _skillId ?? ""; }
			set { _skillId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool skillIdSpecified
		{
			get { return _skillId != null; }
			set { if (value == (_skillId == null)) _skillId = value ? this.skillId : (string)null; }
		}
		private bool ShouldSerializeskillId() { return skillIdSpecified; }
		private void ResetskillId() { skillIdSpecified = false; }

		private int? _level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			// Unset level reads as 0, yet a level of 0 assigned explicitly is still written
			// because levelSpecified becomes true.
			get { return _level ?? default(int); }
			set { _level = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool levelSpecified
		{
			get { return _level != null; }
			// Setting true on an unset level stores 0, setting false clears it, and repeating the
			// current state changes nothing.
			set { if (value == (_level == null)) _level = value ? this.level : (int?)null; }
		}
		private bool ShouldSerializelevel() { return levelSpecified; }
		private void Resetlevel() { levelSpecified = false; }

		private int? _order;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int order
		{
			// Same defaults as level: absent reads as 0 and is not sent.
			get { return _order ?? default(int); }
			set { _order = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool orderSpecified
		{
			get { return _order != null; }
			set { if (value == (_order == null)) _order = value ? this.order : (int?)null; }
		}
		private bool ShouldSerializeorder() { return orderSpecified; }
		private void Resetorder() { orderSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Keeps fields this record does not declare, created only when createIfMissing asks for
		/// it.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}

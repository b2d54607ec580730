	/// <summary>
	/// Holds one equipment item's id, owner id, slot, model id, level and experience in private
	/// fields, and exposes each through a get-only property so outside code can read but never
	/// assign them.
	/// </summary>
	public class EquipItem
	{
		#region Fields

		string id;

		string ownerId;

		eEquipSlotIdDef equipIndex;

		int modelId;

		int level;

		int exp;

		public string Id
		{
			get
			{
				return this.id;
			}
		}
		
		public string OwnerId
		{
			get
			{
				return this.ownerId;
			}
		}

		public eEquipSlotIdDef EquipIndex
		{
			get
			{
				return this.equipIndex;
			}
		}

		public int ModelId
		{
			get
			{
				return this.modelId;
			}
		}

		public int Level
		{
			get
			{
				return this.level;
			}
		}

		public int Exp
		{
			get
			{
				return this.exp;
			}
		}

		#endregion Fields

		#region Methods

		#endregion Methods
	}

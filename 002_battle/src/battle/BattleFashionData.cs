/*
 * Holds the appearance overrides a battle role carries: one suit, one pet and one wing entry. Each
 * entry is a model id that starts at 0, and the wing also has a display name. The constructor
 * creates all three, so Suit, Pet and Wing are non-null until a setter replaces one, and
 * UnitModelLoader treats a suit id of 0 or less as "use the role's own model".
 */
using UnityEngine;
using CONFIG_role;

namespace battle
{
	public class BattleFashionData
	{
		// body model, weapon model, belt model , etc. 
		public class SuitFashion
		{
			public int modelId = 0;

            public SuitFashion()
			{
			}
		}

		public class PetFashion
		{
			public int modelId = 0;

            public PetFashion()
			{
			}
		}

		public class WingFashion
        {
            public int modelId = 0;
            /// <summary>
            /// Set together with the wing model id when an army fashion is resolved; stays null for
            /// roles built without fashion data.
            /// </summary>
            public string name;

			public WingFashion()
			{}
		}


		private SuitFashion _suitFashion;
        private PetFashion _petFashion;
		private WingFashion _wingFashion;

        public BattleFashionData()
        {
            _suitFashion = new SuitFashion();
            _petFashion = new PetFashion();
			_wingFashion = new WingFashion();
        }

        public SuitFashion Suit
        {
            get
            {
                return _suitFashion;
            }
            set
            {
                _suitFashion = value;
            }
        }

        public PetFashion Pet
        {
            get
            {
                return _petFashion;
            }
            set
            {
                _petFashion = value;
            }
        }

		public WingFashion Wing
		{
			get
			{
				return _wingFashion;
			}
			set
			{
				_wingFashion = value;
			}
		}
	}
}

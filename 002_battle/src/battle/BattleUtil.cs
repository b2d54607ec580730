/*
 * Static helpers for battle code: random numbers, string-to-number parsing that falls back to 0,
 * and distances between characters.
 */
using UnityEngine;

namespace battle
{
	public class BattleUtil
	{
        public BattleUtil() { }

		public static float Random01()
		{
			return UnityEngine.Random.value;
		}


		public static float Random(float min, float max)
		{
			// Unity's float Range includes both ends.
			return UnityEngine.Random.Range(min, max);
		}

		public static float StrToFloat(string floatString)
		{
			if (floatString != null)
			{
				float retValue;
				// TryParse uses the current culture. Null or unparsable text gives 0, so a real 0
				// cannot be told apart from a failed parse.
				if (float.TryParse(floatString, out retValue))
				{
					return retValue;
				}
				else
				{
					return 0;
				}            
			}
			else return 0;
		}

		public static int StrToInt(string floatString)
		{
			if (floatString != null)
			{
				int retValue;
				if (int.TryParse(floatString, out retValue))
				{
					return retValue;
				}
				else
				{
					return 0;
				}            
			}
			else return 0;
		}

		public static float GetCharacterDistance(Character source, Character target)
		{
			float distance = 0;
			// The Unity bool check treats destroyed characters like null and returns 0.
			if (!source || !target)
			{
				return distance;
			}

			distance = Vector3.Distance(source.transform.position, target.transform.position);

			// Distance is measured between body edges: centers 5 apart with radii 1 and 1.5 give
			// 2.5. Overlapping bodies clamp to 0.
			return Mathf.Max(0, distance - source.fightForceControl.Data.volumeRadius - target.fightForceControl.Data.volumeRadius);
		}


		/// <summary>
		/// 获得源对象的X轴向的能显示的位置信息
		/// 不同设备对应的显示宽度不同，所以需要特殊处理
		/// </summary>
		public static Vector3 GetXAxisDistance(Vector3 srcPos, Vector3 targetPos)
		{
			return srcPos + BattlePositionHelper.MutiBattleXDirection(targetPos - srcPos);
		}
	}
}

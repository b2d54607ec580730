/*
 * Base for bullet flight controllers: subclasses set m_Bullet and FlyCallback and override
 * OnUpdate. Completion fires FlyCallback when the bullet has triggered, after repeated stalls, or
 * on the OUT_BATTLE event.
 */
using UnityEngine;

namespace battle
{
    public class BaseFlyController
	{
		protected Bullet m_Bullet;
		//任务失败的处理
		protected int m_StopCount;
		protected CallbackDelegate FlyCallback;
		public BaseFlyController()
		{
			BattleEventRegisterControl.Register(BattleEvent.OUT_BATTLE.ToString(), (arg1, arg2) =>
			{
			
				if (m_Bullet)
				{
					m_Bullet.AllTrigger = true;
				}
				FlyCallback();
			});
		}
		public bool IsTrigger()
		{
			if(m_Bullet==null)
			{
				return false;
			}
			return m_Bullet.AllTrigger;
		}
		protected void NoMove()
		{
			m_StopCount++;
			// The callback fires only from the second stall onward, so a single stalled check is
			// tolerated.
			if (m_StopCount>1)
			{
				if (m_Bullet != null)
				{
					m_Bullet.AllTrigger = true;
				}
				if (FlyCallback!=null)
				{
					FlyCallback();
				}
			}
		}
		protected void CheckEnd()
		{
			if (FlyCallback==null)
			{
				return;
			}
			if (IsTrigger())
			{
				FlyCallback();
			}
			else
			{
				NoMove();
			}
		}
		public virtual void OnUpdate()
		{
		}
		
    }
   
}

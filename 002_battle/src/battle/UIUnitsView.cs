/*
 * Declares a view that keeps its base setup, then makes itself a Normal view shown in
 * ExtenalStandalone mode with no collider.
 */
using UnityEngine;
using GameFramework;
using battle;

namespace battle
{
    public class UIUnitsView : UIBaseView
    {
        protected override void InitViewProperty()
        {
            base.InitViewProperty();
            ViewType = UIViewType.Normal;
            ShowMode = UIViewShowMode.ExtenalStandalone;
            ColliderMode = UIViewColliderMode.None;
        }
    }
}

/*
 * Shared privilege helpers: parsing enum names, showing prompts that offer a way to enable or
 * improve a privilege, and reading values out of a PrivilegeProperty. GetPrivilegeValue converts
 * an enum member to its name and finds the kv entry with that name. ParseIntValue and
 * ParseBoolValue then turn the entry's text into a count or a switch.
 * ShowEnableorImprovePrivilegeTip looks up privilegeCommonTips by charge type twice: once for the
 * button label, and again on click for the view to open.
 */
using System;
using CONFIG_Privilege;
using GameFramework;

namespace Privilege {
    public static class PrivilegeHelperExt {

        /// <summary>
        /// Enum.Parse is case-sensitive here and throws when nameStr names no member or when T is
        /// not an enum.
        /// </summary>
        public static T GetEnum<T>(string nameStr) {
            T val = (T)Enum.Parse(typeof(T), nameStr);
            return val;
        }

        public static void ShowEnableorImprovePrivilegeTip(string tipStr, string chargeType) {
            UIMsgBox msgBoxPanel = UIMsgBox.Show(tipStr, null, eMsgBoxType.MB_YESNO);
            privilegeCommonTips tips = privilegeCommonTips.GetByKeyStr(chargeType);
            // With no tips row for the charge type the right button gets an empty label but still
            // responds to clicks.
            string btnLabelContent = string.Empty;
            if (tips != null) {
                btnLabelContent = tips.btnlabel;
            }
            msgBoxPanel.SetRightText(btnLabelContent);
            msgBoxPanel.SetRightBtnClickedDelegate((btn) => {
                // The view is resolved at click time, from the same tips lookup that supplied the
                // label.
                ViewID viewID = GetViewID(chargeType);
                Show(viewID);
            });
        }


        public static void ShowReachLimitPrivilegeTip(string str) {
            UIMsgTips.Show(str);
        }

        /// <summary>
        /// Logs and returns ViewID.Invaild when no tips row exists for the charge type.
        /// </summary>
        private static ViewID GetViewID(string chargeTypeStr) {
            privilegeCommonTips tips = privilegeCommonTips.GetByKeyStr(chargeTypeStr);
            if(tips != null) {
                return tips.viewID;
            }
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "unable to parse chargeType:{0}", chargeTypeStr);
            return ViewID.Invaild;
        }

        /// <summary>
        /// Only Vip opens a view; UI_ChongZhi and every other ID do nothing.
        /// </summary>
        private static void Show(ViewID viewID) {
            switch (viewID) {
                case ViewID.UI_ChongZhi:
                break;
                case ViewID.Vip:
                    VipLogic.Instance.ShowView(eChargeEntranceType.Privilege);
                    break;
            }
        }

   

        private static string TransEnumToStr<T>(T privilegeNum) {
            return Enum.GetName(typeof(T), privilegeNum);
        }

        /// <summary>
        /// Returns null when the property is null, its kv list is null or empty, or no entry's name
        /// equals the enum member's name. For example, a member named Foo matches the entry whose
        /// name is "Foo".
        /// </summary>
        public static PrivilegeValue GetPrivilegeValue<T>(this PrivilegeProperty privilege, T privilegeNum) {

            if(privilege == null || privilege.kv.IsNullOrEmpty()) {
                GameDebug.LogError("privilege is null or kv is null");
                return null;
            }
            string enumName = TransEnumToStr(privilegeNum);
            PrivilegeValue val = privilege.kv.Find(s => { return string.Equals(s.name, enumName); });
            if(val == null) {

                GameDebug.LogWithFormat(GameDebug.Color.red, "can not find PrivilegeValue by enumName : {0}", enumName);
            }
            else {
                GameDebug.LogWithFormat(GameDebug.Color.red, "name {0}, value = {1}", val.name, val.value);
            }
            return val;
        }

        /// <summary>
        /// A privilege value as a count; text that is not a whole number counts as 0.
        /// </summary>
        public static int ParseIntValue(this string value) {
            int result;
            // int.TryParse accepts surrounding spaces and a sign, so " -3 " gives -3, while "1.5"
            // or null gives 0.
            return int.TryParse(value, out result) ? result : 0;
        }

        /// <summary>
        /// A privilege value as a switch: a non-zero number or "true" is on, anything else off.
        /// </summary>
        public static bool ParseBoolValue(this string value) {
            int num;
            // "0" is off and "2" is on; otherwise bool.TryParse ignores case, so "True" is on and
            // "yes" or null is off.
            if (int.TryParse(value, out num)) {
                return num != 0;
            }
            bool result;
            return bool.TryParse(value, out result) && result;
        }
    }
}

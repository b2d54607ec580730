/*
 * Implements LocalNotifications on Android by calling a static Java class through Unity's
 * AndroidJavaClass. The constructor binds the class and logs any failure. Cancel and Notify
 * forward their arguments to the Java static methods named by the constants, Clean does nothing,
 * and Dispose releases the Java reference.
 */
using System;
using UnityEngine;

namespace Notifications
{

    public class AndroidLocalNotification : IDisposable, LocalNotifications
    {
        public const string LogPrefix = "AndroidLocalNotification: Morgan ";

        public const string javaClass = "com.miviren.AlarmSetter";

        public const string cancelNotifyMethodName = "ClearNotification";
        public const string ShowNotificationMethodName = "ShowNotification";

        AndroidJavaClass m_ANObj;

        public AndroidLocalNotification()
        {
            try
            {
                // If construction throws, the exception is logged and m_ANObj stays null, which
                // IsValid reports as false.
                this.m_ANObj = new AndroidJavaClass(AndroidLocalNotification.javaClass);
                if (this.m_ANObj == null)
                {
                    Debug.LogWarning("AndroidLocalNotification: Morgan com.miviren.AlarmSetter creation failed!");
                }
            }
            catch (System.Exception exception)
            {
                Debug.LogException(exception);
            }
        }
        #region LocalNotifications

        public bool IsValid
        {
            get { return this.m_ANObj != null; }
        }


        public void Cancel(int msgid)
        {
            this.m_ANObj.CallStatic(cancelNotifyMethodName, msgid);
        }


        /// <summary>
        /// All seven arguments go to the Java method in this order, so it must match that method's
        /// parameter list.
        /// </summary>
        public void Notify(int msgid, int HH, int MM, int SS, string title, string content, bool isDailyLoop)
        {
            this.m_ANObj.CallStatic(ShowNotificationMethodName, msgid, HH, MM, SS, title, content, isDailyLoop);
        }

        public void Clean()
        {
        }

        /// <summary>
        /// Afterwards m_ANObj is null, and Cancel or Notify would throw, so the object must not be
        /// used once disposed.
        /// </summary>
        public void Dispose()
        {
            m_ANObj.Dispose();
            m_ANObj = null;
        }
        #endregion
    }
}

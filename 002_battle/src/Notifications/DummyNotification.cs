using System;
namespace Notifications
{
    public class DummyNotification : IDisposable, LocalNotifications
    {
        public virtual void Cancel(int msgid)
        {
        }

        public virtual void Notify(int msgid, int HH, int MM, int SS, string title, string content, bool isDailyLoop)
        {
            
        }

        public void Dispose()
        {
        }

        public void Clean()
        {
        }
    }

    public static class NotificationFactory
    {
        public static LocalNotifications GetInstance()
        {
#if PLATFORM_ANDROID
		    AndroidLocalNotification notification = new AndroidLocalNotification();
		    if(!notification.IsValid)
		    {
			    return new DummyNotification();
		    }
		    return notification;
#else
            return new DummyNotification();
#endif
        }
    }
}

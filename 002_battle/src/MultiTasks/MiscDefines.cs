/*
 * Timing, local notification and sequence plan contracts. Notify takes a message id, an hour,
 * minute and second, a title, content and a daily loop flag. Cancel takes the same id, and
 * LocalNotifications also carries Dispose through IDisposable.
 */
using System;

namespace MultiTasks
{
    public interface TimingController
    {
        float getDuration();
        float getTotal();
        void resetTotalSecond(float totalSecond);
        bool willTimeOut();
        int getCount();
    }
}

namespace NSFashionEvents
{
    public enum FashionEvents
    {
        FashionUpdate,
    }
}

namespace Notifications
{
    public interface LocalNotifications : IDisposable
    {
        void Cancel(int msgid);
        void Notify(int msgid, int HH, int MM, int SS, string title, string content, bool isDailyLoop);
        void Clean();
    }
}

namespace PlayerModule
{
    internal enum PlayerModuleEvents
    {
        PlayerModuleUpdate,
    }
}

namespace RamdomSeqGen
{
    public interface ISeqPlanHelper
    {
        int[] getPlan(int planId);
    }
}

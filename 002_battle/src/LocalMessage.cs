/*
 * Schedules local notifications while the app is paused and cancels them while it runs. Awake
 * fills the shared static handler and loads the notification config, then starts CancelAll.
 * Pausing schedules one notification per CorrectCfg entry with the daily-loop flag set, resuming
 * cancels them again, and OnDestroy disposes the handler.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Notifications;

public class LocalMessage : MonoBehaviour
{
    public const string LogPrefix = "LocalMessage: ";
    /// <summary>
    /// Static, so it is shared by every instance. It is set in Init and used below without a null
    /// check, so Init must have run before any pause callback.
    /// </summary>
    private static LocalNotifications handler = null;

    public LocalMessage() { }

    private void Init()
    {
        handler = NotificationFactory.GetInstance();

        CONFIG_Notifications.NotificationCfg.Load();
    }

    /// <summary>
    /// Runs as a coroutine. It first cancels each configured id, then after the wait calls Clean
    /// once per config entry.
    /// </summary>
    IEnumerator CancelAll()
    {
        IEnumerable<CONFIG_Notifications.NotificationCfg> correctCfgs = CONFIG_Notifications.NotificationCfg.CorrectCfg;
        foreach (var cfg in correctCfgs)
        {
            handler.Cancel(cfg.id);
        }

        // wait a second then clear in case notification receives later than game launching.
        yield return new WaitForSeconds(1.0f);

        foreach (var cfg in correctCfgs)
        {
            handler.Clean();
        }
    }

    private void Awake()
    {
        this.Init();
        StartCoroutine(CancelAll());
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            IEnumerable<CONFIG_Notifications.NotificationCfg> correctCfgs = CONFIG_Notifications.NotificationCfg.CorrectCfg;
            foreach (var cfg in correctCfgs)
            {
                handler.Notify(cfg.id, cfg.Hour, cfg.Min, cfg.Sec, cfg.title, cfg.content, true);
            }
        }
        else
        {
            StartCoroutine(CancelAll());
        }
    }

    void OnDestroy()
    {
        handler.Dispose();
        handler = null;
    }
}

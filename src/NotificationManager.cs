/*
 * Schedules local Android notifications through Unity's Android notification center and cancels
 * all pending ones when this object starts.
 */
using System;
using System.Linq;
using Unity.Notifications.Android;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class NotificationManager : MonoBehaviour
{
    static NotificationManager mInstance;
    public static NotificationManager Instance=>mInstance;
    void Awake()
    {
        mInstance = this;
    }

    public  void SendNotification(string title, string dialoge, int minute)
    {
        // One channel per title: it is registered only when no existing channel has this id, so
        // repeated sends with the same title reuse it.
        var channelId = "Chanel " + title;
        if (!AndroidNotificationCenter.GetNotificationChannels().ToList().Exists(x => x.Id==channelId))
        {
            AndroidNotificationCenter.RegisterNotificationChannel(new AndroidNotificationChannel()
            {
                Id = channelId,
                Name = "Channel" + channelId,
                Importance = Importance.Default,
                Description = "notifications" + channelId,

            });
        }

        var notification = new AndroidNotification();
        notification.Title = title;
        notification.Text = dialoge;
        // Fire time is local now plus the given minutes, e.g. 90 schedules it an hour and a half
        // ahead.
        notification.FireTime = DateTime.Now.AddMinutes(minute);
        notification.LargeIcon = "large_icon";
        notification.SmallIcon = "small_icon";

        AndroidNotificationCenter.SendNotification(notification, channelId);
    }
    void Start()
    {
       AndroidNotificationCenter.CancelAllNotifications();
    }
}

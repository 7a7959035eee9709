// Stand-in for Unity's Mobile Notifications package (Unity.Notifications.Android), with only the calls
// NotificationManager makes. Channels and scheduled notifications are kept in lists and printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Unity.Notifications.Android
{
    public enum Importance
    {
        Default = 3
    }

    public struct AndroidNotificationChannel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Importance Importance { get; set; }
        public string Description { get; set; }
    }

    public struct AndroidNotification
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime FireTime { get; set; }
        public string SmallIcon { get; set; }
        public string LargeIcon { get; set; }
    }

    public static class AndroidNotificationCenter
    {
        static List<AndroidNotificationChannel> mChannels = new List<AndroidNotificationChannel>();
        static List<AndroidNotification> mScheduled = new List<AndroidNotification>();

        public static AndroidNotificationChannel[] GetNotificationChannels()
        {
            return mChannels.ToArray();
        }

        public static void RegisterNotificationChannel(AndroidNotificationChannel channel)
        {
            // A repeated Id adds a second entry here; the real center updates the channel with
            // that Id.
            mChannels.Add(channel);
            Debug.Log("Notifications: Channel " + channel.Id + " registered");
        }

        /// <summary>
        /// This only logs; the real call schedules the notification and returns an id.
        /// </summary>
        public static void SendNotification(AndroidNotification notification, string channelId)
        {
            mScheduled.Add(notification);
            Debug.Log("Notifications: \"" + notification.Title + "\" (" + notification.Text + ") scheduled for " +
                notification.FireTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture) + " on " + channelId);
        }

        public static void CancelAllNotifications()
        {
            Debug.Log("Notifications: " + mScheduled.Count + " scheduled cancelled");
            mScheduled.Clear();
        }
    }
}

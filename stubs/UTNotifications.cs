// Stand-in for the UTNotifications plug-in: no device shows anything. It keeps the pending local
// notifications by id (a new one with the same id takes the old one's place) and prints each change.
using System;
using System.Collections.Generic;

namespace UTNotifications
{
    internal record Notification(int Seconds, int RepeatSeconds, string Title, string Text);

    public class Manager
    {
        public static Manager Instance { get; internal set; } = new Manager();
        internal readonly SortedDictionary<int, Notification> pending = new SortedDictionary<int, Notification>();

        public bool Initialize(bool willHandleReceivedNotifications, int startId, bool incrementalId) => true;

        public void ScheduleNotification(int triggerInSeconds, string title, string text, int id) =>
            Schedule(id, new Notification(triggerInSeconds, 0, title, text));

        public void ScheduleNotificationRepeating(int firstTriggerInSeconds, int intervalSeconds, string title, string text, int id) =>
            Schedule(id, new Notification(firstTriggerInSeconds, intervalSeconds, title, text));

        public void CancelNotification(int id)
        {
            if (pending.Remove(id))
                Console.WriteLine("UTNotifications: cancelled " + id);
        }

        public void CancelAllNotifications()
        {
            pending.Clear();
            Console.WriteLine("UTNotifications: cancelled all");
        }

        void Schedule(int id, Notification notification)
        {
            pending[id] = notification;
            Console.WriteLine("UTNotifications: scheduled " + id + " " + notification);
        }
    }
}

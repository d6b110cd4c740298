using UnityEngine;

/// <summary>
/// Station engine local notifications.
/// </summary>
public class StationEngineLocalNotifications : MonoBehaviour
{
    /// <summary>
    /// Stays false until Initialize succeeds, so every call made before then is silently ignored.
    /// </summary>
    private bool isInitialized = false;

    /// <summary>
    /// Initialize the local notifications.
    /// </summary>
    public void Initialize()
    {
        // Keeps the result of the manager's Initialize; if it fails, all later scheduling and
        // cancelling calls do nothing.
        this.isInitialized = UTNotifications.Manager.Instance.Initialize(false, 0, false);
    }

    /// <summary>
    /// Sets the notification.
    /// </summary>
    /// <param name="timeInSeconds">Time in seconds.</param>
    /// <param name="title">Title.</param>
    /// <param name="body">Body.</param>
    /// <param name="id">Identifier.</param>
    public void SetNotification(int timeInSeconds, string title, string body, int id)
    {
        if (isInitialized)
        {
            // Pass the same id to CancelNotification to remove this notification later.
            UTNotifications.Manager.Instance.ScheduleNotification(timeInSeconds, title, body, id);
        }
    }

    /// <summary>
    /// Sets the repeat notification.
    /// </summary>
    /// <param name="timeInSeconds">Time in seconds.</param>
    /// <param name="timeRepeatInSeconds">Time repeat in seconds</param>
    /// <param name="title">Title.</param>
    /// <param name="body">Body.</param>
    /// <param name="id">Identifier.</param>
    public void SetRepeatNotification(int timeInSeconds, int timeRepeatInSeconds, string title, string body, int id)
    {
        if (isInitialized)
        {
            // The first delay and the repeat interval are separate values, both in seconds.
            UTNotifications.Manager.Instance.ScheduleNotificationRepeating(timeInSeconds, timeRepeatInSeconds, title, body, id);
        }
    }

    /// <summary>
    /// Cancels the notification.
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void CancelNotification(int id)
    {
        if (isInitialized)
        {
            UTNotifications.Manager.Instance.CancelNotification(id);
        }
    }

    /// <summary>
    /// Cancels all notifications.
    /// </summary>
    public void CancelAllNotifications()
    {
        if (isInitialized)
        {
            UTNotifications.Manager.Instance.CancelAllNotifications();
        }
    }
}

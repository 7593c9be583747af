// Stand-in for Xam.Plugins.Notifier: the phone's local notifications. Showing one prints it as
// "[notification id] title: body".
using System;
using Plugin.LocalNotifications.Abstractions;

namespace Plugin.LocalNotifications
{
    public static class CrossLocalNotifications
    {
        public static ILocalNotifications Current { get; } = new ConsoleNotifications();

        class ConsoleNotifications : ILocalNotifications
        {
            public void Show(string title, string body, int id, DateTime notifyTime)
            {
                Console.WriteLine($"[notification {id}] {title}: {body}");
            }
        }
    }
}

namespace Plugin.LocalNotifications.Abstractions
{
    public interface ILocalNotifications
    {
        void Show(string title, string body, int id, DateTime notifyTime);
    }
}

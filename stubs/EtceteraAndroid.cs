// Stand-in for the Etcetera plug-in (Prime31): the phone's dialogs, review request and local
// notifications. A dialog stays open until the host answers it; a notification falls due after its
// seconds of game clock.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		class Notification { public int id; public float due; public string extraData; }
		static List<Notification> notifications = new List<Notification>();
		static int lastId;
		internal static string[] openAlert;

		public static void showAlert(string title, string message, string positiveButton)
		{
			Show(title, message, positiveButton);
		}

		public static void showAlert(string title, string message, string positiveButton, string negativeButton)
		{
			Show(title, message, positiveButton, negativeButton);
		}

		static void Show(string title, string message, params string[] buttons)
		{
			openAlert = buttons;
			Console.WriteLine("dialog: " + title + " | " + message + " [" + string.Join("] [", buttons) + "]");
		}

		public static void askForReviewNow(string title, string message, bool isAmazonAppStore)
		{
			Console.WriteLine("review: " + title + " | " + message);
		}

		public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, string smallIcon, string largeIcon, int requestCode)
		{
			notifications.Add(new Notification { id = ++lastId, due = Time.realtimeSinceStartup + secondsFromNow, extraData = extraData });
			return lastId;
		}

		public static void checkForNotifications()
		{
			foreach(Notification n in notifications.Where(n => n.due <= Time.realtimeSinceStartup).ToList())
			{
				notifications.Remove(n);
				EtceteraAndroidManager.Raise(n.extraData);
			}
		}

		public static void cancelNotification(int id) { notifications.RemoveAll(n => n.id == id); }

		public static void cancelAllNotifications() { notifications.Clear(); }
	}

	public static class EtceteraAndroidManager
	{
		public static event Action<string> alertButtonClickedEvent;
		public static event Action alertCancelledEvent;
		public static event Action<string> notificationReceivedEvent;

		internal static void Raise(string extraData)
		{
			if(notificationReceivedEvent != null) notificationReceivedEvent(extraData);
		}

		/// <summary>The player's answer to the open dialog: one of its buttons, or null to cancel. False when none is open.</summary>
		public static bool answerAlert(string button)
		{
			string[] open = EtceteraAndroid.openAlert;
			if(open == null || (button != null && !open.Contains(button))) return false;
			EtceteraAndroid.openAlert = null;
			if(button == null && alertCancelledEvent != null) alertCancelledEvent();
			if(button != null && alertButtonClickedEvent != null) alertButtonClickedEvent(button);
			return true;
		}
	}
}

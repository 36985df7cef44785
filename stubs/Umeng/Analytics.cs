// Stand-in for the analytics SDK: every call is kept in Events and logged to stderr; nothing is sent anywhere.
using System;
using System.Collections.Generic;

namespace Umeng
{
	public class Analytics
	{
		public static readonly List<string> Events = new List<string>();
		public static string AppKey { get; set; }
		public static string ChannelId { get; set; }

		protected static void Record(string e)
		{
			Events.Add(e);
			Console.Error.WriteLine("[umeng] " + e);
		}

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			AppKey = appKey;
			ChannelId = channelId;
			Record("StartWithAppKeyAndChannelId " + appKey + " " + channelId);
		}

		public static void SetLogEnabled(bool value)
		{
			Record("SetLogEnabled " + value);
		}

		public static void onResume(string appKey, string channelId) { Record("onResume " + appKey + " " + channelId); }
		public static void onPause() { Record("onPause"); }
		public static void onKillProcess() { Record("onKillProcess"); }
	}

	public class GA : Analytics
	{
		public enum PaySource { 联通 }

		public static void Pay(double cash, PaySource source, string item, int amount, double price)
		{
			Record("Pay " + cash + " " + source + " " + item + " " + amount + " " + price);
		}

		public static void StartLevel(string level) { Record("StartLevel " + level); }
	}
}

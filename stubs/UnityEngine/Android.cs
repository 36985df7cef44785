// Stand-in for the phone's activity and its billing (with the engine stand-in): purchases answer unpaid
// ("BuyError") on the next frame.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		// Only a test's own call switches billing to pay; EngineDriver.Reset switches it back.
		public static bool TestPays;

		internal static readonly AndroidJavaObject activity = new AndroidJavaObject();

		static readonly string[] products = { "lightning", "power", "fuhuo", "money0", "money1", "money2", "libao", "unlockcar" };

		internal AndroidJavaObject() { }

		public void Call(string methodName, params object[] args)
		{
			if (ReferenceEquals(this, activity) && methodName == "Buy" && args.Length == 1 && args[0] is int i)
			{
				string answer = TestPays ? "com.Jalrerix.bbracing." + products[System.Math.Min(System.Math.Max(i, 0), products.Length - 1)] : "BuyError";
				EngineDriver.QueueAndroidAnswer(answer);
			}
			else if (ReferenceEquals(this, activity) && methodName == "quit_x") Application.Quit();
			else Debug.Log("AndroidJavaObject.Call " + methodName + " (" + string.Join(", ", args) + "): nothing to do");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && activity is T a) return a;
			Debug.Log("AndroidJavaClass " + className + "." + fieldName + ": no such field");
			return default(T);
		}
	}
}

// Stand-in for the Unity engine (UnityEngine.dll, Unity 4): the Java bridge to the Android device. There is no device:
// the calls the game makes are answered here (a device uuid that stays the same on this machine, the Build fields, an
// input box that gets no input), and each call is kept in AndroidJavaClass.calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		/// <summary>Every static call made into Java, as "class.method(args)".</summary>
		public static readonly List<string> calls = new List<string>();
		public AndroidJavaClass(string className) : base(className) { }
		internal static void Record(string cls, string method, object[] args)
		{
			List<string> a = new List<string>();
			foreach (object o in args ?? new object[0]) a.Add(o is AndroidJavaObject ? ((AndroidJavaObject)o).className : Convert.ToString(o));
			calls.Add(cls + "." + method + "(" + string.Join(",", a) + ")");
		}
		public void CallStatic(string method, params object[] args) { Record(className, method, args); }
		public T CallStatic<T>(string method, params object[] args)
		{
			Record(className, method, args);
			object answer = null;
			if (method == "getMyUUID") answer = DeviceUuid();
			else if (method == "getOSVersion") answer = "4.4.2";
			else if (method == "getCarrier") answer = "";
			return answer is T ? (T)answer : default(T);
		}
		public T GetStatic<T>(string field)
		{
			object answer = null;
			if (typeof(T) == typeof(AndroidJavaObject)) answer = new AndroidJavaObject(className + "." + field);
			else if (className == "android.os.Build") answer = field == "MODEL" ? "Stand-in" : field == "BRAND" ? "generic" : field == "MANUFACTURER" ? "unknown" : "";
			return answer is T ? (T)answer : default(T);
		}
		/// <summary>A uuid made from this machine's id (or its name), so it is the same at every start.</summary>
		internal static string DeviceUuid()
		{
			string seed = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
			byte[] h = MD5.HashData(Encoding.UTF8.GetBytes(seed));
			return new Guid(h).ToString();
		}
	}

	public static class AndroidJNI { public static int AttachCurrentThread() { return 0; } }
}

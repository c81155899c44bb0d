// Plain stand-in for the Android activity reached through Unity's AndroidJavaClass/AndroidJavaObject: each call is
// printed and recorded; HasCameraaPremission answers the phone's camera permission, which the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public static bool cameraPermission;
		public static List<string> calls = new List<string>();

		public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

		public T Call<T>(string methodName, params object[] args)
		{
			calls.Add(methodName);
			Console.WriteLine("activity: " + methodName);
			return methodName == "HasCameraaPremission" ? (T)(object)cameraPermission : default;
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
	}
}

// Stand-in for the engine's Android bridge (AndroidJavaClass, AndroidJavaObject,
// AndroidJavaRunnable). There is no device: each call is printed, and a runnable handed over is run.
using System;
using System.Linq;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		protected T call<T>(string methodName, object[] args)
		{
			Host.print("android", className + "." + methodName + "(" + string.Join(", ", args.Select(a => a is AndroidJavaRunnable ? "runnable" : a + "")) + ")");
			foreach (AndroidJavaRunnable runnable in args.OfType<AndroidJavaRunnable>())
				runnable();
			// Unlike Unity, no Java method runs, so any return type other than AndroidJavaObject
			// gives its default value.
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + methodName + "()") : default(T);
		}

		public void Call(string methodName, params object[] args)
		{
			call<object>(methodName, args);
		}

		public void Dispose()
		{
		}

		public override string ToString()
		{
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return call<T>(methodName, args);
		}
	}
}

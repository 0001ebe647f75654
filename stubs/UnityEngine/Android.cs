// Stand-in for Unity's Android bridge and the device behind it. It answers only the Java classes and methods that the
// app calls; external storage is the folder that EXTERNAL_STORAGE names (else one under the temp folder), files are
// real, a broadcast is logged, and a dialog's show and cancel print its title and message. Anything else throws.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable ();

	public static class AndroidJNI
	{
		public static int AttachCurrentThread ()
		{
			return 0;
		}
	}

	public class AndroidJavaObject
	{
		readonly string _className;
		readonly object[] _args;
		readonly Dictionary<string, object> _fields;

		public AndroidJavaObject (string className, params object[] args) : this (className, args, new Dictionary<string, object> ())
		{
		}

		AndroidJavaObject (string className, object[] args, Dictionary<string, object> fields)
		{
			_className = className;
			_args = args;
			_fields = fields;
		}

		public void Call (string methodName, params object[] args)
		{
			Invoke (methodName, args);
		}

		public T Call<T> (string methodName, params object[] args)
		{
			return (T)Invoke (methodName, args);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			return (T)Invoke (methodName, args);
		}

		public T GetStatic<T> (string fieldName)
		{
			return (T)Invoke (fieldName, new object[0]);
		}

		/// <summary>
		/// Instance calls, static calls and static fields all resolve here by class and member name
		/// alone; unlike Unity, which calls into Java, any pair not listed throws
		/// NotSupportedException.
		/// </summary>
		object Invoke (string member, object[] args)
		{
			switch (_className + "." + member) {
			case "com.unity3d.player.UnityPlayer.currentActivity":
				return new AndroidJavaObject ("android.app.Activity");
			case "android.app.Activity.runOnUiThread":
				((AndroidJavaRunnable)args [0]) ();
				return null;
			case "android.app.Activity.sendBroadcast":
				AndroidJavaObject intent = (AndroidJavaObject)args [0];
				Debug.Log ("sendBroadcast " + intent._args [0] + " " + ((AndroidJavaObject)intent._args [1])._args [0]);
				return null;
			case "android.os.Environment.getExternalStorageDirectory":
				return new AndroidJavaObject ("java.io.File", Environment.GetEnvironmentVariable ("EXTERNAL_STORAGE")
					?? Path.Combine (Path.GetTempPath (), "external-storage"));
			case "java.io.File.exists":
				return Directory.Exists ((string)_args [0]) || File.Exists ((string)_args [0]);
			case "java.io.File.mkdirs":
				Directory.CreateDirectory ((string)_args [0]);
				return true;
			case "java.io.File.getAbsolutePath":
				return Path.GetFullPath ((string)_args [0]);
			case "android.net.Uri.parse":
				return new AndroidJavaObject ("android.net.Uri", args [0]);
			case "android/app/AlertDialog$Builder.setMessage":
			case "android/app/AlertDialog$Builder.setTitle":
			case "android/app/AlertDialog$Builder.setCancelable":
				_fields [member] = args [0];
				return this;
			case "android/app/AlertDialog$Builder.create":
				return new AndroidJavaObject ("android.app.AlertDialog", _args, _fields);
			case "android.app.AlertDialog.show":
			case "android.app.AlertDialog.cancel":
				Debug.Log ("AlertDialog " + member + ": " + _fields ["setTitle"] + " / " + _fields ["setMessage"]);
				return null;
			}
			throw new NotSupportedException ("The Android stand-in has no " + _className + "." + member);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}
	}
}

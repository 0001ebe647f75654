/*
 * Drives the option panel: resetting the model's rotation, taking a screenshot, and sliding the
 * panel. The screenshot coroutine renders the main camera into a texture and plays a sound. After
 * waiting out the clip, it writes a JPG to the Android camera folder through JNI, asks the media
 * scanner to index it, and shows a dialog that HideDialog closes two seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class OptionBoardHandler : MonoBehaviour
{
	[SerializeField]
	DrawingSceneHandler		_mainScript;
	[SerializeField]
	AudioSource				_sndScrShot;

	/// <summary>
	/// Set inside the UI-thread runnable in ShowDialog and read by HideDialog.
	/// </summary>
	AndroidJavaObject		objDlg;

	#region Variables
	[SerializeField]
	GameObject				_obj;
	/// <summary>
	/// Rotation captured at Start. DoReset restores it.
	/// </summary>
	Quaternion				_objRot;
	#endregion
	
	#region Moving UI
	Vector2					currPos;
	
	RectTransform			trans;
	Vector2					targetPos;
	float					delay = 0f;
	bool					_isMove = false;
	#endregion

	void Start ()
	{
		// Relies on DrawingSceneHandler.Awake having spawned the model, since Awake runs before
		// any Start.
		_obj = _mainScript.GetDrawingObject ();
		_objRot = _obj.transform.rotation;
		trans = gameObject.GetComponent<RectTransform> ();
		currPos = trans.anchoredPosition;
	}
	
	void Update ()
	{
		if (_isMove) {
			delay += Time.deltaTime;
			if (delay < 0.5f) {
				// Twice the distance per second for 0.5 s covers the gap. The else branch snaps to
				// the target.
				trans.anchoredPosition += (targetPos - currPos) * Time.deltaTime * 2f;
			} else {
				delay = 0f;
				currPos = targetPos;
				_isMove = false;
				trans.anchoredPosition = targetPos;
			}
		}
	}

    public void DoReset()
    {
		_obj.transform.rotation = _objRot;
	}

	public void DoScreenShot()
    {
        StartCoroutine("WriteScreenShot");
    }

	private IEnumerator WriteScreenShot()
    {
		Camera cam = Camera.main;
        // A screen-sized target with a 24-bit depth buffer. Rendering into it captures only this
        // camera, not overlay UI.
        RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
        Texture2D scrShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        cam.targetTexture = rt;
        cam.Render();
        cam.targetTexture = null;
        RenderTexture.active = rt;
        // ReadPixels copies from RenderTexture.active, so rt must be active here.
        scrShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height),0,0);
        cam.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);

		// Replaced below by the external storage path.
		string path = "mnt/sdcard/DCIM";
		
		// Play Sound.
		_sndScrShot.Play ();
		// Waits until the shutter sound ends before saving.
		yield return new WaitForSeconds(_sndScrShot.clip.length);

		#region AndroidJava coding.
		{
    		DateTime now = DateTime.Now;
            AndroidJNI.AttachCurrentThread();
			AndroidJavaClass clsPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject objActivity = clsPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
			
			AndroidJavaClass clsEnv = new AndroidJavaClass ("android.os.Environment");
			AndroidJavaObject objFile = clsEnv.CallStatic<AndroidJavaObject> ("getExternalStorageDirectory");
			string imgPath = objFile.Call<string>("getAbsolutePath");
			// The external storage root plus "/DCIM/Camera".
			path = imgPath + "/DCIM/Camera";
			
			// Save Folder.
			AndroidJavaObject objPath = new AndroidJavaObject ("java.io.File", path);
			bool bExists = objPath.Call<bool> ("exists");
			if (bExists == false) {
				// Creates any missing parent folders too.
				objPath.Call<bool> ("mkdirs");
			}
			// The file name comes from the local time, so two shots in the same second share a
			// name.
			string fileName = string.Format ("{0}/{1}.jpg", path, now.ToString ("yyyy-MM-dd(HHmmss)"));
            byte[] bytes = scrShot.EncodeToJPG();
            File.WriteAllBytes(fileName, bytes);
            AndroidJavaClass clsUri = new AndroidJavaClass("android.net.Uri");
			// Tells Android to scan the new file so it shows up in the gallery.
			AndroidJavaObject objIntent = new AndroidJavaObject ("android.content.Intent", "android.intent.action.MEDIA_SCANNER_SCAN_FILE", clsUri.CallStatic<AndroidJavaObject> ("parse", "file://" + fileName));
			objActivity.Call ("sendBroadcast", objIntent);
			ShowDialog (objActivity);
		}
		#endregion
		yield return new WaitForSeconds (2f);
		HideDialog ();
	}

	/// <summary>
	/// Builds and shows the dialog on the Android UI thread, because the coroutine runs on Unity's
	/// thread. It is cancelable, so the user can close it before HideDialog does.
	/// </summary>
	private void ShowDialog(AndroidJavaObject objActivity)
	{
		objActivity.Call ("runOnUiThread", new AndroidJavaRunnable (() => 
		{
			AndroidJavaObject dlg = new AndroidJavaObject ("android/app/AlertDialog$Builder", objActivity);
			dlg.Call<AndroidJavaObject> ("setMessage", (GlobalVariables.gvIsKorean == true) ? "파일이 저장되었습니다." : "File saved.");
			dlg.Call<AndroidJavaObject> ("setTitle", (GlobalVariables.gvIsKorean == true) ? "저장" : "Save");
			dlg.Call<AndroidJavaObject>("setCancelable", true);
			objDlg = dlg.Call<AndroidJavaObject> ("create");
			objDlg.Call ("show");
		}));
	}

	private void HideDialog()
	{
		objDlg.Call ("cancel");
	}
	
	public void Move (Vector2 pos)
	{
		targetPos = pos;
		_isMove = true;
	}
}

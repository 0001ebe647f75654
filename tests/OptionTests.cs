using System;
using System.IO;
using SkiaSharp;
using UnityEngine;
using Xunit;

public class OptionTests
{
	[Fact]
	public void ResetGivesBackTheStartingRotation ()
	{
		App.Play (App.ToPaint + "click Rotate\ndrag 40 10");
		Transform model = App.Find ("List01_Ankylo(Clone)").transform;
		Assert.NotEqual (Quaternion.identity, model.rotation);
		App.Type ("click Option\nclick Reset");
		Assert.Equal (Quaternion.identity, model.rotation);
	}

	[Theory]
	[InlineData ("ko_KR.UTF-8", "저장 / 파일이 저장되었습니다.")]
	[InlineData ("en_US.UTF-8", "Save / File saved.")]
	public void ScreenshotGoesToTheGalleryAndIsAnnounced (string lang, string dialog)
	{
		string storage = Directory.CreateTempSubdirectory ().FullName;
		// Set before Play so the screenshot lands in a fresh folder, where Single proves there is
		// only one file.
		Environment.SetEnvironmentVariable ("EXTERNAL_STORAGE", storage);
		string output = App.Play (App.ToPaint + "click Option\nclick Screenshot\nwait 0.6", lang);
		string file = Assert.Single (Directory.GetFiles (Path.Combine (storage, "DCIM", "Camera")));
		// The file name is the date, then a six-digit time in brackets.
		Assert.Matches (@"/\d{4}-\d\d-\d\d\(\d{6}\)\.jpg$", file);
		using (SKCodec jpeg = SKCodec.Create (file)) {
			Assert.Equal (SKEncodedImageFormat.Jpeg, jpeg.EncodedFormat);
			Assert.Equal (new SKSizeI (800, 480), jpeg.Info.Size);
		}
		Assert.Contains ("sendBroadcast android.intent.action.MEDIA_SCANNER_SCAN_FILE file://" + file, output);
		Assert.Contains ("AlertDialog show: " + dialog, output);
		Assert.DoesNotContain ("AlertDialog cancel", output);
		// The dialog stays up at first and is cancelled within two more seconds.
		Assert.Contains ("AlertDialog cancel: " + dialog, App.Type ("wait 2"));
	}
}

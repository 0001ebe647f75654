using System.Linq;
using UnityEngine;
using Xunit;

public class DrawingTests
{
	static Transform[] Brushes => App.Find ("BrushList").transform.Cast<Transform> ().ToArray ();

	static Color Painted => Host.Centre (Object.FindObjectOfType<PainterObj> ());

	[Fact]
	public void ChosenModelLoads ()
	{
		App.Play (App.ToSelect);
		// Set after Play, since Play resets the globals; this unlocks group 4 without an ad.
		GlobalVariables.gvIsUnlocked [4] = true;
		// Slider values count from 0, so slide 4 gives the List05 models.
		App.Type ("slide 4\nclick Go\nslide 2\nclick Go");
		Assert.Equal ("04_Drawing", Player.sceneName);
		GameObject model = App.Find ("List05_dove(Clone)");
		Assert.NotNull (model.GetComponent<MeshCollider> ());
		Assert.NotNull (model.GetComponent<RotateObject> ());
	}

	[Fact]
	public void HoldingTheMouseAfterHelpPaintsBrushesOfTheChosenColourAndSize ()
	{
		// Until the help board is tapped, holding the mouse paints nothing.
		App.Play (App.ToSelect + "click Go\nclick Go\nmouse 400 240");
		Assert.Empty (Brushes);
		App.Type ("tap HelpBoard\nclick Color04\nclick Size2\nmouse 600 120\nmouse 900 100");
		Assert.Null (App.Find ("HelpBoard"));
		Assert.Equal ("Brush04", App.Shown ("Brush"));
		Transform brush = Brushes.Single ();
		Assert.Equal (new Color (29f / 255, 219f / 255, 22f / 255), brush.GetComponent<SpriteRenderer> ().color);
		Assert.Equal (Vector3.one, brush.localScale);
		Assert.Equal (new Vector3 (0.25f, -0.25f, 0f), brush.localPosition);
	}

	[Fact]
	public void ChosenStickerPaintsStickers ()
	{
		App.Play (App.ToPaint + "click Pattern_Btn02\nmouse 400 240");
		Transform sticker = Brushes.Single ();
		Assert.Equal ("StickerInstance(Clone)", sticker.gameObject.name);
		Assert.Equal ("Sticker02", sticker.GetComponent<SpriteRenderer> ().sprite.name);
		// Compared to five decimal places, as a float scale may not be exact.
		Assert.Equal (0.02f, sticker.localScale.x, 5);
	}

	[Fact]
	public void StrokesAreBakedAfterAHundred ()
	{
		// A hundred strokes stay as separate brushes; the next one bakes them and empties the
		// list.
		App.Play (App.ToPaint + string.Concat (Enumerable.Repeat ("mouse 400 240\n", 100)));
		Assert.Equal (100, Brushes.Length);
		App.Type ("mouse 400 240");
		Assert.Empty (Brushes);
	}

	[Fact]
	public void FillPaintsAllInTheBrushColourAndClearMakesItWhite ()
	{
		App.Play (App.ToPaint + "click Color00\nclick Fill");
		Assert.Equal (Color.red, Painted);
		App.Type ("click Clear");
		Assert.Equal (Color.white, Painted);
	}

	[Fact]
	public void BackgroundButtonsSetTheBackgroundOrBringBackTheRoom ()
	{
		App.Play (App.ToPaint + "click BG1");
		Assert.Equal ("BackBG02", App.Find ("Background").GetComponent<SpriteRenderer> ().sprite.name);
		// BG1 toggles: the first press sets the sprite and hides the room, the second clears it
		// and brings the room back.
		Assert.Null (App.Find ("Room"));
		App.Type ("click BG1");
		Assert.Null (App.Find ("Background").GetComponent<SpriteRenderer> ().sprite);
		Assert.NotNull (App.Find ("Room"));
		App.Type ("click BG0\nclick BG3");
		Assert.NotNull (App.Find ("Room"));
	}

	[Fact]
	public void OpenBoardSlidesInAndStopsPaintingUntilPressedAgain ()
	{
		App.Play (App.ToPaint + "click Color\nwait 0.6\nmouse 400 240");
		// After 0.6 s the slide is over: this board is out while the other stays hidden.
		Assert.Equal (new Vector2 (224f, 50f), ((RectTransform)App.Find ("ColorBoard").transform).anchoredPosition);
		Assert.Equal (new Vector2 (-320f, -67f), ((RectTransform)App.Find ("PatternBoard").transform).anchoredPosition);
		Assert.Empty (Brushes);
		App.Type ("click Color\nwait 0.6\nmouse 400 240");
		Assert.Equal (new Vector2 (-170f, 50f), ((RectTransform)App.Find ("ColorBoard").transform).anchoredPosition);
		Assert.Single (Brushes);
		// Saved to check that the second Brush click turns the palette back to the same place.
		Quaternion turnedOut = App.Find ("BrushPalette").transform.rotation;
		App.Type ("click Brush\nwait 0.6");
		Assert.Equal (Quaternion.identity, App.Find ("BrushPalette").transform.rotation);
		App.Type ("click Brush\nwait 0.6");
		Assert.Equal (turnedOut, App.Find ("BrushPalette").transform.rotation);
	}

	[Fact]
	public void RotateModeTurnsTheModelAndStopsPaintingUntilABoardIsPressed ()
	{
		App.Play (App.ToPaint + "click Rotate\ndrag 30 0\nmouse 400 240");
		Assert.Equal ("Rotate_On", App.Sprite ("Rotate"));
		Assert.NotEqual (Quaternion.identity, App.Find ("List01_Ankylo(Clone)").transform.rotation);
		Assert.Empty (Brushes);
		App.Type ("click Option");
		Assert.Equal ("Rotate_Off", App.Sprite ("Rotate"));
		Assert.False (GlobalVariables.gvIsRotate);
	}

	[Theory]
	[InlineData ("click Home")]
	[InlineData ("key Escape")]
	public void HomeClearsThePaintingAndLoadsMain (string home)
	{
		App.Play (App.ToPaint + "click Fill");
		// Held from before Home so its pixels can still be read after the scene changes.
		PainterObj painter = Object.FindObjectOfType<PainterObj> ();
		App.Type (home);
		Assert.Equal (Color.white, Host.Centre (painter));
		Assert.Equal ("01_Main", Player.sceneName);
	}
}

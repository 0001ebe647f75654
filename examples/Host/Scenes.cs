// The scenes' builders: each makes the objects that its scene file would hold, with the components, children,
// sprites, [SerializeField] wiring and button calls that the app's code uses, and nothing else.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Player.Load while building is flagged, so Awake waits until every
/// object of the scene is made and wired.
/// </summary>
static class Scenes
{
	public static void Register ()
	{
		// The names must match those passed to SceneManager.LoadScene; Player.Load throws
		// ArgumentException for a name with no builder.
		Player.Register ("00_Intro", Intro);
		Player.Register ("01_Main", MainMenu);
		Player.Register ("02_Select_MainOBJ", SelectMain);
		Player.Register ("03_Select_SubOBJ", SelectSub);
		Player.Register ("04_Drawing", Drawing);
	}

	static void Intro ()
	{
		// Wire stores the Background Image in IntroSceneHandler's private _bg field, as the scene
		// file's reference would.
		Wire (Obj ("IntroScene").AddComponent<IntroSceneHandler> (), "_bg", Obj ("Background").AddComponent<Image> ());
		Obj ("GlobalVariables").AddComponent<GlobalVariables> ();
	}

	static void MainMenu ()
	{
		MainSceneHandler main = Obj ("MainScene").AddComponent<MainSceneHandler> ();
		// Both boards start inactive and their buttons are children, so Host's show leaves them
		// out while the board stays inactive.
		GameObject help = Obj ("HelpBoard", null, false);
		Btn ("Close", main.DoHelpExit, help);
		GameObject exit = Obj ("ExitBoard", null, false);
		Obj ("En_Ment", exit);
		Btn ("Cancel", main.DoExitCancel, exit);
		Btn ("OK", main.DoExitConfirm, exit);
		// The Start and Help fields take the buttons' GameObjects rather than their Button
		// components.
		Wire (main, "_helpBoard", help, "_exitBoard", exit,
			"_btnStart", Btn ("Start", main.StartPainting).gameObject, "_btnHelp", Btn ("Help", main.DoHelp).gameObject);
	}

	static void SelectMain ()
	{
		GameObject items = Obj ("Items");
		MenuItems menu = items.AddComponent<MenuItems> ();
		// Each name in GlobalVariables.gvGroupName becomes an object under Items with a child
		// named Model carrying a SpriteRenderer and ItemRotate.
		foreach (string group in GlobalVariables.gvGroupName) {
			GameObject model = Obj ("Model", Obj (group, items));
			model.AddComponent<SpriteRenderer> ();
			model.AddComponent<ItemRotate> ();
		}
		GameObject ad = Obj ("AdDialog", null, false);
		AdvertiseDlg dialog = ad.AddComponent<AdvertiseDlg> ();
		// The message sprites come in the order AdMent_En, AdMent_Kr, and the dialog also gets the
		// Ment Image and the MenuItems behaviour as _script.
		Wire (dialog, "_ments", new[] { Spr ("AdMent_En"), Spr ("AdMent_Kr") }, "_ment", Obj ("Ment", ad).AddComponent<Image> (), "_script", menu);
		Btn ("ShowAd", dialog.OnShowAd, ad);
		// _adDlg receives the AdDialog GameObject, not its AdvertiseDlg component; the Slider
		// built here is the only one in this scene.
		Wire (menu, "_slider", Slider (menu.OnChangeSlider), "_itemName", Obj ("ItemName").AddComponent<Image> (), "_adDlg", ad);
		Btn ("Prev", menu.PrevPage);
		Btn ("Next", menu.NextPage);
		Btn ("Back", menu.GoBack);
		Btn ("Go", menu.GoNext);
	}

	static void SelectSub ()
	{
		SubMenuItems menu = Obj ("Items").AddComponent<SubMenuItems> ();
		Wire (menu, "_slider", Slider (menu.OnChangeSlider), "_itemName", Obj ("ItemName").AddComponent<Image> ());
		Btn ("Prev", menu.PrevPage);
		Btn ("Next", menu.NextPage);
		Btn ("Back", menu.GoBack);
		Btn ("Go", menu.GoNext);
	}

	static void Drawing ()
	{
		// The MainCamera tag is what Camera.main matches, so this camera, not Camera2D, is the
		// main one.
		GameObject camera = Obj ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		Camera cam2D = Obj ("Camera2D").AddComponent<Camera> ();
		cam2D.orthographicSize = 0.5f;
		// The painter gets a 64 by 64 render texture, an empty Material and the orthographic
		// Camera2D; Host.Centre reads _mat back to find its main texture.
		PainterObj painter = Wire (Obj ("Painter").AddComponent<PainterObj> (), "_brushList", Obj ("BrushList").transform,
			"_renderTex", new RenderTexture (64, 64, 24), "_mat", new Material (), "cam2D", cam2D);
		DrawingSceneHandler main = Obj ("DrawingScene").AddComponent<DrawingSceneHandler> ();

		GameObject brushBtn = Btn ("Brush", main.DoBrushSelect).gameObject;
		BrushButtonHandler brushes = Wire (brushBtn.AddComponent<BrushButtonHandler> (), "_painterScript", painter);
		GameObject colors = Obj ("ColorBoard", null, true, -170f, 50f);
		ColorBoardHandler colorBoard = Wire (colors.AddComponent<ColorBoardHandler> (), "_painterScript", painter, "_brushBtnScript", brushes);
		// Fifteen colour buttons Color00 to Color14 go under ColorBoard, and fifteen images
		// Brush00 to Brush14 under the Brush button, each with the sprite of the same name.
		for (int i = 0; i < 15; i++) {
			// Copying i into a local gives each lambda its own index; capturing i itself would
			// make every button pass 15, the value i has after the loop.
			int color = i;
			Btn ("Color" + i.ToString ("00"), () => colorBoard.OnSelectColor (color), colors);
			Obj ("Brush" + i.ToString ("00"), brushBtn).AddComponent<Image> ().sprite = Spr ("Brush" + i.ToString ("00"));
		}
		GameObject palette = Obj ("BrushPalette", null, true, 0f, 0f);
		palette.transform.rotation = Quaternion.Euler (0f, 0f, -90f);	// turned out until it is shown
		// The array order fixes the index each button sends: Size0 sends 0, Fill 3, Clear 4.
		string[] menu = { "Size0", "Size1", "Size2", "Fill", "Clear" };
		for (int i = 0; i < menu.Length; i++) {
			int item = i;
			Btn (menu [i], () => brushes.OnSelectBrushMenu (item), palette);
		}

		GameObject patterns = Obj ("PatternBoard", null, true, -117f, -67f);
		PatternBoardHandler patternBoard = Wire (patterns.AddComponent<PatternBoardHandler> (), "_painterScript", painter);
		for (int i = 0; i < 6; i++) {
			int sticker = i;
			// The literal 0 before a one-digit i gives names Pattern_Btn00 to Pattern_Btn05 and
			// sprites Sticker00 to Sticker05; the Image goes on the button's own object.
			Btn ("Pattern_Btn0" + i, () => patternBoard.OnSelectSticker (sticker), patterns).gameObject.AddComponent<Image> ().sprite = Spr ("Sticker0" + i);
		}
		GameObject bgs = Obj ("BGBoard", null, true, -171f, -148f);
		// The background SpriteRenderer and Room are roots, outside BGBoard.
		BGBoardHandler bgBoard = Wire (bgs.AddComponent<BGBoardHandler> (), "_bgImage", Obj ("Background").AddComponent<SpriteRenderer> (), "_bgRoom", Obj ("Room"));
		for (int i = 0; i < 4; i++) {
			int bg = i;
			Btn ("BG" + i, () => bgBoard.OnSelectBG (bg), bgs);
		}
		GameObject options = Obj ("OptionBoard", null, true, -95f, -290f);
		// The shutter source lives on OptionBoard with a half-second clip named Shutter.
		AudioSource shutter = options.AddComponent<AudioSource> ();
		shutter.clip = new AudioClip { name = "Shutter", length = 0.5f };
		OptionBoardHandler optionBoard = Wire (options.AddComponent<OptionBoardHandler> (), "_mainScript", main, "_sndScrShot", shutter);
		Btn ("Reset", optionBoard.DoReset, options);
		Btn ("Screenshot", optionBoard.DoScreenShot, options);

		GameObject help = Obj ("HelpBoard");
		help.AddComponent<Image> ();
		// The help sprites come in the order Help_Kr, Help_En, the reverse of the ad messages.
		Wire (help.AddComponent<HelpBoardHandler> (), "_helpImages", new[] { Spr ("Help_Kr"), Spr ("Help_En") });
		Btn ("Color", main.DoColorSelect);
		Btn ("Pattern", main.DoPatternSelect);
		Btn ("BG", main.DoBGSelect);
		Btn ("Option", main.DoOptionSelect);
		Btn ("Home", main.GoMain);
		Button rotate = Btn ("Rotate", main.DoRotate);
		// SpriteState is a struct, so it is assigned whole; the Image added next starts on the
		// disabled sprite.
		rotate.spriteState = new SpriteState { pressedSprite = Spr ("Rotate_On"), disabledSprite = Spr ("Rotate_Off") };
		rotate.gameObject.AddComponent<Image> ().sprite = rotate.spriteState.disabledSprite;
		// This last wiring needs every board, the palette's BrushPaletteHandler and the Rotate
		// button to exist already, so it comes after them.
		Wire (main, "_colorBoard", colorBoard, "_patternBoard", patternBoard, "_BGBoard", bgBoard, "_optionBoard", optionBoard,
			"_brushPalette", palette.AddComponent<BrushPaletteHandler> (), "_brushBtn", brushBtn, "_rotBtn", rotate, "_painterScript", painter);
	}

	// A panel (a RectTransform at x,y) when x is given.
	static GameObject Obj (string name, GameObject parent = null, bool active = true, float? x = null, float y = 0f)
	{
		// With x given, the object gets a RectTransform at (x, y), which Host's show prints as
		// pos; otherwise it gets a plain Transform and y is ignored.
		GameObject go = x == null ? new GameObject (name) : new GameObject (name, typeof(RectTransform));
		if (x != null)
			((RectTransform)go.transform).anchoredPosition = new Vector2 (x.Value, y);
		// A null parent leaves the object a root of the scene.
		go.transform.parent = parent?.transform;
		// Load's Awaken skips inactive objects and their children.
		go.SetActive (active);
		return go;
	}

	static Button Btn (string name, Action onClick, GameObject parent = null)
	{
		// A button gets no Image unless its caller adds one, as the Pattern and Rotate buttons do.
		Button button = Obj (name, parent).AddComponent<Button> ();
		button.onClick.AddListener (onClick);
		return button;
	}

	static Slider Slider (Action onValueChanged)
	{
		Slider slider = Obj ("Slider").AddComponent<Slider> ();
		slider.onValueChanged.AddListener (onValueChanged);
		return slider;
	}

	static Sprite Spr (string name)
	{
		return new Sprite { name = name };
	}

	// Sets [SerializeField]s as the scene file would: pairs of field name and value.
	static T Wire<T> (T target, params object[] fields)
	{
		// Arguments alternate name and value, so Wire(x, "_a", 1, "_b", 2) sets two fields. Each
		// field is looked up on T, public or not; an unknown name makes GetField return null and
		// SetValue throw, and a private field declared on a base class of T is not found.
		for (int i = 0; i < fields.Length; i += 2)
			typeof(T).GetField ((string)fields [i], BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue (target, fields [i + 1]);
		return target;
	}
}

// The host: does the Unity player's part. It registers the scenes' builders, loads 00_Intro, and reads commands from
// standard input, one a line (see README.md), printing each scene load, each Debug.Log line and what `show` shows.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	const float Frame = 1f / 30f;

	public static void Main ()
	{
		Boot ();
		string line;
		// Reading stops at the end of standard input or once Application.Quit has set Player.quit;
		// the quit marker prints only in the second case.
		while (!Player.quit && (line = Console.ReadLine ()) != null)
			Run (line);
		if (Player.quit)
			Console.WriteLine ("[quit]");
	}

	public static void Boot ()
	{
		// The size must be set before the first frame, because Physics.Raycast turns a mouse point
		// into a texture coordinate by dividing by it: at 800 by 480, the point (400, 240) gives
		// (0.5, 0.5).
		Screen.width = 800;
		Screen.height = 480;
		Scenes.Register ();
		Player.Boot ("00_Intro");
	}

	public static void Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// Input commands only build an action here; Step runs it inside the next frame, after
		// Start and before Update, so the behaviours see it in that frame's Update.
		Action input;
		switch (words [0]) {
		case "wait":
			// Seconds become whole frames at 30 a second: wait 0.5 gives 0.5 / (1/30) = 15 frames
			// with no input, ending early on quit.
			for (int i = (int)Math.Round (Number (words [1]) / Frame); i > 0 && !Player.quit; i--)
				Step (null);
			return;
		case "show":
			Console.WriteLine ("scene " + Player.sceneName + ":");
			foreach (GameObject root in Player.roots)
				Show (root.transform, "  ");
			return;
		case "key":
			input = () => Input.keyDown = Enum.Parse<KeyCode> (words [1]);
			break;
		case "click":
			input = () => {
				// When the lookup fails, Find prints its own message and button stays null, so
				// cannot click prints as well; a disabled Button is refused the same way.
				Button button = Find (words [1])?.GetComponent<Button> ();
				if (button != null && button.enabled)
					button.onClick.Invoke ();
				else
					Console.WriteLine ("cannot click " + words [1]);
			};
			break;
		case "tap":
			input = () => Find (words [1])?.SendMessage ("OnMouseDown");
			break;
		case "slide":
			input = () => {
				// The Slider here clamps the value to its range but does not raise onValueChanged
				// itself, so the listener is invoked by hand.
				Slider slider = UnityEngine.Object.FindObjectOfType<Slider> ();
				slider.value = Number (words [1]);
				slider.onValueChanged.Invoke ();
			};
			break;
		case "mouse":
			input = () => {
				Input.mouseButton = true;
				Input.mousePosition = new Vector3 (Number (words [1]), Number (words [2]), 0f);
			};
			break;
		case "drag":
			input = () => Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (Number (words [1]), Number (words [2])) } };
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			return;
		}
		Step (input);
	}

	static void Step (Action input)
	{
		// The name is taken before the frame because Player.Frame ends by loading any pending
		// scene, so a changed name means this frame switched scenes.
		string scene = Player.sceneName;
		Player.Frame (Frame, input);
		// Input lasts one frame: the key, mouse button and touches are cleared afterwards, so the
		// next frame sees none of them.
		Input.keyDown = KeyCode.None;
		Input.mouseButton = false;
		Input.touches = new Touch[0];
		if (Player.sceneName != scene)
			Player.Frame (Frame);	// a new scene starts before it is seen
	}

	static float Number (string word)
	{
		// Invariant culture keeps the decimal point a dot whatever the machine's locale.
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static GameObject Find (string name)
	{
		GameObject go = GameObject.Find (name);
		if (go == null)
			Console.WriteLine ("no active object " + name);
		return go;
	}

	static void Show (Transform t, string indent)
	{
		GameObject go = t.gameObject;
		if (!go.activeSelf)
			return;
		string line = indent + go.name;
		Image image = go.GetComponent<Image> ();
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer> ();
		// An Image's sprite and colour win over a SpriteRenderer's; white, the default of both, is
		// not printed.
		Sprite sprite = image?.sprite ?? renderer?.sprite;
		Color? color = image?.color ?? renderer?.color;
		if (sprite != null)
			line += " sprite " + sprite.name;
		if (color != null && !color.Equals (Color.white))
			line += " color " + color;
		if (go.GetComponent<Slider> () is Slider slider)
			line += " value " + slider.value;
		if (t is RectTransform rect)
			line += " pos " + rect.anchoredPosition;
		if (!t.rotation.Equals (Quaternion.identity))
			line += " rot " + t.rotation;
		// Only children of BrushList report local position and scale, the scale read from x alone.
		if (t.parent?.gameObject.name == "BrushList")
			line += " at " + t.localPosition + " scale " + t.localScale.x.ToString (CultureInfo.InvariantCulture);
		if (go.GetComponent<PainterObj> () is PainterObj painter)
			line += " texture " + Centre (painter);
		Console.WriteLine (line);
		foreach (Transform child in t)
			Show (child, indent + "  ");
	}

	// The colour at the centre of the painted texture (the painter's material).
	public static Color Centre (PainterObj painter)
	{
		// The material sits in PainterObj's private _mat field, read by reflection; its
		// mainTexture must be a Texture2D or the cast throws.
		Material mat = (Material)typeof(PainterObj).GetField ("_mat", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (painter);
		Texture2D tex = (Texture2D)mat.mainTexture;
		// Pixels are stored row by row, so for a 64 by 64 texture the index is 32 * 64 + 32 =
		// 2080; with even sizes integer division picks the row and column just past the middle.
		return tex.GetPixels () [tex.height / 2 * tex.width + tex.width / 2];
	}
}

// The scenes' builders: each makes the objects that its scene file would hold, with the components, children,
// sprites, [SerializeField] wiring and button calls that the app's code uses, and nothing else.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	public static void Register ()
	{
		Player.Register ("00_Intro", Intro);
		Player.Register ("01_Main", MainMenu);
		Player.Register ("02_Select_MainOBJ", SelectMain);
		Player.Register ("03_Select_SubOBJ", SelectSub);
	}

	static void Intro ()
	{
		Wire (Obj ("IntroScene").AddComponent<IntroSceneHandler> (), "_bg", Obj ("Background").AddComponent<Image> ());
		Obj ("GlobalVariables").AddComponent<GlobalVariables> ();
	}

	static void MainMenu ()
	{
		MainSceneHandler main = Obj ("MainScene").AddComponent<MainSceneHandler> ();
		GameObject help = Obj ("HelpBoard", null, false);
		Btn ("Close", main.DoHelpExit, help);
		GameObject exit = Obj ("ExitBoard", null, false);
		Obj ("En_Ment", exit);
		Btn ("Cancel", main.DoExitCancel, exit);
		Btn ("OK", main.DoExitConfirm, exit);
		Wire (main, "_helpBoard", help, "_exitBoard", exit,
			"_btnStart", Btn ("Start", main.StartPainting).gameObject, "_btnHelp", Btn ("Help", main.DoHelp).gameObject);
	}

	static void SelectMain ()
	{
		GameObject items = Obj ("Items");
		MenuItems menu = items.AddComponent<MenuItems> ();
		foreach (string group in GlobalVariables.gvGroupName) {
			GameObject model = Obj ("Model", Obj (group, items));
			model.AddComponent<SpriteRenderer> ();
			model.AddComponent<ItemRotate> ();
		}
		GameObject ad = Obj ("AdDialog", null, false);
		AdvertiseDlg dialog = ad.AddComponent<AdvertiseDlg> ();
		Wire (dialog, "_ments", new[] { Spr ("AdMent_En"), Spr ("AdMent_Kr") }, "_ment", Obj ("Ment", ad).AddComponent<Image> (), "_script", menu);
		Btn ("ShowAd", dialog.OnShowAd, ad);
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

	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent?.transform;
		go.SetActive (active);
		return go;
	}

	static Button Btn (string name, Action onClick, GameObject parent = null)
	{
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
		for (int i = 0; i < fields.Length; i += 2)
			typeof(T).GetField ((string)fields [i], BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue (target, fields [i + 1]);
		return target;
	}
}

using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void IntroFadesThenLoadsMainAfterFiveSeconds ()
	{
		// At 3.5 s the fade is about halfway; the range allows for frame steps.
		App.Play ("wait 3.5");
		Assert.InRange (App.Find ("Background").GetComponent<Image> ().color.a, 0.4f, 0.6f);
		// 3.5 + 1.4 = 4.9 s is still before the five-second load; 0.2 more reaches 5.1.
		App.Type ("wait 1.4");
		Assert.Equal ("00_Intro", Player.sceneName);
		App.Type ("wait 0.2");
		Assert.Equal ("01_Main", Player.sceneName);
	}

	[Theory]
	[InlineData ("ko_KR.UTF-8", true, "Kr")]
	[InlineData ("en_US.UTF-8", false, "En")]
	public void LanguageFollowsLang (string lang, bool korean, string sheet)
	{
		// 5.1 s gets past the intro; Escape in main opens the exit board, which shows En_Ment only
		// in English.
		App.Play ("wait 5.1\nkey Escape", lang);
		Assert.Equal (korean, GlobalVariables.gvIsKorean);
		Assert.Equal (!korean, App.Find ("En_Ment") != null);
		App.Type ("click Cancel\nclick Start\nwait 0.5");
		// Sprite names carry Kr or En; the group list uses the A sheets, the model list the B
		// sheets.
		Assert.Equal ("ObjectText_A_" + sheet + "_00", App.Sprite ("ItemName"));
		App.Type ("click Go");
		Assert.Equal ("ObjectText_B_" + sheet + "01_00", App.Sprite ("ItemName"));
	}

	[Fact]
	public void StartLoadsSelectionAfterHalfASecond ()
	{
		// 0.4 s after Start is too early; the load comes at 0.5.
		App.Play ("wait 5.1\nclick Start\nwait 0.4");
		Assert.Equal ("01_Main", Player.sceneName);
		App.Type ("wait 0.1");
		Assert.Equal ("02_Select_MainOBJ", Player.sceneName);
	}

	[Fact]
	public void HelpDisablesStartAndHelpUntilClosed ()
	{
		string output = App.Play ("wait 5.1\nclick Help\nclick Start");
		Assert.NotNull (App.Find ("HelpBoard"));
		Assert.Contains ("cannot click Start", output);
		App.Type ("click Close\nclick Start\nwait 0.5");
		Assert.Equal ("02_Select_MainOBJ", Player.sceneName);
	}

	[Fact]
	public void EscapeOpensExitDialogCancelClosesOkQuits ()
	{
		App.Play ("wait 5.1\nclick Help\nkey Escape");
		Assert.Null (App.Find ("HelpBoard"));
		Assert.NotNull (App.Find ("ExitBoard"));
		App.Type ("click Cancel");
		Assert.Null (App.Find ("ExitBoard"));
		Assert.False (Player.quit);
		App.Type ("key Escape\nclick OK");
		Assert.True (Player.quit);
	}

	[Fact]
	public void GroupPagesWrapAndFollowTheSlider ()
	{
		// Prev from the first group wraps round to the last, List07 at index 6.
		App.Play (App.ToSelect + "click Prev");
		Assert.Equal ("List07_Food", App.Shown ("Items"));
		Assert.Equal ("ObjectText_A_En_06", App.Sprite ("ItemName"));
		App.Type ("click Next");
		Assert.Equal ("List01_Dino", App.Shown ("Items"));
		App.Type ("slide 3");
		Assert.Equal ("List04_Animals01", App.Shown ("Items"));
		Assert.Equal ("ObjectText_A_En_03", App.Sprite ("ItemName"));
	}

	[Fact]
	public void DisplayModelsSpin ()
	{
		App.Play (App.ToSelect + "wait 1");
		Assert.NotEqual (Quaternion.identity, App.Find ("Model").transform.rotation);
	}

	[Fact]
	public void LockedGroupIsDimmedAndGoOpensTheAdDialog ()
	{
		App.Play (App.ToSelect + "slide 1");
		// A locked group tints its model black at 0.3 alpha.
		Assert.Equal (new Color (0, 0, 0, 0.3f), App.Find ("Model").GetComponent<SpriteRenderer> ().color);
		App.Type ("click Go\nwait 0.5");
		Assert.NotNull (App.Find ("AdDialog"));
		Assert.Equal ("02_Select_MainOBJ", Player.sceneName);
		App.Type ("slide 0");
		Assert.Equal (Color.white, App.Find ("Model").GetComponent<SpriteRenderer> ().color);
	}

	[Theory]
	[InlineData ("click Back")]
	[InlineData ("key Escape")]
	public void BackFromSelectionLoadsMain (string back)
	{
		App.Play (App.ToSelect + back);
		Assert.Equal ("01_Main", Player.sceneName);
	}

	[Fact]
	public void ModelsOfTheChosenGroupWithTheirNames ()
	{
		App.Play (App.ToSelect);
		// Replaces the whole array after Play so every group can be entered; the next Play
		// restores it.
		GlobalVariables.gvIsUnlocked = new[] { true, true, true, true, true, true, true };
		App.Type ("slide 2\nclick Go");
		Assert.Equal (new[] { "List03_Lego(Clone)", "List03_Ship(Clone)", "List03_Teddybear(Clone)", "List03_ToyCar01(Clone)",
			"List03_ToyCar02(Clone)", "List03_ToyCar03(Clone)", "List03_ToyPlane(Clone)", "List03_ToyTrain(Clone)" }, App.Children ("Items"));
		// Names are numbered across groups: Lego is 14, so the eighth model, ToyTrain, is 21.
		Assert.Equal ("ObjectText_B_En01_14", App.Sprite ("ItemName"));
		App.Type ("click Prev");
		Assert.Equal ("List03_ToyTrain(Clone)", App.Shown ("Items"));
		Assert.Equal ("ObjectText_B_En01_21", App.Sprite ("ItemName"));
		App.Type ("click Next");
		Assert.Equal ("List03_Lego(Clone)", App.Shown ("Items"));
		App.Type ("click Back\nslide 5\nclick Go\nslide 4");
		Assert.Equal ("List06_WhaleShark(Clone)", App.Shown ("Items"));
		Assert.Equal ("ObjectText_B_En02_11", App.Sprite ("ItemName"));
		// Escape from the model list goes back one level, to group selection, not to main.
		App.Type ("key Escape");
		Assert.Equal ("02_Select_MainOBJ", Player.sceneName);
	}
}

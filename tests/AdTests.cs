using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests
{
	/// <summary>
	/// Slider position 1 is a locked group, so Go opens the ad dialog instead of loading the next
	/// scene.
	/// </summary>
	const string ToAd = App.ToSelect + "slide 1\nclick Go\nwait 0.1";

	[Theory]
	[InlineData ("ko_KR.UTF-8", "AdMent_Kr")]
	[InlineData ("en_US.UTF-8", "AdMent_En")]
	public void WithNoAdTheGroupStaysLocked (string lang, string ment)
	{
		// With no result queued by SetNextResult, showing the ad leaves the group locked; the
		// language picks the message sprite.
		App.Play (ToAd + "\nclick ShowAd\nwait 0.1", lang);
		Assert.Equal (ment, App.Sprite ("Ment"));
		Assert.False (GlobalVariables.gvIsUnlocked [1]);
		Assert.NotNull (App.Find ("AdDialog"));
		Assert.Equal ("02_Select_MainOBJ", Player.sceneName);
	}

	[Fact]
	public void FinishedAdUnlocksTheGroupAndGoesOn ()
	{
		App.Play (ToAd);
		Advertisement.SetNextResult (ShowResult.Finished);
		App.Type ("click ShowAd");
		Assert.Equal ("03_Select_SubOBJ", Player.sceneName);
		Assert.Equal ("List02_Ball(Clone)", App.Shown ("Items"));
		// The unlock outlasts leaving the scene: the model is no longer dimmed and Go goes
		// straight on.
		App.Type ("click Back");
		Assert.Equal (Color.white, App.Find ("Model").GetComponent<SpriteRenderer> ().color);
		App.Type ("click Go");
		Assert.Equal ("03_Select_SubOBJ", Player.sceneName);
	}

	[Fact]
	public void SkippedAdLeavesTheGroupLocked ()
	{
		App.Play (ToAd);
		Advertisement.SetNextResult (ShowResult.Skipped);
		Assert.Contains ("The ad was skipped", App.Type ("click ShowAd"));
		Assert.False (GlobalVariables.gvIsUnlocked [1]);
		Assert.NotNull (App.Find ("AdDialog"));
	}
}

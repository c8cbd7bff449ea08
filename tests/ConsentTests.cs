/*
 * Checks the first-launch consent dialog and how each answer starts ads. Start rebuilds the
 * consent scene and runs one frame. Because PlayerPrefs is kept in a file, a second Start acts as
 * a later launch that sees the answers saved by the first.
 */
using UnityEngine;
using Xunit;

public class ConsentTests : SceneTest
{
	ConsentScript consent;

	/// <summary>
	/// This is a helper the tests call directly. It is a method of the test class, not of a
	/// behaviour.
	/// </summary>
	void Start()
	{
		Engine.Load(() =>
		{
			Go("AdsManager", true, null, typeof(AdsManager));
			consent = Go("Consent", true, null, typeof(ConsentScript)).GetComponent<ConsentScript>();
			consent.dialog = Go("dialog", false);
			consent.NoDialog = Go("NoDialog", false);
		});
		Engine.Frame();
	}

	[Fact]
	public void FirstStartShowsTheDialogAndYesStartsAdsWithConsentForGood()
	{
		Start();
		Assert.True(consent.dialog.activeSelf);
		// While the dialog waits for an answer, play is frozen.
		Assert.Equal(0, Time.timeScale);
		Assert.DoesNotContain("Ads: started", Log);
		consent.Yes();
		Assert.False(consent.dialog.activeSelf);
		Assert.Contains("Ads: started, consent True", Log);
		Assert.Equal(1, Time.timeScale);
		Start();
		Assert.False(consent.dialog.activeSelf);
		// Three pieces mean two consent-true starts: one from Yes and one from the later launch,
		// which starts ads without asking again.
		Assert.Equal(3, Log.Split("Ads: started, consent True").Length);
	}

	[Fact]
	public void NoShowsTheSecondDialogWhoseDeclineStartsAdsWithoutConsent()
	{
		Start();
		consent.No();
		Assert.False(consent.dialog.activeSelf);
		Assert.True(consent.NoDialog.activeSelf);
		Assert.DoesNotContain("Ads: started", Log);
		consent.Decline();
		Assert.False(consent.NoDialog.activeSelf);
		Assert.Contains("Ads: started, consent False", Log);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PrivacyPolicyOpensTheChosenStudioAndCountsAsAnswered()
	{
		Start();
		consent.CallPrivacy = ConsentScript.PrivacyPolicy.Trend;
		// Opening the policy counts as an answer. The next launch skips the dialog and starts ads
		// without consent.
		consent.openPrivacyPolicy();
		Assert.Contains("OpenURL http://studio-tr.example/privacy.html", Log);
		Start();
		Assert.False(consent.dialog.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("Ads: started, consent False", Log);
	}

	[Fact]
	public void SkipFlagSkipsTheAdSetupOfOneStartOnly()
	{
		// Going by the second Start, which logs consent True, these flags make up a saved yes.
		PlayerPrefs.SetInt("showConsent", 1);
		PlayerPrefs.SetInt("setConsent", 1);
		PlayerPrefs.SetInt("Coming_From_OtherScene", 1);
		Start();
		Assert.DoesNotContain("Ads: started", Log);
		Start();
		Assert.Contains("Ads: started, consent True", Log);
	}
}

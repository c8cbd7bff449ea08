using UnityEngine;
using Xunit;

public class ConsentTests : SceneTest
{
	ConsentScript consent;

	void Menu() => Engine.Load(() =>
	{
		Go("AdsManager", true, null, typeof(AdsManager));
		consent = Go("Consent", true, null, typeof(ConsentScript)).GetComponent<ConsentScript>();
		consent.dialog = Go("dialog", false);
		consent.NoDialog = Go("NoDialog", false);
	});

	[Fact]
	public void FirstStartShowsTheDialogAndYesStartsAdsWithConsentForGood()
	{
		Menu();
		Engine.Frame();
		Assert.True(consent.dialog.activeSelf);
		Assert.Equal(0, Time.timeScale);
		consent.Yes();
		Assert.Contains("Ads: started, consent True", Log);
		Assert.Equal(1, Time.timeScale);
		Menu();
		Engine.Frame();
		Assert.False(consent.dialog.activeSelf);
	}
}

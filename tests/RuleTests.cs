/*
 * Pins down the rules the jobs rest on: touch holds, codes read as one number, counted failures
 * before hints, which app the keypad serves, pending replies, history fallbacks and law button
 * dimming. Each test starts from a freshly built scene and taps through the helpers shared from
 * JobTests.
 */
using Xunit;
using static JobTests;

/// The rules and error paths that the jobs rest on, related cases in one test each.
public class RuleTests {

	/// <summary>
	/// A new instance per test, so each test starts from a freshly built scene, clock and
	/// PlayerPrefs.
	/// </summary>
	public RuleTests() { Program.Build(); }

	/// <summary>
	/// One full log-in attempt: open the pad, type four digits, then tap the app's dots object to
	/// check them.
	/// </summary>
	static void LogIn(string app, string code) {
		Tap("KeyPadControl ShowPad");
		Pad(code);
		Tap(app + "CodeDots " + app + "LogIn");
	}

	[Fact]
	public void TouchHeldDropsDigitsAndEveryCheckGivesTouchBack() {
		CodeDots dots = Program.Find("PassCodeDots").GetComponent<CodeDots>();
		// Held touch makes the digit tap do nothing, so the first dot stays without a sprite.
		GameController.me.UpTouchStack();
		Tap("PassCodeDots IncreaseDotNum 1");
		Assert.Null(dots.FirstDot.sprite);
		// Dropping the one hold brings the stack count back to zero, which turns touch back on.
		GameController.me.DownTouchStack();
		LockScreen("1234");
		// Each code check, wrong or right, on the lock screen or the pad, leaves touch available
		// once its frames have run.
		Assert.True(GameController.me.IsTouchAvailable);
		Tap("PictureAppControl AppStart", "KeyPadControl ShowPad");
		Pad("1026");
		Assert.True(GameController.me.IsTouchAvailable);
		Tap("KeyPadControl ShowPad");
		Pad("9999");
		Assert.True(GameController.me.IsTouchAvailable);
	}

	[Fact]
	public void CodesAreBuiltAsOneNumberSoALeadingZeroIsLost() {
		// 0511 is read as 511, passNumForPassCode2, so it also opens the main screen.
		LockScreen("0511");
		Assert.Equal(GameController.LiveScreen.MAIN, GameController.me.liveScreen);
		// Building again resets scene, clock and PlayerPrefs, so the next code starts at the lock
		// screen.
		Program.Build();
		LockScreen("4989");
		Assert.Equal(GameController.LiveScreen.PARTITION, GameController.me.liveScreen);
		Tap("SettingsControl AppStart", "KeyPadControl ShowPad");
		// The same rule at the keypad: 0175 is taken as one number and still shows the connected
		// panel.
		Pad("0175");
		Assert.Equal(1, SettingsControl.me.DeviceConnectedCV.alpha);
	}

	[Fact]
	public void FacebookHintShowsFromTheThirdCountedFailure() {
		Tap("FacebookAppControl AppStart");
		// Three tries with the right code but without EmailFound are refused: the dots are emptied
		// and no achievement is saved.
		for (int a = 0; a < 3; a ++) LogIn("Facebook", "1018");
		Assert.Equal("EmptyDot", KeyPadControl.me.FacebookCodeDots.FirstDot.sprite.name);
		Assert.Equal(0, Pref("Achievement23"));
		Tap("PlayerPrefs SetInt EmailFound 2");
		// Failures count only once EmailFound is 2: the hint stays hidden after two and shows on
		// the third.
		LogIn("Facebook", "1111");
		LogIn("Facebook", "1111");
		Assert.Equal(0, FacebookAppControl.me.HintCV.alpha);
		LogIn("Facebook", "1111");
		Assert.Equal(1, FacebookAppControl.me.HintCV.alpha);
	}

	[Fact]
	public void TwitterRefusesTheCodeUntilResetAndShowsHintThenReset() {
		Tap("TwitterAppControl AppStart");
		// Counting every log-in in this test, the hint first shows on the fourth and the reset
		// panel on the sixth.
		LogIn("Twitter", "1111");
		Tap("PlayerPrefs SetInt IDFound 2");
		// 2255 is refused here because TwitterReseted has not been saved.
		LogIn("Twitter", "2255");
		Assert.Equal(0, Pref("Achievement26"));
		LogIn("Twitter", "1111");
		Assert.Equal(0, TwitterAppControl.me.HintCV.alpha);
		LogIn("Twitter", "1111");
		Assert.Equal(1, TwitterAppControl.me.HintCV.alpha);
		LogIn("Twitter", "1111");
		Assert.Equal(0, TwitterAppControl.me.ResetCV.alpha);
		LogIn("Twitter", "1111");
		Assert.Equal(1, TwitterAppControl.me.ResetCV.alpha);
	}

	[Fact]
	public void KeypadServesTheLiveScreenAndItsPendingReplies() {
		// The typed digit lands only on the dots of the app that is live.
		Tap("FacebookAppControl AppStart", "KeyPadControl ShowPad", "KeyPadControl NumberButtonClicked 1");
		Assert.Equal("FullDot", KeyPadControl.me.FacebookCodeDots.FirstDot.sprite.name);
		Assert.Null(KeyPadControl.me.TwitterCodeDots.FirstDot.sprite);
		Program.Build();
		// With no pending reply, ShowPendingChoose leaves the pad hidden.
		Tap("KeyPadControl ShowPendingChoose 5550101");
		Assert.Equal(0, KeyPadControl.me.KeyPadCV.alpha);
		Tap("PlayerPrefs SetInt SMSfromTom2On 1", "MessageAppControl AppStart", "KeyPadControl UpdateChooseInfo Ann 5550102 Yes No");
		Tap("KeyPadControl UpdateChooseInfo Tom 5550101 Sure Later", "KeyPadControl UpdateChooseInfo Tom 5550101 Now Never");
		Tap("KeyPadControl TextButtonClicked 1");
		// Forced off, the send button stays off through the next text tap, which does not turn it
		// back on.
		KeyPadControl.me.MessageButton.interactable = false;
		Tap("KeyPadControl TextButtonClicked 1");
		Assert.False(KeyPadControl.me.MessageButton.interactable);
		Tap("KeyPadControl MessageButtonClicked");
		// After Tom's reply is sent only Ann's entry is left, though Tom's info was given twice.
		Assert.Equal("Ann", Assert.Single(KeyPadControl.me.PendingList).Name);
		// With SMSfromTom2On set, the answer is saved under ChosenTomAnswer2, as 1 for the first
		// text.
		Assert.Equal(1, Pref("ChosenTomAnswer2"));
	}

	[Fact]
	public void GoogleTakesTheThirdEntryForAnyOtherNumberAndNeedsEvidence() {
		// History entry 1 without TerrorEvidence earns nothing.
		Tap("GoogleAppControl AppStart", "GoogleAppControl ShowHistory", "GoogleAppControl ChangeSearchText 1");
		Assert.Equal(0, Pref("Achievement0"));
		// 7 is not a listed entry, so the third is used: its text shows and Achievement9, not
		// Achievement0, is saved.
		Tap("PlayerPrefs SetInt TerrorEvidence 1", "GoogleAppControl ChangeSearchText 7");
		Assert.Equal("city news today", GoogleAppControl.me.SearchText.text);
		Assert.Equal(1, Pref("Achievement9"));
		Assert.Equal(0, Pref("Achievement0"));
	}

	[Fact]
	public void ClickingASecondLawRestoresTheFirst() {
		LawListButton first = Program.Find("LawButton1").GetComponent<LawListButton>();
		// Clicking the third law undims the first button's number text and image and dims the
		// third's instead.
		Tap("LawButton1 LawNumClicked", "LawButton3 LawNumClicked");
		Assert.Equal(1, first.LawNumberText.alpha);
		Assert.Equal(1, first.ThisButton.image.alpha);
		Assert.Equal(0.5f, Program.Find("LawButton3").GetComponent<LawListButton>().LawNumberText.alpha);
	}

}

/*
 * Drives whole user jobs through the host: each test taps objects by name with Program.Tap, which
 * runs 2 simulated seconds after every line, then asserts on public fields and saved vars. Digits
 * go in one tap each, through the keypad or the lock screen's dots. Saved vars are set with
 * PlayerPrefs lines first where a job needs earlier progress.
 */
using UnityEngine;
using Xunit;

// The scene and the engine's clock are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// One test a job, each tapping the scene the host builds as a user would.
public class JobTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so each starts from a freshly built scene, clock
	/// and PlayerPrefs.
	/// </summary>
	public JobTests() { Program.Build(); }

	/// <summary>
	/// The 2 s after each line is long enough for the 0.3 s fades and their waits to end before the
	/// next line.
	/// </summary>
	internal static void Tap(params string[] lines) {
		foreach (string line in lines) Program.Tap(line);
	}

	/// The four digits of a code on the keypad.
	internal static void Pad(string code) {
		foreach (char digit in code) Program.Tap("KeyPadControl NumberButtonClicked " + digit);
	}

	/// <summary>
	/// Each digit is one tap on the lock screen's CodeDots, the object Build adds as PassCodeDots.
	/// </summary>
	internal static void LockScreen(string code) {
		foreach (char digit in code) Program.Tap("PassCodeDots IncreaseDotNum " + digit);
	}

	/// <summary>
	/// Reads the in-memory PlayerPrefs directly, 0 for a key never set.
	/// </summary>
	internal static int Pref(string key) { return PlayerPrefs.GetInt(key, 0); }

	[Fact]
	public void LockScreenShakesOnAWrongCodeThenOpensMain() {
		CodeDots dots = Program.Find("PassCodeDots").GetComponent<CodeDots>();
		LockScreen("1234");
		Assert.True(CameraController.me.shake < 0); // set, then counted down
		// An empty fourth dot shows that the wrong code cleared the row instead of leaving it
		// full.
		Assert.Equal("EmptyDot", dots.FourthDot.sprite.name);
		Assert.Equal(GameController.LiveScreen.PASSCODE, GameController.me.liveScreen);
		// 1105 matches AchievementControl.passNumForPassCode, and the test expects the main screen
		// after it.
		LockScreen("1105");
		Assert.Equal(GameController.LiveScreen.MAIN, GameController.me.liveScreen);
		Assert.Equal(0, GraphicController.me.PassCodeCV.alpha);
		Assert.Equal(1, GraphicController.me.MainCV.alpha);
	}

	[Fact]
	public void FacebookLogInWithTheCodeDismissesThePassCode() {
		// EmailFound is saved as 2 first; without it a correct code is refused.
		Tap("PlayerPrefs SetInt EmailFound 2", "FacebookAppControl AppStart", "KeyPadControl ShowPad");
		Pad("1018");
		// FacebookCodeDots is the child Build made for KeyPadControl's field of that name, found
		// by its name.
		Tap("FacebookCodeDots FacebookLogIn");
		Assert.Equal(1, Pref("Achievement23"));
		// Asserting after the tap's 2 s means the 0.3 s fade and the wait before input is cut have
		// both run.
		Assert.Equal(0, FacebookAppControl.me.PassCodeCV.alpha);
		Assert.False(FacebookAppControl.me.PassCodeCV.interactable);
	}

	[Fact]
	public void TwitterResetLogInWithTheCodeDismissesThePassCode() {
		// Both saved vars are needed; with IDFound alone 2255 is refused.
		Tap("PlayerPrefs SetInt TwitterReseted 2", "PlayerPrefs SetInt IDFound 2", "TwitterAppControl AppStart", "KeyPadControl ShowPad");
		Pad("2255");
		Tap("TwitterCodeDots TwitterLogIn");
		Assert.Equal(1, Pref("Achievement26"));
		Assert.Equal(0, TwitterAppControl.me.PassCodeCV.alpha);
	}

	[Fact]
	public void LockedAlbumOpensWithItsCode() {
		Tap("PictureAppControl AppStart", "KeyPadControl ShowPad");
		// While the picture app is live the pad's code goes to the albums: 1026 opens album 2.
		Pad("1026");
		Assert.Equal(0, KeyPadControl.me.KeyPadCV.alpha);
		Assert.Equal(1, Pref("Achievement16"));
		Assert.Equal(2, PictureAppControl.me.OpenedAlbum);
		Assert.Equal(1, PictureAppControl.me.AlbumCV.alpha);
	}

	[Fact]
	public void BluetoothConnectsWithItsCode() {
		Tap("SettingsControl AppStart", "KeyPadControl ShowPad");
		Pad("1015");
		Assert.Equal(0, KeyPadControl.me.KeyPadCV.alpha);
		Assert.Equal(1, SettingsControl.me.DeviceConnectedCV.alpha);
	}

	[Fact]
	public void GoogleSearchesAHistoryEntry() {
		// TerrorEvidence must be saved before a history search earns its achievement.
		Tap("PlayerPrefs SetInt TerrorEvidence 1", "GoogleAppControl AppStart");
		Assert.Equal(GameController.LiveScreen.GOOGLE, GameController.me.liveScreen);
		Assert.True(GameController.me.IsTouchAvailable);
		Assert.Equal(1, UnderBarControl.me.BarCV.alpha);
		Tap("GoogleAppControl SearchButtonClicked");
		// A search before a history entry is chosen shows no pop-up.
		Assert.Equal(0, AlarmControl.me.PopUpCV.alpha);
		Tap("GoogleAppControl ShowHistory", "GoogleAppControl ChangeSearchText 1", "GoogleAppControl SearchButtonClicked");
		Assert.Equal("weather this weekend", GoogleAppControl.me.SearchText.text);
		Assert.Equal(1, Pref("Achievement0"));
		Assert.Equal(1, AlarmControl.me.PopUpCV.alpha);
		Assert.Equal("No results found for your search.", AlarmControl.me.PopUpText.text);
		Tap("GoogleAppControl AppStop");
		Assert.Equal(0, GoogleAppControl.me.AppCV.alpha);
		// AppStop leaves touch off, where AppStart turned it on.
		Assert.False(GameController.me.IsTouchAvailable);
	}

	[Fact]
	public void MessageReplyIsSentFromAPendingChoice() {
		// UpdateChooseInfo takes a name, a number and two reply texts; the message area, 241 high
		// from Build, is 138 after it.
		Tap("PlayerPrefs SetInt SMSfromTom1On 1", "MessageAppControl AppStart", "KeyPadControl UpdateChooseInfo Tom 5550101 Sure Later");
		Assert.Equal(138, KeyPadControl.me.MessageDetailRect.sizeDelta.y);
		// Hiding the pad, then asking for the pending choice of the same number, brings that
		// choice back.
		Tap("KeyPadControl HidePad", "KeyPadControl ShowPendingChoose 5550101");
		Assert.Equal(1, KeyPadControl.me.MessageChooseCV.alpha);
		Assert.Equal("Later", KeyPadControl.me.Text2.text);
		// Sending the second text saves 2 as Tom's answer, marks the SMS over, empties the pending
		// list and gives the message area back its 241.
		Tap("KeyPadControl TextButtonClicked 2", "KeyPadControl MessageButtonClicked");
		Assert.Equal(1, Pref("SMSfromTom1Over"));
		Assert.Equal(2, Pref("ChosenTomAnswer"));
		Assert.Empty(KeyPadControl.me.PendingList);
		Assert.Equal(0, KeyPadControl.me.KeyPadCV.alpha);
		Assert.Equal(241, KeyPadControl.me.MessageDetailRect.sizeDelta.y);
	}

	[Fact]
	public void LawButtonShowsItsLawAndDimsUntilReset() {
		// LawButton2 is one of the three LawListButton objects Build creates under LawPadControl.
		LawListButton button = Program.Find("LawButton2").GetComponent<LawListButton>();
		Tap("LawButton2 LawNumClicked");
		Assert.Equal("No one may be held without a fair hearing.", LawPadControl.me.LawText.text);
		// The chosen button's number text stays dimmed to half alpha until ResetList.
		Assert.Equal(0.5f, button.LawNumberText.alpha);
		Tap("LawButton2 ResetList");
		Assert.Equal(1, button.LawNumberText.alpha);
		Assert.Equal(1, button.ThisButton.image.alpha);
	}

}

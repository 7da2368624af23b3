/// <summary>
/// Checks the start menu through the host's printed scene dumps: sound and its saved preference,
/// the exit dialog, quitting, the store link, the start button, the menu character, the viewport
/// camera, and music and banner made only once.
/// </summary>
public class MenuTests : Play {
	[Fact]
	public void SoundStartsOffTogglesAndIsRestoredAfterARestart() {
		string[] shows = Run("show; tap Btn_SOUND; show");
		Assert.Contains("volume 0", shows[1]);
		Assert.Contains("    OFF", shows[1]);
		Assert.Contains("volume 1", shows[2]);
		Assert.Contains("    ON", shows[2]);
		// Both runs share this test's folder, so the second starts from the PlayerPrefs.txt the
		// first wrote: sound comes back ON and the tap turns it off and saves 0.
		shows = Run("show; tap Btn_SOUND; show");
		Assert.Contains("prefs sound=1", shows[1]);
		Assert.Contains("    ON", shows[1]);
		Assert.Contains("volume 0", shows[2]);
		Assert.Contains("prefs sound=0", shows[2]);
	}

	[Fact]
	public void EscapeShowsAndHidesTheExitDialog() {
		string[] shows = Run("show; key escape; show; key escape; show");
		Assert.DoesNotContain("UI_Exit", shows[1]);
		Assert.Contains("UI_Exit", shows[2]);
		Assert.DoesNotContain("UI_Exit", shows[3]);
	}

	[Fact]
	public void QuitEndsTheProgram() {
		string[] shows = Run("key escape; tap Btn_QUIT; show");
		// Quitting ends the host before the show, so nothing follows the output printed at
		// start-up.
		Assert.Single(shows);
	}

	[Fact]
	public void DownloadOpensTheStoreAddress() {
		// Index 0 is what the host prints before any show.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Run("tap Btn_DOWNLOAD")[0]);
	}

	[Fact]
	public void StartOpensTheStageSelect() {
		Assert.StartsWith("sc01_select_stage", Run("tap Btn_GO; show")[1]);
	}

	[Fact]
	public void TheMenuCharacterKeepsRunning() {
		Assert.Contains("Menu_PC playing run", Run("wait 3; show")[1]);
	}

	[Fact]
	public void TheViewportCameraFramesTheCornersRect() {
		Assert.Contains("Viewport Camera at (0, 1, -10) rect (0.25, 0.3125, 0.5, 0.625) size 0.625", Run("show")[1]);
	}

	[Fact]
	public void MusicAndBannerAreMadeOnceAndTheBannerShowsInTheMenus() {
		string[] shows = Run("tap Btn_GO; show; key escape; wait 0.1; show; tap Btn_GO; key escape; show");
		// Splitting on the marker gives one more part than it has occurrences, so exactly one
		// banner is made across all three scene changes.
		Assert.Single(string.Concat(shows).Split("ads: banner made")[1..]);
		foreach (string show in shows[1..]) {
			Assert.Contains("banner shown", show);
			// Each scene holds exactly one Music object, however many times the menus are loaded.
			Assert.Single(show.Split("\nMusic\n")[1..]);
		}
	}
}

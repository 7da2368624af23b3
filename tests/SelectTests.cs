/*
 * Checks the stage select: which of the 50 buttons are locked for a saved clear_stage, what
 * tapping an open or a locked one does, reset, and Escape.
 */
using System.Text.RegularExpressions;

public class SelectTests : Play {
	[Fact]
	public void StagesUpToTheClearedOnePlusOneAreOpen() {
		string[] shows = Run("tap Btn_GO; show; tap 7; show; tap 4; show", "clear_stage=3");
		// Each match is one button: its number line, a Label with the same number (\1) and an
		// optional Lock line.
		string[] buttons = Regex.Matches(shows[1], @"\n    (\d+)\n      Label ""\1""(\n      Lock)?").Select(m => m.Value).ToArray();
		Assert.Equal(50, buttons.Length);
		for (int n = 1; n <= 50; n++) Assert.Equal(n > 4, buttons[n - 1].EndsWith("Lock"));
		Assert.StartsWith("sc01_select_stage", shows[2]);
		Assert.StartsWith("scene_1_4", shows[3]);
	}

	[Fact]
	public void ResetLocksAllButTheFirstStage() {
		// After reset only stage 1 is open, so tapping 2 leaves the select scene showing.
		string[] shows = Run("tap Btn_GO; tap Btn_Reset; show; tap Btn_Back; tap Btn_GO; tap 2; show", "clear_stage=3");
		Assert.Contains("prefs clear_stage=0", shows[1]);
		Assert.StartsWith("sc01_select_stage", shows[2]);
	}

	[Fact]
	public void EscapeGoesBackToTheMenu() {
		Assert.StartsWith("sc01_menu", Run("tap Btn_GO; key escape; show")[1]);
	}
}

/// <summary>
/// Drives stage 2 through the host's --ongui output, where the HUD is printed as texture, button
/// and label lines with screen rectangles. Clicks are aimed inside those rectangles, so moving a
/// button means changing both its rectangle and the click coordinates here.
/// </summary>
public class HudTests : Play {
	[Fact]
	public void CountdownPauseResumeDeathRetryAndExit() {
		// Six shows 0.05 s apart, from 1.8 s to 2.05 s into the stage, which together must hold
		// all three Fx_Speed frames.
		string speed = string.Concat(Enumerable.Repeat("wait 0.05; show; ", 6));
		// (460, 20) lies inside the pause button at (440, 0, 40, 40), and (240, 150) inside RESUME
		// at (140, 130, 200, 40).
		string[] shows = Run(Stage2 + "wait 0.25; show; wait 1.5; show; " + speed + "click 460 20; wait 0.1; show; click 240 150; wait 0.1; show; "
			+ "wait 5; show; click 240 250; wait 0.1; show; wait 7; click 240 200; show", "clear_stage=1", "--ongui");
		Assert.Contains("texture (0, 0, 480, 320) gray_BG\n  button (190, 110, 100, 100) \"3\" Btn_Style_Count\n  label (40, 20, 400, 100) \"S T A G E  2\"", shows[1]);
		Assert.Contains("Btn_Style_GO", shows[2]);
		for (int i = 1; i <= 3; i++) Assert.Contains(shows[3..9], s => s.Contains("Fx_Speed_" + i));
		Assert.All(shows[3..9], s => Assert.Contains("button (440, 0, 40, 40) Btn_Style_Pause", s));
		Assert.Contains("timeScale 0", shows[9]);
		Assert.Contains("gray_BG", shows[9]);
		Assert.Contains("button (140, 130, 200, 40) Btn_Style_RESUME", shows[9]);
		Assert.Contains("timeScale 1", shows[10]);
		Assert.Contains("Btn_Style_RETRY", shows[11]);
		Assert.DoesNotContain("Btn_Style_RESUME", shows[11]);
		Assert.Contains("\"3\" Btn_Style_Count", shows[12]);
		Assert.StartsWith("sc01_select_stage", shows[13]);
	}

	[Fact]
	public void ClearSavesAndTheNextButtonLoadsTheNextStage() {
		// The click at (240, 150) falls inside the NEXTSTAGE rectangle at (140, 130, 200, 40).
		string[] shows = Run(Stage2 + Jump + Slide + Dash + "wait 18; show; click 240 150; show", "clear_stage=1", "--ongui");
		Assert.Contains("prefs clear_stage=2", shows[1]);
		Assert.Contains("button (140, 130, 200, 40) Btn_Style_NEXTSTAGE", shows[1]);
		Assert.StartsWith("scene_1_3", shows[2]);
	}
}

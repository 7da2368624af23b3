/// <summary>
/// Plays stages from the select screen with clear_stage preset and finds the runner in each dump
/// with Runner. Each obstacle test pairs a run that uses the right move at the Play timings with
/// one that leaves it out and expects the runner gone.
/// </summary>
public class StageTests : Play {
	const string Cleared = "clear_stage=1";

	[Fact]
	public void CountdownThenTheRunnerAndTheControls() {
		// Shows at 0.25, 0.75, 1.25, 1.75 and 2.25 s: labels 3, 2, 1, then GO, then none; the
		// runner waits at z 2 until GO.
		string[] shows = Run(Stage2 + "wait 0.25; show; wait 0.5; show; wait 0.5; show; wait 0.5; show; wait 0.5; show", Cleared);
		Assert.Contains("banner hidden", shows[1]);
		Assert.Contains("Stage_Label \"STAGE 2\"", shows[1]);
		for (int i = 1; i <= 3; i++) {
			Assert.Contains("    Label \"" + (4 - i) + "\"", shows[i]);
			Assert.Contains("BG_Gray", shows[i]);
			Assert.DoesNotContain("Btn_Jump", shows[i]);
			Assert.Equal(2, Runner(shows[i])[2]);
		}
		Assert.Contains("    Label \"GO\"", shows[4]);
		foreach (string shown in new[] { "Btn_Jump", "Btn_Slide", "Btn_Dash", "Btn_Pause", "FX_Speed" }) Assert.Contains(shown, shows[4]);
		Assert.DoesNotContain("BG_Gray", shows[4]);
		Assert.DoesNotContain("UI_Count", shows[5]);
		Assert.True(Runner(shows[5])[2] > 5);
	}

	[Fact]
	public void StageOneShowsThreeTutorialPagesFirst() {
		// Each click at (9, 9) turns a tutorial page; after the second the runner is still absent,
		// and the third starts the usual countdown.
		string[] shows = Run("tap Btn_GO; tap 1; wait 0.1; show; click 9 9; click 9 9; show; click 9 9; wait 0.25; show");
		Assert.EndsWith("tuto_jump\n", shows[1]);
		Assert.EndsWith("tuto_dash\n", shows[2]);
		Assert.Null(Runner(shows[2]));
		Assert.Contains("    Label \"3\"", shows[3]);
		Assert.Contains("Stage_Label \"STAGE 1\"", shows[3]);
		Assert.NotNull(Runner(shows[3]));
	}

	[Fact]
	public void AJumpClearsTheLowBlockAndRunningIntoItKills() {
		// 0.7 s after the jump the runner is airborne; 1 s later it is past the block at z 40 and
		// grounded again.
		string[] shows = Run(Stage2 + Jump + "wait 0.7; show; wait 1; show", Cleared);
		Assert.True(Runner(shows[1])[1] > 1);
		Assert.True(Runner(shows[2])[2] > 41);
		Assert.Contains("grounded", shows[2]);
		// Without the jump, by 7 s the runner is destroyed and Retry is shown.
		shows = Run(Stage2 + "wait 7; show", Cleared);
		Assert.Null(Runner(shows[1]));
		Assert.Contains("Btn_Retry", shows[1]);
	}

	[Fact]
	public void ASlidePassesUnderTheBarAndStandingKills() {
		// The slide is printed 0.3 s in; 1.2 s later the runner is past the bar at z 80.
		string[] shows = Run(Stage2 + Jump + Slide + "wait 0.3; show; wait 1.2; show", Cleared);
		Assert.Contains("slide", shows[1]);
		Assert.True(Runner(shows[2])[2] > 81);
		shows = Run(Stage2 + Jump + "wait 6.5; show", Cleared);
		Assert.Null(Runner(shows[1]));
		Assert.Contains("Bar [dead]", shows[1]);
	}

	[Fact]
	public void ADashBreaksTheWallAndRunningIntoItKills() {
		string[] shows = Run(Stage2 + Jump + Slide + Dash + "wait 1; show", Cleared);
		Assert.True(Runner(shows[1])[2] > 121);
		Assert.DoesNotContain("Wall", shows[1]);
		// Without the dash the runner dies at the wall, which is left printed as Bricks
		// [broken_wall].
		shows = Run(Stage2 + Jump + Slide + "wait 6; show", Cleared);
		Assert.Null(Runner(shows[1]));
		Assert.Contains("Bricks [broken_wall]", shows[1]);
	}

	[Fact]
	public void OneAirDashPerJumpHoldsTheHeightAndTheFallClipFollowsFalltime() {
		// A jump at 2 s, then an air dash whose height stays fixed from 0.1 s to 0.4 s after it; a
		// second air dash in the same jump brings the fall clip and a changing height.
		string[] shows = Run(Stage2 + "wait 2; key space; wait 0.2; show; key left alt; wait 0.1; show; wait 0.3; show; wait 0.2; key left alt; wait 0.1; show"
			+ "; wait 1; tilt 0.5; wait 0.55; key left alt; wait 0.3; show", Cleared);
		Assert.DoesNotContain("fall", shows[1]);
		Assert.Equal(Runner(shows[2])[1], Runner(shows[3])[1]);
		Assert.Contains("fall", shows[4]);
		Assert.NotEqual(Runner(shows[3])[1], Runner(shows[4])[1]);
		// A dash on the ground that runs off its edge keeps the ground's height, not the air dash's.
		Assert.True(Runner(shows[5])[1] < 1);
	}

	[Fact]
	public void TiltSteersAndOffTheTrackTheRunnerFallsToDeath() {
		// A tilt of 0.2 moves the runner past x 3 within 0.5 s while still grounded; 1.2 s later
		// it has dropped below y -10.
		string[] shows = Run(Stage2 + "wait 2; tilt 0.2; wait 0.5; show; wait 1.2; show", Cleared);
		Assert.True(Runner(shows[1])[0] > 3);
		Assert.Contains("grounded", shows[1]);
		Assert.True(Runner(shows[2])[1] < -10);
		Assert.Matches(@"Shadow at \S+ \S+ \S+ hidden", shows[2]);
		Assert.Contains("timeScale 0", shows[2]);
		Assert.Contains("Btn_Retry", shows[2]);
		// Left is clamped as right is: the same strong tilt each way brings the runner back to the middle.
		shows = Run(Stage2 + "wait 2; tilt 0.5; wait 0.2; tilt -0.5; wait 0.2; show", Cleared);
		Assert.Equal(0, Runner(shows[1])[0], 2);
	}

	[Fact]
	public void SegmentsStreamShadowAndCameraFollowAndPropsPopIn() {
		// At 0.45 s the tree at z 10 has grown to 1.4 while the one at z 50 is still at scale 0,
		// and segments only reach Segment_2.
		string[] shows = Run(Stage2 + "wait 0.45; show; wait 3.55; show", Cleared);
		Assert.Contains("Tree at (-7, 1, 10) scale (1.4, 1.4, 1.4)", shows[1]);
		Assert.Contains("Tree at (-7, 1, 50) scale (0, 0, 0)", shows[1]);
		Assert.Contains("Segment_2", shows[1]);
		Assert.DoesNotContain("Segment_3", shows[1]);
		float[] runner = Runner(shows[2]);
		// By 4 s Segment_0 is removed and Segment_3 added; the tree at z 10 is printed without a
		// scale.
		Assert.DoesNotContain("Segment_0", shows[2]);
		Assert.Contains("Segment_3", shows[2]);
		Assert.Contains("Tree at (-7, 1, 10)\n", shows[2]);
		// Shadow and camera trail the runner's z by 0.3 and 6, at heights 0.1 and 3, formatted to
		// two decimals.
		Assert.Contains($"Shadow at (0, 0.1, {runner[2] - 0.3f:0.##})", shows[2]);
		Assert.Contains($"Camera [MainCamera] at (0, 3, {runner[2] - 6:0.##})", shows[2]);
	}

	[Fact]
	public void PauseResumeAndExit() {
		// Escape during the countdown leaves timeScale at 1; the one at 2 s pauses and shows the
		// banner; Exit from pause returns to the select with timeScale back to 1.
		string[] shows = Run(Stage2 + "key escape; show; wait 2; key escape; show; tap Btn_Resume; show; tap Btn_Pause; tap Btn_Exit; show", Cleared);
		Assert.Contains("timeScale 1", shows[1]);
		Assert.Contains("timeScale 0  volume 0  banner shown", shows[2]);
		Assert.Contains("Btn_Resume", shows[2]);
		Assert.Contains("timeScale 1  volume 0  banner hidden", shows[3]);
		Assert.DoesNotContain("Btn_Exit", shows[3]);
		Assert.StartsWith("sc01_select_stage  timeScale 1  volume 0  banner shown", shows[4]);
	}

	[Fact]
	public void DeathThenRetryReloadsTheStage() {
		// After Retry the stage reloads unpaused with the banner hidden and the runner back at z
		// 2.
		string[] shows = Run(Stage2 + "wait 7; show; tap Btn_Retry; wait 0.25; show", Cleared);
		Assert.Contains("banner shown", shows[1]);
		Assert.Contains("Btn_Exit", shows[1]);
		Assert.StartsWith("scene_1_2  timeScale 1  volume 0  banner hidden", shows[2]);
		Assert.Equal(2, Runner(shows[2])[2]);
	}

	[Fact]
	public void ClearSavesAndNextLoadsTheNextStageButNotPastTheLast() {
		const string run = Jump + Slide + Dash + "wait 18; ";
		// With 48 cleared, stage 49 is open; clearing it saves 49, Next opens 50, and after
		// clearing 50 and tapping Next the last show is still stage 50's paused clear screen.
		string[] shows = Run("tap Btn_GO; tap 49; " + run + "show; tap Btn_Next; show; " + run + "tap Btn_Next; show", "clear_stage=48");
		Assert.Contains("timeScale 0  volume 0  banner shown\nprefs clear_stage=49", shows[1]);
		Assert.Contains("Btn_Next", shows[1]);
		Assert.StartsWith("scene_1_50", shows[2]);
		Assert.StartsWith("scene_1_50  timeScale 0  volume 0  banner shown\nprefs clear_stage=50", shows[3]);
	}

	[Fact]
	public void ClearingALowerStageKeepsTheSavedStage() {
		string[] shows = Run(Stage2 + Jump + Slide + Dash + "wait 18; show", "clear_stage=10");
		Assert.Contains("Btn_Next", shows[1]);
		// The trailing newline makes this an exact match: clearing stage 2 leaves the saved 10
		// unchanged.
		Assert.Contains("prefs clear_stage=10\n", shows[1]);
	}
}

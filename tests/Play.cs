using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;

// Runs the host as a player would, in a folder of the test's own (where PlayerPrefs.txt lives),
// and hands back what it printed: the part before the first `show`, then one part a `show`.
public abstract class Play : IDisposable {
	readonly string folder = Directory.CreateTempSubdirectory("runner").FullName;

	public void Dispose() { Directory.Delete(folder, true); }

	protected string[] Run(string commands, string prefs = null, string args = "") {
		if (prefs != null) File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), prefs.Replace(' ', '\n'));
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll") + " " + args) {
			WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
		using Process host = Process.Start(start);
		host.BeginErrorReadLine();
		host.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
		host.StandardInput.Close();
		string output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		return output.Split("scene ");
	}

	// The runner's position in a `show`, or null when there is no runner.
	protected static float[] Runner(string show) {
		Match m = Regex.Match(show, @"Runner\(Clone\) \[Player\] at \(([^)]*)\)");
		return m.Success ? m.Groups[1].Value.Split(", ").Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray() : null;
	}

	// Stage 2 from the menu, and the moves that take the runner over the block at z 40, under the
	// bar at z 80 and through the wall at z 120.
	protected const string Stage2 = "tap Btn_GO; tap 2; ";
	protected const string Jump = "wait 5.5; key space; ", Slide = "wait 5.1; key left ctrl; ", Dash = "wait 5.3; key left alt; ";
}

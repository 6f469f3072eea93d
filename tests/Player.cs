using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

// Runs the game's player as a user does, with typed lines, and keeps its PlayerPrefs file apart.
class Player
{
	public string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

	public static Process Start(string program, string args, string proxy, string prefs)
	{
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, program) + " " + args) {
			RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		// Every request goes to this machine: the stand-in ad server, or a closed port.
		start.Environment["WWW_PROXY"] = proxy ?? "http://127.0.0.1:1";
		start.Environment["PLAYERPREFS_FILE"] = prefs;
		return Process.Start(start);
	}

	public string Play(string input, string proxy = null)
	{
		using (var p = Start("player.dll", "", proxy, prefs))
		{
			p.StandardInput.Write(input.Replace("; ", "\n") + "\n");
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}

	// What the last `look` printed.
	public static string LastLook(string output) { return output.Substring(output.LastIndexOf("cameras:")); }

	public static int Count(string text, string line) { return text.Split('\n').Count(l => l == line); }
}

using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// Each test runs the start program as its own process, since the scripts keep static state, and
// reads what it prints: the logged lines and the `show` screen.
public class GameTests {

	static string Play (params string[] commands) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll"));
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		using (Process game = Process.Start(start)) {
			game.StandardInput.Write(string.Join("\n", commands) + "\n");
			game.StandardInput.Close();
			string output = game.StandardOutput.ReadToEnd();
			game.WaitForExit();
			return output;
		}
	}

	// The letter on a square, such as "D9", of the last screen printed.
	static char At (string output, string square) {
		string[] lines = output.Split('\n');
		string row = lines.Last(l => l.StartsWith(square.Substring(1).PadLeft(2) + " "));
		return row[3 + "ABCDEFGHIJK".IndexOf(square[0])];
	}

	[Fact]
	public void StartingAGameSetsOutThePiecesAndGivesTheAttackersTheFirstMove () {
		string output = Play("show");
		Assert.Contains("Initialized", output);
		Assert.Contains("Defender F6", output);
		Assert.Equal(37, output.Split('\n').Count(l => l.StartsWith("Attacker ") || l.StartsWith("Defender ")));
		Assert.Equal('K', At(output, "F6"));
		Assert.Equal('A', At(output, "D11"));
		Assert.Equal('D', At(output, "F8"));
		Assert.Contains("AtTurn white, DefTurn gray", output);
	}
}

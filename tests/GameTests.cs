/*
 * Runs the built start program in its own dotnet process per test, feeds it a script of commands
 * and checks what it prints. Play sends every command at once and returns the whole output. Clicks
 * turns a list of squares into click commands, Screens cuts the output into the boards printed by
 * show, and At reads one square's letter from such a board. The facts then assert on logged lines,
 * on letters (upper case for plain pieces, lower case for tinted ones), on turn colours and on the
 * marker lines.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// Each test runs the start program as its own process, since the scripts keep static state, and
// reads what it prints: the logged lines and the `show` screens.
public class GameTests {

	// The attackers shuffle J6 and J10 while the defenders clear D6 and E6 and the king goes to D6.
	const string KingOffTheThrone = "J6 J10 D6 D2 J10 J6 E6 C6 J6 J10 F6 D6";

	static string Play (params string[] commands) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll"));
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		using (Process game = Process.Start(start)) {
			game.StandardInput.Write(string.Join("\n", commands) + "\n");
			// Closing input makes ReadLine return null, so the program's loop ends even when the
			// game does not quit.
			game.StandardInput.Close();
			// Reading all output before waiting keeps the child from blocking on a full output
			// pipe.
			string output = game.StandardOutput.ReadToEnd();
			game.WaitForExit();
			return output;
		}
	}

	static string Clicks (string squares) {
		return string.Join("\n", squares.Split(' ').Select(s => "click " + s));
	}

	static string[] Screens (string output) {
		// Each screen starts with the row label "11 " and ends with the line holding
		// "Defenderkilling", the last line that Show prints; the text before the first screen is
		// dropped.
		return output.Split("\n11 ").Skip(1).Select(s => "11 " + s.Substring(0, s.IndexOf('\n', s.IndexOf("Defenderkilling")))).ToArray();
	}

	// The letter on a square, such as "D9", of a screen.
	static char At (string screen, string square) {
		string row = screen.Split('\n').First(l => l.StartsWith(square.Substring(1).PadLeft(2) + " "));
		// Worked case: for "D9" the row label is " 9 ", and D is index 3, so the letter is at
		// index 6.
		return row[3 + "ABCDEFGHIJK".IndexOf(square[0])];
	}

	[Fact]
	public void StartingAGameSetsOutThePiecesAndGivesTheAttackersTheFirstMove () {
		string output = Play("show");
		string screen = Screens(output)[0];
		Assert.Contains("Initialized", output);
		Assert.Contains("Defender F6", output);
		Assert.Equal(37, output.Split('\n').Count(l => l.StartsWith("Attacker ") || l.StartsWith("Defender ")));
		// Taking 11 lines leaves out the column letters, and the row labels hold only digits, so
		// every A or D counted is a piece.
		string board = string.Concat(screen.Split('\n').Take(11));
		Assert.Equal(24, board.Count(c => c == 'A'));
		Assert.Equal(12, board.Count(c => c == 'D'));
		Assert.Equal('K', At(screen, "F6"));
		Assert.Equal('A', At(screen, "D11"));
		Assert.Contains("AtTurn white, DefTurn gray", screen);
	}

	[Fact]
	public void OnlyTheSideToMoveSelectsAndTheRightButtonClearsTheChoice () {
		// "point 0 8" moves the pointer off D11 without a click, so the first screen shows it
		// still selected as "a".
		string output = Play("click F8", "click D11", "point 0 8", "show", "rclick", "show");
		string[] screens = Screens(output);
		Assert.DoesNotContain("Exception", output);
		Assert.Equal('D', At(screens[0], "F8"));
		Assert.Equal('a', At(screens[0], "D11"));
		Assert.Equal('A', At(screens[1], "D11"));
	}

	[Fact]
	public void PiecesMoveStraightOverEmptySquaresOnly () {
		string[] screens = Screens(Play(Clicks("D11 C10 A6 C6 D11 A11"), "show", Clicks("C11 D6 C6 D1 D11"), "show"));
		Assert.Equal("Aa.", "" + At(screens[0], "A6") + At(screens[0], "D11") + At(screens[0], "C10"));
		Assert.Equal("..", "" + At(screens[0], "C6") + At(screens[0], "A11"));
		Assert.Contains("AtTurn white, DefTurn gray", screens[0]);
		Assert.Equal("AAD..", "" + At(screens[1], "C11") + At(screens[1], "D11") + At(screens[1], "C6") + At(screens[1], "D6") + At(screens[1], "D1"));
		Assert.Contains("AtTurn gray, DefTurn white", screens[1]);
	}

	[Fact]
	public void OnlyTheKingMayStandOnTheThroneAndItsMarkerShowsWhileHeIsAway () {
		string[] screens = Screens(Play("show", Clicks(KingOffTheThrone), "show", Clicks("J10 J6 G6 F6 D6 F6"), "show"));
		Assert.Contains("Defenderkilling hidden", screens[0]);
		Assert.Contains("Defenderkilling shown", screens[1]);
		Assert.Equal('K', At(screens[1], "D6"));
		Assert.Contains("Defenderkilling hidden", screens[2]);
		Assert.Equal("KD", "" + At(screens[2], "F6") + At(screens[2], "G6"));
	}

	[Fact]
	public void TheKingOnACornerWinsForTheDefendersAndNothingMovesAfter () {
		string output = Play(Clicks(KingOffTheThrone + " J10 J6 D6 D9 J6 J10 D9 A9 J10 J6 A9 A11 F8 I8"), "show");
		string screen = Screens(output)[0];
		Assert.Contains("Defenders won!", output);
		Assert.Contains("DefVictory shown", screen);
		Assert.Equal("KD.", "" + At(screen, "A11") + At(screen, "F8") + At(screen, "I8"));
	}

	[Fact]
	public void APieceBetweenTwoEnemiesIsCaptured () {
		string screen = Screens(Play(Clicks("A8 E8 D6 D9 K8 G8 D9 E9"), "show"))[0];
		Assert.Equal("..DA", "" + At(screen, "F8") + At(screen, "E8") + At(screen, "E9") + At(screen, "G8"));
	}

	[Fact]
	public void NewGameSetsOutTheStartAgainAlsoAfterTheKingIsCapturedBetweenTwoAttackers () {
		string output = Play("show", "click NewGameB", "wait 1", "show", Clicks(KingOffTheThrone + " A7 D7 H6 H9 A5 D5"), "show", "click NewGameB", "wait 1", "show");
		string[] screens = Screens(output);
		Assert.Equal(screens[0], screens[1]);
		Assert.Contains("Attackers won!", output);
		Assert.Equal('.', At(screens[2], "D6"));
		Assert.Contains("AtVictory shown", screens[2]);
		Assert.Equal(screens[0], screens[3]);
	}

	[Fact]
	public void TheMenuMovesTheViewAndQuits () {
		string output = Play("click HowToB", "show", "click HowToBackB", "show", "click CreditsB", "show", "key Backspace", "show", "click QuitB", "show");
		// Backspace returns from the credits page as the back button does from the how-to page.
		Assert.Equal(new[] { "how-to", "board", "credits", "board" }, output.Split('\n').Where(l => l.StartsWith("page: ")).Select(l => l.Substring(6)));
		Assert.EndsWith("The game quit.\n", output);
	}

	[Fact]
	public void EscapeQuitsOnlyWithinASecondOfAMove () {
		string output = Play(Clicks("D11 D9"), "wait 1", "key Escape", Clicks("D6 D2"), "key Escape", "show");
		Assert.Contains("DefenderPrefab(Clone) chosen", output);
		Assert.EndsWith("The game quit.\n", output);
	}

	[Fact]
	public void ThePointerFromAPieceOntoTheRimTintsItAndLeavingOrEnteringTheRimThrowsNothing () {
		// y 6.3 lies between the outer squares' edge at 6.0 and the board's edge at 6.5, so the
		// pointer rests on the rim.
		string output = Play("point F7", "point 0 6.3", "show", "point E8", "point 0 8", "point 0 6.3");
		Assert.Equal('d', At(Screens(output)[0], "F7"));
		Assert.DoesNotContain("Exception", output);
	}
}

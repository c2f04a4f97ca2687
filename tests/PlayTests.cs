/*
 * Plays the map and its encounters by tapping and pressing buttons, with the program's random
 * source replaced by a Dice so that each roll is scripted. Each game starts with OnMap, which
 * installs the dice once the title is up and taps once to leave it. The player starts at (4, 14).
 * Taps right of, above or below the playfield's middle step east, north or south, while a tap to
 * the left or below the playfield moves nothing. Most tests then read the program's variables to
 * see whether the game went back to AwaitingInput, stayed in an encounter's state, or fell back to
 * Title.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NightmarePark.Tests
{
	// Taps on a 640 x 480 screen, where the playfield is 640 x 400.
	public class PlayTests
	{
		/// <summary>
		/// Tap positions near the left edge, at the centre and near the right edge of the 640 pixel
		/// width, then three heights within the 400 pixel playfield and one at 440 below it.
		/// </summary>
		private const int Left = 40, Centre = 320, Right = 600;
		private const int Top = 50, Middle = 200, Bottom = 350, BelowPlayfield = 440;

		private static Game OnMap(Dice dice)
		{
			Game game = new Game();
			// This is set after the constructor has reached the title, so only rolls made from the
			// first tap on follow the script.
			game.SetField("rnd", dice);
			game.Tap(Centre, Middle);
			return game;
		}

		// One step east from the start, where the dice call up encounter `kind` (moveguy's 1 .. 15).
		private static Game Meet(int kind, Dice dice)
		{
			// The first Next(1, 6) gives 5 and every later one gives 1, so the first step east
			// brings the encounter and the repeated 1 keeps later steps quiet.
			Game game = OnMap(dice.Set(1, 6, 5, 1).Set(1, 16, kind));
			game.Tap(Right, Middle);
			return game;
		}

		private static void Walk(Game game, int x, int y, int steps)
		{
			for (int step = 0; step < steps; step++)
			{
				game.Tap(x, y);
			}
		}

		[Fact]
		public void TapOnTheTitleDrawsTheMap()
		{
			using (Game game = OnMap(new Dice()))
			{
				Assert.Equal("AwaitingInput", game.Var("state"));
				Assert.Equal(new[] { "4", "14" }, new[] { game.Var("posx"), game.Var("posy") });
				Assert.Equal(1000, ((string[])game.Field("var__main_scrn")).Count(cell => cell != null));
				Assert.False(game.Control<Control>("butlang").Visible);
			}
		}

		[Fact]
		public void TapsMoveNorthSouthOrEastOnly()
		{
			using (Game game = OnMap(new Dice().Set(1, 6, 1)))
			{
				// Every 1..6 roll is 1, so seven steps east take x from 4 to 11 without an
				// encounter.
				Walk(game, Right, Middle, 7);
				Assert.Equal(new[] { "11", "14" }, new[] { game.Var("posx"), game.Var("posy") });
				game.Tap(Centre, Top);
				Assert.Equal(new[] { "11", "13" }, new[] { game.Var("posx"), game.Var("posy") });
				game.Tap(Centre, Bottom);
				// A tap to the left and one below the playfield move nothing, so after the step
				// back south the position stays (11, 14).
				game.Tap(Left, Middle);
				game.Tap(Centre, BelowPlayfield);
				Assert.Equal(new[] { "11", "14" }, new[] { game.Var("posx"), game.Var("posy") });
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void SteppingOntoASpaceFallsIntoTheAbyss()
		{
			using (Game game = OnMap(new Dice()))
			{
				game.Tap(Centre, Top);
				Assert.Equal("32", game.Var("underpos"));
				Assert.Equal("Title", game.Var("state"));
			}
		}

		[Fact]
		public void ReachingTheExitBeatsThePark()
		{
			using (Game game = OnMap(new Dice().Set(1, 6, 1)))
			{
				// Twenty-three steps east, one south and nine east take the player from (4, 14)
				// through (27, 14) and (27, 15) to (36, 15).
				Walk(game, Right, Middle, 23);
				game.Tap(Centre, Bottom);
				Walk(game, Right, Middle, 9);
				Assert.Equal("69", game.Var("underpos"));
				Assert.Equal("Title", game.Var("state"));
			}
		}

		[Fact]
		public void DeathRaysThatMissLeaveThePlayerOnTheMap()
		{
			using (Game game = Meet(1, new Dice().Set(5, 20, 5, 6, 7, 8, 10)))
			{
				// Index 0 of drz is skipped; the five scripted 5..20 rolls are expected in order
				// at indexes 1 to 5.
				Assert.Equal(new[] { "5", "6", "7", "8", "10" }, ((string[])game.Field("var__main_drz")).Skip(1));
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void TheRightLetterStopsTheCrusher()
		{
			using (Game game = Meet(2, new Dice().Set(1, 27, 3)))
			{
				Assert.Equal("Crusher", game.Var("state"));
				// The scripted letter 3 is C, which Press sends as button b03.
				game.Press("C");
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void ReachingTheEscapeAheadOfTheLurgiWins()
		{
			using (Game game = Meet(3, new Dice().Set(1, 41, 40).Set(1, 26, 25)))
			{
				Assert.Equal("MULTIPLYING LURGI", game.Var("state"));
				// Twenty-five steps west and twenty north are expected to leave multix and multiy
				// at 1 and 1 with the game going on.
				Walk(game, Left, Middle, 25);
				Walk(game, Centre, Top, 20);
				Assert.Equal(new[] { "1", "1" }, new[] { game.Var("multix"), game.Var("multiy") });
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void TouchingAZigzaggerLoses()
		{
			using (Game game = Meet(13, new Dice().Set(1, 41, 25).Set(1, 26, 21)))
			{
				Assert.Equal("MULTIPLYING ZIGZAGGERS", game.Var("state"));
				game.Tap(Left, Middle);
				Assert.Equal("Title", game.Var("state"));
			}
		}

		[Fact]
		public void ADoorWithoutTheLionLetsThePlayerOn()
		{
			using (Game game = Meet(4, new Dice().Set(1, 4, 3)))
			{
				Assert.Equal("Doors", game.Var("state"));
				game.Tap(130, 190);
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void BarbsThatMissLeaveThePlayerOnTheMap()
		{
			using (Game game = Meet(5, new Dice().Set(3, 6, 3)))
			{
				string[] cells = (string[])game.Field("var__main_tmpscreen");
				Assert.Equal(new[] { "86", "141" }, new[] { cells[739], cells[740] });
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void FindingTheBlabbersNumbersVanquishesThem()
		{
			using (Game game = Meet(6, new Dice().Set(0, 9, 1, 2, 3)))
			{
				Assert.Equal("BLABBERS", game.Var("state"));
				// Digit buttons start at b01 for 0, so "123" presses b02, b03 and b04, matching
				// the three scripted 0..9 rolls.
				game.Press("123");
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void EightWrongNumbersLetTheNajjersScromp()
		{
			using (Game game = Meet(15, new Dice().Set(0, 9, 0)))
			{
				// Every 0..9 roll is 0, so each pressed digit is wrong: seven wrong digits leave
				// the najjers waiting and the eighth ends the game.
				game.Press("1234567");
				Assert.Equal("NAJJERS", game.Var("state"));
				game.Press("8");
				Assert.Equal("Title", game.Var("state"));
			}
		}

		[Fact]
		public void ATapToTheLeftMovesTheMarkerIntoTheStingers()
		{
			using (Game game = OnMap(new Dice().Set(1, 6, 5, 1).Set(1, 16, 7).Set(7, 21, 18).Set(21, 34, 33)))
			{
				// Begun and not finished: the stampede's sub keeps running while the player
				// answers, so the test waits for its state, taps left while it runs, and only then
				// waits for the first tap's sub to return.
				var stampede = game.BeginTap(Right, Middle);
				Game.WaitFor(() => game.Var("state") == "STINGERS", "the stampede");
				game.Tap(Left, Middle);
				game.Finish(stampede);
				Assert.Equal("18", game.Var("stampx"));
				Assert.Equal("Title", game.Var("state"));
			}
		}

		[Fact]
		public void ATapToTheRightDodgesTheUnicorns()
		{
			using (Game game = OnMap(new Dice().Set(1, 6, 5, 1).Set(1, 16, 14).Set(7, 21, 7).Set(21, 34, 33)))
			{
				var stampede = game.BeginTap(Right, Middle);
				Game.WaitFor(() => game.Var("state") == "STAMPEDING UNICORNS", "the stampede");
				// Here the dodging tap goes right, and stampx is expected at 20 instead of 18 with
				// the game going on.
				game.Tap(Right, Middle);
				game.Finish(stampede);
				Assert.Equal("20", game.Var("stampx"));
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void TheGorillasNameCalmsHim()
		{
			using (Game game = Meet(8, new Dice()))
			{
				Assert.Equal("CLARENCE", game.Var("gname"));
				// The last letter typed is wrong; butdel removes it and E completes CLARENCE
				// before butenter.
				game.Press("CLARENCX");
				game.Click("butdel");
				game.Press("E");
				game.Click("butenter");
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void RememberingTheFiveLettersPacifiesTheTester()
		{
			using (Game game = Meet(9, new Dice().Set(1, 27, 1, 2, 3, 4, 5)))
			{
				Assert.Equal("Memory", game.Var("state"));
				game.Press("ABCDE");
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void TheVortexTakesThePlayerBackToTheStart()
		{
			using (Game game = Meet(10, new Dice()))
			{
				Assert.Equal(new[] { "4", "14", "0" }, new[] { game.Var("posx"), game.Var("posy"), game.Var("y1") });
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void TheMadMathematiciansSumAnsweredInTimeCheatsDeath()
		{
			using (Game game = Meet(11, new Dice().Set(1, 10, 1, 2, 3, 4, 5)))
			{
				// The five scripted 1..10 rolls, 1 + 2 + 3 + 4 + 5, give the expected 15.
				Assert.Equal("15", game.Var("matht"));
				// Typing 19, deleting the 9 and typing 5 enters 15 before the time runs out.
				game.Press("19");
				game.Click("butdel");
				game.Press("5");
				game.Click("butenter");
				Assert.Equal("false", game.Var("mathtimeout"));
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void BeatingTheGamblersThrowWins()
		{
			using (Game game = Meet(12, new Dice().Set(1, 7, 1, 1, 6).Set(1, 3, 1)))
			{
				Assert.Equal("Gambler", game.Var("state"));
				game.Press("H");
				Assert.Equal("12", game.Var("gama"));
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void APressWhileNavigationIsLockedIsIgnored()
		{
			using (Game game = Meet(2, new Dice().Set(1, 27, 26)))
			{
				// With acceptnav forced to false, the press of A is ignored: crn stays 4 and b01
				// stays shown.
				game.SetField("var__main_acceptnav", "false");
				game.Press("A");
				Assert.Equal("4", game.Var("crn"));
				Assert.True(game.Control<Control>("b01").Visible);
			}
		}

		[Fact]
		public void DelOnAnEmptyAnswerLeavesItEmpty()
		{
			using (Game game = Meet(8, new Dice()))
			{
				game.Click("butdel");
				Assert.Equal(new[] { "", "Gorilla" }, new[] { game.Var("ginput"), game.Var("state") });
			}
			using (Game game = Meet(11, new Dice()))
			{
				game.Click("butdel");
				Assert.Equal(new[] { "", "MadMaths" }, new[] { game.Var("minput"), game.Var("state") });
			}
		}

		[Fact]
		public void TheNineteenthWrongLetterCrushes()
		{
			using (Game game = Meet(2, new Dice().Set(1, 27, 26)))
			{
				// The scripted letter 26 is Z, so A to R are eighteen wrong presses that leave the
				// crusher running, and S, the nineteenth, ends the game.
				game.Press("ABCDEFGHIJKLMNOPQR");
				Assert.Equal("Crusher", game.Var("state"));
				game.Press("S");
				Assert.Equal("Title", game.Var("state"));
			}
		}

		[Fact]
		public void ALateVortexIsRolledAgain()
		{
			// Ten 1s let ten steps pass quietly and the eleventh roll, 5, brings an encounter; its
			// first 1..16 roll, 10, is the vortex and is expected to be rolled again, giving 2,
			// the crusher.
			using (Game game = OnMap(new Dice().Set(1, 6, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 5, 1).Set(1, 16, 10, 2, 10)))
			{
				Walk(game, Right, Middle, 11);
				Assert.Equal("Crusher", game.Var("state"));
			}
		}

		[Fact]
		public void ALowerThrowStaysWithinTwoToSix()
		{
			// With the 1..4 roll scripted to 3, a call of L is expected to leave gama at 6, inside
			// the two to six the test checks for.
			using (Game game = Meet(12, new Dice().Set(1, 7, 1, 1, 6).Set(1, 4, 3).Set(1, 3, 1)))
			{
				game.Press("L");
				Assert.Equal("6", game.Var("gama"));
			}
		}
	}
}

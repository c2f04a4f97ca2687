/*
 * Drives the title screen's option buttons through Game and checks both the program's variables
 * and the options file, whose three lines are a header, the screen orientation and the language
 * number. Several tests delete the file first so the program starts from its defaults. A click
 * whose sub shows a message box is started with BeginClick, answered, then finished, because Click
 * would fail on the box.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NightmarePark.Tests
{
	public class OptionsTests
	{
		private const string Header = "Do not change anything in this file";

		private static string[] Options()
		{
			string[] lines = File.ReadAllLines(Game.OptionsFile);
			// Only the first three lines count; any lines after them must be blank, so trailing
			// empty lines still pass.
			Assert.True(lines.Skip(3).All(line => line.Trim() == ""));
			return lines.Take(3).ToArray();
		}

		private static int Orientation(Game game)
		{
			// Reads the orientation straight from the program's screen object: 1 is
			// Orientations.Landscape and 4 is LandscapeFlipped.
			return ((pachScreen.pachScreen)game.Field("__main_pachscr")).Orientation;
		}

		[Fact]
		public void TheLanguageButtonSwitchesLanguageAndSavesIt()
		{
			File.Delete(Game.OptionsFile);
			using (Game game = new Game())
			{
				game.Click("butlang");
				Assert.Equal("DER KUERZESTE WEG MAG NICHT DAS BESTE", ((string[])game.Field("var__main_v"))[4]);
				// Line two is the orientation, still 1, and line three is the language, now 2.
				Assert.Equal(new[] { Header, "1", "2" }, Options());
				game.Click("butlang");
				Assert.Equal("THE SHORTEST ROUTE MAY NOT BE THE BEST.", ((string[])game.Field("var__main_v"))[4]);
				Assert.Equal(new[] { Header, "1", "1" }, Options());
				Assert.Equal("Title", game.Var("state"));
				Assert.True(game.Control<Control>("butlang").Visible);
			}
		}

		[Fact]
		public void TheRotateButtonFlipsTheScreenAndSavesIt()
		{
			File.Delete(Game.OptionsFile);
			using (Game game = new Game())
			{
				game.Click("butrotate");
				Assert.Equal(4, Orientation(game));
				Assert.Equal(new[] { Header, "4", "1" }, Options());
				game.Click("butrotate");
				Assert.Equal(1, Orientation(game));
				Assert.Equal(new[] { Header, "1", "1" }, Options());
			}
		}

		[Fact]
		public void SavedOptionsComeBackAtTheNextStart()
		{
			File.Delete(Game.OptionsFile);
			using (Game game = new Game())
			{
				game.Click("butlang");
				game.Click("butrotate");
			}
			using (Game game = new Game())
			{
				Assert.Equal("2", game.Var("optlang"));
				Assert.Equal("NUR UMZIEHE NORD, SUED ODER OST.", ((string[])game.Field("var__main_v"))[6]);
				Assert.Equal(4, Orientation(game));
			}
		}

		[Fact]
		public void OptionsOutsideTheirValuesFallBack()
		{
			// Orientation 3 is neither 1 nor 4 and is expected to fall back to 1, while language 7
			// is kept as read and one press of butlang turns it to 1.
			File.WriteAllLines(Game.OptionsFile, new[] { Header, "3", "7" });
			using (Game game = new Game())
			{
				Assert.Equal("1", game.Var("optscrorient"));
				Assert.Equal(1, Orientation(game));
				Assert.Equal("7", game.Var("optlang"));
				game.Click("butlang");
				Assert.Equal("THE SHORTEST ROUTE MAY NOT BE THE BEST.", ((string[])game.Field("var__main_v"))[4]);
				Assert.Equal(new[] { Header, "1", "1" }, Options());
			}
		}

		[Fact]
		public void TheInfoButtonShowsAndHidesTheAboutPanel()
		{
			using (Game game = new Game())
			{
				Control about = game.Control<Control>("about");
				// The info sub waits on its message box, so the click is only begun here and
				// finished after the box is answered.
				IAsyncResult pressed = game.BeginClick("butinfo");
				Assert.StartsWith("v1.04", game.Answer(DialogResult.OK));
				game.Finish(pressed);
				Assert.True(about.Visible);
				Assert.Equal(game.Form.ClientSize.Width, about.Width);
				// While the about panel is up, a tap on the playfield leaves the title in place.
				game.Tap(320, 200);
				Assert.Equal("Title", game.Var("state"));
				game.Ui(() => Game.Raise("OnClick", about, EventArgs.Empty));
				Assert.False(about.Visible);

				pressed = game.BeginClick("butinfo");
				game.Answer(DialogResult.OK);
				game.Finish(pressed);
				// A second press while the panel is up shows no box and hides the panel, so the
				// next tap goes to the map.
				game.Click("butinfo");
				Assert.False(about.Visible);
				game.Tap(320, 200);
				Assert.Equal("AwaitingInput", game.Var("state"));
			}
		}

		[Fact]
		public void ExitAsksFirstThenRestoresTheOrientationAndEnds()
		{
			using (Game game = new Game())
			{
				game.Click("butrotate");
				IAsyncResult pressed = game.BeginClick("butexit");
				Assert.Equal("Are you sure you wish to exit?", game.Answer(DialogResult.No));
				game.Finish(pressed);
				Assert.False(game.Ended);
				Assert.Equal(4, Orientation(game));

				// Not finished: after Yes the program ends and its form is disposed, so only the
				// end is awaited.
				game.BeginClick("butexit");
				game.Answer(DialogResult.Yes);
				game.WaitForEnd();
				Assert.Equal(1, Orientation(game));
				Assert.Empty(game.Program.htControls);
				Assert.True(game.Form.IsDisposed);
			}
		}

		[Fact]
		public void AFailingSubAsksWhetherToGoOn()
		{
			File.Delete(Game.OptionsFile);
			// A directory at the options file's path makes saving fail; the finally block removes
			// it so later tests can write the file again.
			Directory.CreateDirectory(Game.OptionsFile);
			try
			{
				using (Game game = new Game())
				{
					IAsyncResult pressed = game.BeginClick("butlang");
					Assert.StartsWith("An error occurred on sub __main_saveoptionstofile.", game.Answer(DialogResult.Yes));
					game.Finish(pressed);
					game.Tap(320, 200);
					Assert.Equal("AwaitingInput", game.Var("state"));
				}
				using (Game game = new Game())
				{
					// Answering No to the same error ends the program.
					game.BeginClick("butlang");
					game.Answer(DialogResult.No);
					game.WaitForEnd();
				}
			}
			finally
			{
				Directory.Delete(Game.OptionsFile);
			}
		}
	}
}

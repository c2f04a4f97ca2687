/*
 * Starts the program with no options file and checks the full-screen title form, the default
 * language and the four option buttons, then that butrotate sets optscrorient to 4.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace NightmarePark.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartsAtTheTitleWithItsButtonsWired()
		{
			File.Delete(Game.OptionsFile);
			using (Game game = new Game())
			{
				Assert.Equal("Nightmare Park", game.Form.Text);
				Assert.Equal(FormBorderStyle.None, game.Form.FormBorderStyle);
				Assert.Equal(Screen.PrimaryScreen.Bounds, game.Form.Bounds);
				Assert.Equal("1", game.Var("optlang"));
				foreach (string button in new[] { "butinfo", "butexit", "butrotate", "butlang" })
				{
					Assert.True(game.Control<Control>(button).Visible, button);
				}

				game.Click("butrotate");
				Assert.Equal("4", game.Var("optscrorient"));
			}
		}
	}
}

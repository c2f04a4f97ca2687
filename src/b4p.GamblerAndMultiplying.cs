/*
 * Runs two mini-games and the text and button helpers they draw with, all sharing state through
 * the var__main_ string fields of the partial class. The gambler game is first called with type
 * "0", which rolls a reference total into var__main_gamd and offers two choices. It is then called
 * with type "1" and the player's choice, which rolls again and ends in a win (map redrawn) or a
 * loss (victim routine). The multiplying game is called once with state "0" to set up the board,
 * then with state "1" and a direction for each move, until the player reaches the exit, touches a
 * creature or runs out of time. Messages are drawn one character code at a time at the cursor held
 * in var__main_cursorx and var__main_cursory.
 */
using System;

namespace Dbasic
{
	public partial class b4p
	{
		/// <summary>
		/// Every path returns ""; results live in the shared fields, and any exception goes to
		/// ShowError instead of being thrown.
		/// </summary>
		private string __main_gambler(string var__main_gamtype, string var__main_gaminput)
		{
			string outcome = "";

			try
			{
				var__main_hideafterpress = "false";
				var__main_state = "Gambler";

				if (LCompareEqual(var__main_gamtype, "0")) // Invite.
				{
					__main_cls();

					__main_message(Phrase(64), "1", "2", "0");

					__main_delay("1");

					__main_message(Phrase(65), "1", "4", "0");

					__main_message(Phrase(66), "1", "5", "0");

					__main_message(Phrase(67), "1", "6", "0");

					__main_message(Phrase(68), "1", "7", "0");

					__main_message(Phrase(69), "1", "8", "0");

					__main_delay("4");

					__main_message(Phrase(70), "1", "10", "0");

					__main_delay("2");

					__main_cls();

					__main_message(Phrase(71), "1", "2", "0");

					// Random.Next excludes its upper bound, so each die is 1 to 6. The total kept
					// in var__main_gamd must survive until the type "1" call compares against it.
					var__main_gama = rnd.Next(1, 7).ToString(cul);
					var__main_gamb = rnd.Next(1, 7).ToString(cul);
					__main_message(var__main_gama + Phrase(72), "5", "4", "0");
					__main_delay("1");
					__main_message(var__main_gamb, "0", "0", "0");
					var__main_gamd = FormatNumber(ParseNumber(var__main_gama) + ParseNumber(var__main_gamb));
					__main_message("  =  " + var__main_gamd, "0", "0", "0");
					__main_delay("2");

					__main_message(Phrase(73), "1", "10", "1");
					__main_message(Phrase(74), "0", "0", "0");
					// The letter buttons are shown with neither Delete nor Enter, and the two
					// choice phrases go to __main_turnbackon.
					__main_alphaon("0", "0");
					__main_buttonsoff();
					__main_logo.Visible = false;
					__main_turnbackon(Phrase(85), Phrase(86));
					// Navigation input is accepted again only once the prompt is fully set up.
					var__main_acceptnav = "true";
					return "";
				}
				else if (LCompareEqual(var__main_gamtype, "1"))
				{
					// Any input other than an exact match with Phrase(85) takes the smaller range.
					if (CompareEqual(var__main_gaminput, Phrase(85)))
					{
						var__main_gama = "6";
						var__main_gamb = "6";
					}
					else
					{
						var__main_gama = "3";
						var__main_gamb = "3";
					}
					// The choice between phrases 85 and 86 bounds each die: 1 to 6 for higher, 1 to 3
					// for lower.
					var__main_gama = rnd.Next(1, (int)(ParseNumber(var__main_gama) + 1d)).ToString(cul);
					var__main_gamb = rnd.Next(1, (int)(ParseNumber(var__main_gamb) + 1d)).ToString(cul);
					__main_cls();
					__main_message(Phrase(75), "1", "2", "0");
					__main_message(var__main_gama + Phrase(72), "5", "4", "0");
					__main_delay("1");
					__main_message(var__main_gamb, "0", "0", "0");
					// The new total overwrites var__main_gama, which until now held the first die.
					var__main_gama = FormatNumber(ParseNumber(var__main_gama) + ParseNumber(var__main_gamb));
					__main_message("  =  " + var__main_gama, "0", "0", "0");
					__main_delay("2");
					__main_message(Phrase(76), "1", "8", "0");
					// Next(1, 3) yields 1 or 2, which picks which of the two comparisons below
					// decides the result.
					var__main_gamb = rnd.Next(1, 3).ToString(cul);
					if (LCompareEqual(var__main_gamb, "2"))
					{
						__main_message(Phrase(77), "0", "0", "0");
						__main_delay("4");
						// With "2", the player loses only if the new total exceeds the reference.
						// With gamd 7, a new total of 9 gives L, while 7 or 5 gives W.
						if (ParseNumber(var__main_gamd) < ParseNumber(var__main_gama))
						{
							outcome = "L";
						}
						else
						{
							outcome = "W";
						}
					}
					else
					{
						__main_message(Phrase(78), "0", "0", "0");
						__main_delay("4");
						// With "1" the rule flips. With gamd 7, a total of 5 gives L, while 7 or 9
						// gives W, so a tie always wins.
						if (ParseNumber(var__main_gamd) > ParseNumber(var__main_gama))
						{
							outcome = "L";
						}
						else
						{
							outcome = "W";
						}
					}
					if (LCompareEqual(outcome, "W"))
					{
						__main_message(Phrase(79), "1", "12", "0");
						__main_delay("2");
						__main_drawmap();
					}
					else
					{
						__main_message(Phrase(80), "1", "12", "0");
						__main_delay("2");
						__main_victim();
					}
				}
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_gambler");
			}

			return "";
		}

		private string __main_b12_click()
		{
			try
			{
				// Clicks are ignored while var__main_acceptnav is "false". The game code sets it
				// back to "true" once it is ready for input.
				if (LCompareEqual(var__main_acceptnav, "false")) return "";

				if (var__main_hideafterpress.ToLower(cul) == "true") __main_b12.Visible = false;
				// The caption passed on is the one __main_alphaon assigned, which is "L" for the
				// twelfth button.
				__main_keydown(__main_b12.Text);
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_b12_click");
			}

			return "";
		}

		/// <summary>
		/// Only "1" makes Delete or Enter visible. Any other value leaves their earlier visibility
		/// unchanged.
		/// </summary>
		private string __main_alphaon(string var__main_adelon, string var__main_aenteron)
		{
			try
			{
				__main_logo.Visible = false;

				Dbasic.EnhancedControls.CEnhancedButton[] letterButtons =
				{
					__main_b01, __main_b02, __main_b03, __main_b04, __main_b05, __main_b06, __main_b07,
					__main_b08, __main_b09, __main_b10, __main_b11, __main_b12, __main_b13,
					__main_b14, __main_b15, __main_b16, __main_b17, __main_b18, __main_b19, __main_b20,
					__main_b21, __main_b22, __main_b23, __main_b24, __main_b25, __main_b26
				};

				for (int i = 0; i < letterButtons.Length; i++)
				{
					// Array order maps b01 to 'A' through b26 to 'Z'.
					letterButtons[i].Text = ((char)('A' + i)).ToString();
				}

				// Delete and Enter sit at x 261, one 20-unit step past the last letter column at
				// 241.
				__main_butdel.Left = (int)(261d * ParseNumber(var__main_m));
				__main_butenter.Left = (int)(261d * ParseNumber(var__main_m));
				__main_butdel.Top = (int)(201d * ParseNumber(var__main_m));
				__main_butenter.Top = (int)(221d * ParseNumber(var__main_m));

				for (int i = 0; i < letterButtons.Length; i++)
				{
					// For example, i = 12 ('M') gives column 241 and row 201, while i = 13 ('N')
					// wraps to column 1 and row 221. With m = 2, 'M' lands at Left 482, Top 402.
					double column = 1d + 20d * (i % 13);
					double row = i < 13 ? 201d : 221d;
					letterButtons[i].Left = (int)(column * ParseNumber(var__main_m));
					letterButtons[i].Top = (int)(row * ParseNumber(var__main_m));
				}

				for (int i = 0; i < letterButtons.Length; i++)
				{
					letterButtons[i].Visible = true;
				}

				if (LCompareEqual(var__main_adelon, "1")) __main_butdel.Visible = true;
				if (LCompareEqual(var__main_aenteron, "1")) __main_butenter.Visible = true;
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_alphaon");
			}

			return "";
		}

		private string __main_message(string var__main_mymsg, string var__main_myx, string var__main_myy, string var__main_mycrlf)
		{
			try
			{
				// A position of 0 or less keeps the current cursor, so the text continues where
				// the previous call stopped.
				if (ParseNumber(var__main_myx) > 0) var__main_cursorx = var__main_myx;
				if (ParseNumber(var__main_myy) > 0) var__main_cursory = var__main_myy;
				// Each character is passed as its decimal code, so "A" becomes "65". The code goes
				// to __main_ascimgr when var__main_rvson is "true" and to __main_ascimg otherwise.
				if (var__main_rvson.ToLower(cul) == "true")
				{
					int index = 0;
					while (index <= var__main_mymsg.Length - 1)
					{
						__main_ascimgr(CharCode(this.Other.SubString(var__main_mymsg, index, 1)));
						index = index + 1;
					}
				}
				else
				{
					int index = 0;
					while (index <= var__main_mymsg.Length - 1)
					{
						__main_ascimg(CharCode(this.Other.SubString(var__main_mymsg, index, 1)));
						index = index + 1;
					}
				}
				if (LCompareEqual(var__main_mycrlf, "1"))
				{
					// The cursor moves to the start of the next row, and row 26 is pulled back to
					// 25 so the cursor stays on the last row.
					var__main_cursorx = "1";
					var__main_cursory = FormatNumber(ParseNumber(var__main_cursory) + 1);
					if (LCompareEqual(var__main_cursory, "26")) var__main_cursory = "25";
				}
				// DoEvents lets the form repaint between the drawing and the delays that follow.
				System.Windows.Forms.Application.DoEvents();
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_message");
			}

			return "";
		}

		private string __main_multiplying(string var__main_mstate, string var__main_bugtype, string var__main_mind)
		{
			try
			{
				// The first character is the symbol placed on the board; the rest is the name
				// shown in messages.
				string symbol = this.Other.SubString(var__main_bugtype, 0, 1);
				string creatureName = this.Other.SubString(var__main_bugtype, 1, var__main_bugtype.Length - 1);
				var__main_state = Phrase(12) + creatureName;
				if (LCompareEqual(var__main_mstate, "0"))
				{
					var__main_multispread = "0";
					int i = 1;
					// Indices 1 to 1000 are zeroed, which is 40 columns times 25 rows. Index 0 is
					// left untouched.
					while (i <= 1000)
					{
						((string[])var__main_tmpscreen)[i] = "0";
						i = i + 1;
					}
					__main_cls();
					__main_message(var__main_state.ToUpper(cul) + "!", "1", "2", "1");
					__main_message(Phrase(20), "1", "4", "1");
					__main_delay("1");
					var__main_multix = "26";
					var__main_multiy = "21";
					// The deadline is stored as a tick count and is checked only when a move
					// actually happens.
					var__main_dateplus60 = DateTime.Now.AddSeconds(60).Ticks.ToString(cul);
					__main_cls();
					// Code 69 at column 1, row 1 acts as the exit, because moving onto a cell
					// holding 69 wins below. The player starts at column 26, row 21.
					__main_setscreen("69", "1", "1");
					__main_setscreen(CharCode(var__main_playerchar), "26", "21");
				}
				if (LCompareEqual(var__main_mstate, "1"))
				{
					var__main_multixtmp = var__main_multix;
					var__main_multiytmp = var__main_multiy;
					if (LCompareEqual(var__main_mind, "0")) // up
					{
						if (ParseNumber(var__main_multiy) > 1) // top
						{
							var__main_multiy = FormatNumber(ParseNumber(var__main_multiy) - 1);
						}
					}
					if (LCompareEqual(var__main_mind, "3")) // down
					{
						if (ParseNumber(var__main_multiy) < 25) // bot
						{
							var__main_multiy = FormatNumber(ParseNumber(var__main_multiy) + 1);
						}
					}
					if (LCompareEqual(var__main_mind, "1")) // left
					{
						if (ParseNumber(var__main_multix) > 1) // left
						{
							var__main_multix = FormatNumber(ParseNumber(var__main_multix) - 1);
						}
					}
					if (LCompareEqual(var__main_mind, "2")) // right
					{
						if (ParseNumber(var__main_multix) < 40) // right
						{
							var__main_multix = FormatNumber(ParseNumber(var__main_multix) + 1);
						}
					}
					// A move blocked at the edge, or an unknown direction, redraws nothing and
					// does not advance the spread counter.
					if (CompareEqual(var__main_multix, var__main_multixtmp) && CompareEqual(var__main_multiy, var__main_multiytmp))
					{
						var__main_acceptnav = "true";
						return "";
					}
					string underPlayer = __main_getscreen(var__main_multix, var__main_multiy);
					// The player loses on stepping onto the creature symbol, or on any move made
					// after the 60-second deadline.
					if (underPlayer == CharCode(symbol) || DateTime.Now.Ticks > ParseNumber(var__main_dateplus60))
					{
						// Code 170 marks the fatal cell, and code 32 blanks the cell the player
						// left.
						__main_setscreen("170", var__main_multix, var__main_multiy);
						__main_setscreen("32", var__main_multixtmp, var__main_multiytmp);
						__main_delay("1");
						__main_cls();
						__main_message(Phrase(23) + creatureName.ToUpper(cul) + "!", "1", "2", "0");
						__main_delay("2");
						__main_victim();
						return "";
					}
					if (__main_getscreen(var__main_multix, var__main_multiy) == "69")
					{
						__main_setscreen(CharCode(var__main_playerchar), var__main_multix, var__main_multiy);
						__main_setscreen("32", var__main_multixtmp, var__main_multiytmp);

						__main_cls();
						__main_message(Phrase(24), "1", "2", "0");
						__main_delay("2");
						__main_drawmap();
						return "";
					}
					__main_setscreen("32", var__main_multixtmp, var__main_multiytmp);
					__main_setscreen(CharCode(var__main_playerchar), var__main_multix, var__main_multiy);
				}
				// Setup leaves the counter at 1, so 30 creatures are placed at once. Later moves
				// raise it from 2 to 6, and 6 resets it to 0, so every sixth successful move
				// places another 30.
				var__main_multispread = FormatNumber(ParseNumber(var__main_multispread) + 1);
				if (LCompareEqual(var__main_multispread, "1"))
				{
					int i = 1;
					while (i <= 30)
					{
						string newx;
						string newy;
						do
						{
							// newx is the column (1 to 40) and newy the row (1 to 25).
							newx = rnd.Next(1, 41).ToString(cul);
							newy = rnd.Next(1, 26).ToString(cul);
							// A pick in row 1, columns 1 to 3, is moved to columns 5 to 33, which
							// keeps the exit corner free.
							if (LCompareEqual(newy, "1"))
							{
								if (ParseNumber(newx) < 4)
								{
									newx = rnd.Next(5, 34).ToString(cul);
								}
							}
						}
						while (__main_getscreen(newx, newy) == CharCode(var__main_playerchar));
						__main_setscreen(CharCode(symbol), newx, newy);
						// At 30 ms per placement, each wave of 30 creatures takes about 0.9
						// seconds.
						System.Threading.Thread.Sleep(30);
						i = i + 1;
					}
				}
				if (LCompareEqual(var__main_multispread, "6"))
				{
					var__main_multispread = "0";
				}
				var__main_acceptnav = "true";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_multiplying");
			}

			return "";
		}

		private static string CharCode(string text)
		{
			// Returns the decimal code of the first character; an empty string throws
			// IndexOutOfRangeException.
			return ((int)text[0]).ToString(cul);
		}

		private string Phrase(int index)
		{
			// A null entry becomes "", so callers never have to handle null text.
			return ((string[])var__main_v)[index] ?? "";
		}
	}
}

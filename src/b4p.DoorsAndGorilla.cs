/*
 * Game-screen helpers that keep every value, coordinate and flag as a string, converting with
 * ParseNumber and FormatNumber under the culture cul. The doors and gorilla mini-games run in two
 * phases: phase "0" draws the scene, sets var__main_state and reopens input with
 * var__main_acceptnav, then returns without waiting; a later call with phase "1" (or gorilla
 * input) settles the outcome and goes on to __main_victim or __main_drawmap. The button click
 * handlers all forward their caption to __main_keydown. A 40-column text grid in
 * var__main_tmpscreen is read and written by position, and most methods report exceptions through
 * ShowError and return "".
 */
using System;

namespace Dbasic
{
public partial class b4p
{
	/// <summary>
	/// An empty string counts as 0; any other text that is not a number makes double.Parse throw,
	/// and the calling method's catch handles it.
	/// </summary>
	private static double ParseNumber(string value) {
		return value == "" ? 0d : double.Parse(value, cul);
	}
	/// <summary>
	/// Uses the same culture as ParseNumber, so values written here parse back unchanged.
	/// </summary>
	private static string FormatNumber(double value) {
		return value.ToString(cul);
	}
	/// <summary>
	/// Returns "true" only when the point lies strictly inside the block from column iz1 to iz3 and
	/// row iz2 to iz4, each cell imgsize wide, with x shifted by offsetx1. Example: imgsize 20,
	/// offsetx1 10, iz1 2, iz3 3 gives 30 &lt; x &lt; 70, so a point exactly on an edge returns
	/// "false". It returns "" after an exception.
	/// </summary>
	private string __main_inzone(string var__main_izx, string var__main_izy, string var__main_iz1, string var__main_iz2, string var__main_iz3, string var__main_iz4) {
		try {
			if (ParseNumber(var__main_izx) > (ParseNumber(var__main_iz1) - 1d) * ParseNumber(var__main_imgsize) + ParseNumber(var__main_offsetx1)) {
				if (ParseNumber(var__main_izx) < ParseNumber(var__main_iz3) * ParseNumber(var__main_imgsize) + ParseNumber(var__main_offsetx1)) {
					if (ParseNumber(var__main_izy) > (ParseNumber(var__main_iz2) - 1d) * ParseNumber(var__main_imgsize)) {
						if (ParseNumber(var__main_izy) < ParseNumber(var__main_iz4) * ParseNumber(var__main_imgsize)) {
							return "true";
						}
					}
				}
			}
			return "false";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_inzone");
			return "";
		}
	}
	private string __main_doors(string var__main_dstate, string var__main_mydoor) {
		string row = "";
		string column = "";
		string winningDoor = "";
		try {
			// Phase "0" blanks a 3 by 7 block of five-character cells one at a time, pausing 175
			// ms per cell, so the thread blocks for about 3.7 seconds.
			if (LCompareEqual(var__main_dstate, "0")) {
				__main_cls();
				__main_message(((string[])var__main_v)[31] ?? "", "1", "2", "0");
				__main_message(((string[])var__main_v)[32] ?? "", "1", "4", "0");
				__main_message("1          2          3", "9", "7", "0");
				// var__main_rvson is "true" only while the doors are being drawn.
				var__main_rvson = "true";
				column = "0";
				double columnIndex = ParseNumber(column);
				while (columnIndex <= 2d) {
					row = "1";
					double rowIndex = ParseNumber(row);
					while (rowIndex <= 7d) {
						// Door columns start at x = 7, 18 and 29, rows run from y 9 to 15. The "1
						// 2 3" label at x 9 puts each digit at 9, 20 and 31, the middle of its
						// five-wide door.
						__main_message("     ", FormatNumber(7d + ParseNumber(column) * 11d), FormatNumber(8d + ParseNumber(row)), "0");
						System.Threading.Thread.Sleep(175);
						rowIndex = rowIndex + 1d;
						row = FormatNumber(rowIndex);
					}
					columnIndex = columnIndex + 1d;
					column = FormatNumber(columnIndex);
				}
				var__main_rvson = "false";
				System.Threading.Thread.Sleep(250);
				__main_message(((string[])var__main_v)[33] ?? "", "1", "19", "0");
				// Leaves the game in state "Doors" with input accepted and returns at once; the
				// choice arrives in a later call.
				var__main_state = "Doors";
				var__main_acceptnav = "true";
				return "";
			}
			if (LCompareEqual(var__main_dstate, "1")) {
				__main_message("       ", "1", "19", "0");
				// rnd.Next(1, 4) excludes its upper bound, so the winning door is "1", "2" or "3".
				winningDoor = rnd.Next(1, 4).ToString(cul);
				column = "0";
				double columnIndex = ParseNumber(column);
				while (columnIndex <= 2d) {
					row = "1";
					double rowIndex = ParseNumber(row);
					while (rowIndex <= 7d) {
						// Only row 4 (y 12) of the winning column gets text 34; every other cell
						// is blanked again.
						if (RCompareEqual(FormatNumber(ParseNumber(column) + 1d), winningDoor) && LCompareEqual(row, "4")) {
							__main_message(((string[])var__main_v)[34] ?? "", FormatNumber(7d + ParseNumber(column) * 11d), FormatNumber(8d + ParseNumber(row)), "0");
						} else {
							__main_message("     ", FormatNumber(7d + ParseNumber(column) * 11d), FormatNumber(8d + ParseNumber(row)), "0");
						}
						System.Threading.Thread.Sleep(175);
						rowIndex = rowIndex + 1d;
						row = FormatNumber(rowIndex);
					}
					columnIndex = columnIndex + 1d;
					column = FormatNumber(columnIndex);
				}
				System.Threading.Thread.Sleep(1750);
				__main_cls();
				// The door strings are compared directly, for example "2" against "2". A match
				// leads to __main_victim, anything else back to the map.
				if (CompareEqual(var__main_mydoor, winningDoor)) {
					__main_message(((string[])var__main_v)[35] ?? "", "1", "2", "0");
					__main_delay("2");
					__main_victim();
					return "";
				}
				__main_message(((string[])var__main_v)[36] ?? "", "1", "2", "0");
				__main_delay("2");
				__main_drawmap();
				return "";
			}
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_doors");
			return "";
		}
	}
	/// <summary>
	/// Moves eight markers c1 to c8 one step each. Every marker is erased with a space (code 32),
	/// its position is advanced by a fixed offset, and it is redrawn with d1, d2 or d3. With the
	/// row-major 40-column indexing used by __main_getscreen, the offsets ±1, ±39, ±40 and ±41
	/// would be the eight one-cell directions.
	/// </summary>
	private string __main_shrinkscromp(string var__main_shrscrtype) {
		string mode = "";
		try {
			// Draw mode is "1" only for type "170"; every other type draws with "0".
			if (LCompareEqual(var__main_shrscrtype, "170")) {
				mode = "1";
			} else {
				mode = "0";
			}
			// The erase must come before the position changes, or the old cell would keep its
			// glyph.
			__main_poke(var__main_c1, "32", "0");
			var__main_c1 = FormatNumber(ParseNumber(var__main_c1) + 41d);
			__main_poke(var__main_c1, var__main_d1, mode);
			__main_poke(var__main_c2, "32", "0");
			var__main_c2 = FormatNumber(ParseNumber(var__main_c2) + 40d);
			__main_poke(var__main_c2, var__main_d2, mode);
			__main_poke(var__main_c3, "32", "0");
			var__main_c3 = FormatNumber(ParseNumber(var__main_c3) + 39d);
			__main_poke(var__main_c3, var__main_d3, mode);
			__main_poke(var__main_c4, "32", "0");
			var__main_c4 = FormatNumber(ParseNumber(var__main_c4) + 1d);
			__main_poke(var__main_c4, var__main_d1, mode);
			__main_poke(var__main_c5, "32", "0");
			var__main_c5 = FormatNumber(ParseNumber(var__main_c5) - 1d);
			__main_poke(var__main_c5, var__main_d2, mode);
			__main_poke(var__main_c6, "32", "0");
			var__main_c6 = FormatNumber(ParseNumber(var__main_c6) - 39d);
			__main_poke(var__main_c6, var__main_d3, mode);
			__main_poke(var__main_c7, "32", "0");
			var__main_c7 = FormatNumber(ParseNumber(var__main_c7) - 40d);
			__main_poke(var__main_c7, var__main_d2, mode);
			__main_poke(var__main_c8, "32", "0");
			var__main_c8 = FormatNumber(ParseNumber(var__main_c8) - 41d);
			__main_poke(var__main_c8, var__main_d1, mode);
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_shrinkscromp");
			return "";
		}
	}
	/// <summary>
	/// Ignores the press while var__main_acceptnav is "false", hides the button when hideafterpress
	/// is "true" in any letter case, and sends the button caption to __main_keydown as the key.
	/// </summary>
	private string __main_b03_click() {
		try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b03.Visible = false;
			}
			__main_keydown(__main_b03.Text);
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_b03_click");
			return "";
		}
	}
	private string __main_getscreen(string var__main_getx, string var__main_gety) {
		try {
			// Cells are 1-based: index = x + (y - 1) * 40, so x 5, y 3 reads element 85. An index
			// outside the array throws and the method returns "".
			string cell = ((string[])var__main_tmpscreen)[(int)(ParseNumber(var__main_getx) + (ParseNumber(var__main_gety) - 1d) * 40d)];
			return cell ?? "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_getscreen");
			return "";
		}
	}
	/// <summary>
	/// Same gate, hide and forward steps as __main_b03_click, for b20.
	/// </summary>
	private string __main_b20_click() {
		try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b20.Visible = false;
			}
			__main_keydown(__main_b20.Text);
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_b20_click");
			return "";
		}
	}
	/// <summary>
	/// Same pattern as __main_b03_click, for b11.
	/// </summary>
	private string __main_b11_click() {
		try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b11.Visible = false;
			}
			__main_keydown(__main_b11.Text);
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_b11_click");
			return "";
		}
	}
	/// <summary>
	/// Same pattern as __main_b03_click, for b09.
	/// </summary>
	private string __main_b09_click() {
		try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b09.Visible = false;
			}
			__main_keydown(__main_b09.Text);
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_b09_click");
			return "";
		}
	}
	/// <summary>
	/// Clears the screen by painting the first image of imagelist1 from the top-left corner, as
	/// wide as the primary screen and 200 × m pixels tall.
	/// </summary>
	private string __main_cls() {
		try {
			__main_form1.drawImage(__main_form1.foreGraphics, Other.GetBitmapFromString(__main_imagelist1[0]), 0, 0, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, (int)(200d * ParseNumber(var__main_m)));
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_cls");
			return "";
		}
	}
	private string __main_gorilla(string var__main_gtype, string var__main_galpha) {
		try {
			// Letter buttons stay visible after each press while a name is typed.
			var__main_hideafterpress = "false";
			var__main_state = "Gorilla";
			if (LCompareEqual(var__main_gtype, "0")) {
				var__main_ginput = "";
				__main_cls();
				__main_message(((string[])var__main_v)[41] ?? "", "1", "2", "0");
				__main_delay("1");
				__main_message(((string[])var__main_v)[42] ?? "", "1", "4", "0");
				__main_delay("2");
				__main_message(((string[])var__main_v)[43] ?? "", "1", "4", "0");
				// rnd.Next(1, 6) yields 1 to 5, and each value has a name, so var__main_gname is
				// always set in this phase.
				var__main_grnd = rnd.Next(1, 6).ToString(cul);
				if (LCompareEqual(var__main_grnd, "1")) {
					var__main_gname = "CLARENCE";
				} else {
					if (LCompareEqual(var__main_grnd, "2")) {
						var__main_gname = "PERCIVAL";
					} else {
						if (LCompareEqual(var__main_grnd, "3")) {
							var__main_gname = "STANLEY";
						} else {
							if (LCompareEqual(var__main_grnd, "4")) {
								var__main_gname = "WINSTON";
							} else {
								if (LCompareEqual(var__main_grnd, "5")) {
									var__main_gname = "STEPHEN";
								}
							}
						}
					}
				}
				// Flashes the name at a random spot (x 1 to 31, y 6 to 25) for 180 ms. The
				// eight-space wipe covers the longest names, CLARENCE and PERCIVAL. The DoEvents
				// calls let the form repaint around the blocking sleeps.
				string x = rnd.Next(1, 32).ToString(cul);
				string y = rnd.Next(6, 26).ToString(cul);
				System.Threading.Thread.Sleep(2000);
				System.Windows.Forms.Application.DoEvents();
				__main_message(var__main_gname, x, y, "0");
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(180);
				System.Windows.Forms.Application.DoEvents();
				__main_message("        ", x, y, "0");
				System.Windows.Forms.Application.DoEvents();
				__main_message("                                       ", "1", "4", "0");
				__main_message(((string[])var__main_v)[44] ?? "", "1", "5", "0");
				__main_alphaon("1", "1");
				var__main_acceptnav = "true";
				return "";
			}
			if (LCompareEqual(var__main_gtype, "1")) {
				// Appends only single-character keys, up to 20 characters, and echoes the input
				// three columns past the end of prompt 44; a 10-character prompt puts it at x 13.
				if (var__main_galpha.Length == 1 && var__main_ginput.Length < 20) {
					var__main_ginput += var__main_galpha;
					string prompt = ((string[])var__main_v)[44] ?? "";
					__main_message(var__main_ginput, FormatNumber(prompt.Length + 3d), "5", "0");
				}
				// Deletes the last character when there is one, then redraws with two trailing
				// spaces so the removed glyph is overwritten.
				if (LCompareEqual(var__main_galpha, "DEL")) {
					if (var__main_ginput.Length > 0) {
						var__main_ginput = Other.SubString(var__main_ginput, 0, var__main_ginput.Length - 1);
					}
					string prompt = ((string[])var__main_v)[44] ?? "";
					__main_message(var__main_ginput + "  ", FormatNumber(prompt.Length + 3d), "5", "0");
				}
				if (LCompareEqual(var__main_galpha, "ENTER")) {
					System.Windows.Forms.Application.DoEvents();
					__main_cls();
					__main_message("DER... ", "1", "2", "0");
					System.Threading.Thread.Sleep(500);
					__main_message("UM... ", "0", "0", "0");
					System.Threading.Thread.Sleep(500);
					__main_message("ERR... ", "0", "0", "0");
					System.Threading.Thread.Sleep(500);
					__main_message(((string[])var__main_v)[45] ?? "", "0", "0", "0");
					System.Threading.Thread.Sleep(500);
					// The guess is compared with the gorilla's name exactly as typed. A match
					// returns to the map, and any other input goes to __main_victim.
					System.Threading.Thread.Sleep(500);
					if (CompareEqual(var__main_gname, var__main_ginput)) {
						__main_message(((string[])var__main_v)[46] ?? "", "1", "4", "0");
						System.Threading.Thread.Sleep(1500);
						__main_drawmap();
						return "";
					}
					__main_message(((string[])var__main_v)[47] ?? "", "1", "4", "0");
					System.Threading.Thread.Sleep(1500);
					__main_victim();
					return "";
				}
			}
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_gorilla");
			return "";
		}
	}
	private string __main_b07_click() {
		try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b07.Visible = false;
			}
			__main_keydown(__main_b07.Text);
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_b07_click");
			return "";
		}
	}
	/// <summary>
	/// Writes npark.ini as 18 lines with ASCII encoding, replacing any earlier file: a header,
	/// screen orientation, language, then 15 single-space lines. If "_main_inis" is still
	/// registered, Add throws and nothing is written.
	/// </summary>
	private string __main_saveoptionstofile() {
		try {
			htStreams.Add("_main_inis", new CStreamWriter(System.IO.Path.Combine(b4pdir, b4pdir + "\\npark.ini"), false, System.Text.Encoding.ASCII));
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine("Do not change anything in this file");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(var__main_optscrorient);
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(var__main_optlang);
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			((System.IO.StreamWriter)htStreams["_main_inis"]).WriteLine(" ");
			// Closing and removing the entry lets a later save register the same stream name
			// again.
			if (htStreams.Contains("_main_inis")) {
				((IStream)htStreams["_main_inis"]).Close();
				htStreams.Remove("_main_inis");
				GC.Collect();
			}
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_saveoptionstofile");
			return "";
		}
	}
	private string __main_b24_click() {
		try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b24.Visible = false;
			}
			__main_keydown(__main_b24.Text);
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_b24_click");
			return "";
		}
	}
	/// <summary>
	/// Stores the code string in the grid and draws the character with that numeric value, so "65"
	/// shows 'A'. The cell index is the same as in __main_getscreen.
	/// </summary>
	private string __main_setscreen(string var__main_sschar, string var__main_setx, string var__main_sety) {
		try {
			((string[])var__main_tmpscreen)[(int)(ParseNumber(var__main_setx) + (ParseNumber(var__main_sety) - 1d) * 40d)] = var__main_sschar;
			__main_message(((char)ParseNumber(var__main_sschar)).ToString(cul), var__main_setx, var__main_sety, "0");
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_setscreen");
			return "";
		}
	}
	/// <summary>
	/// Redraws the map and player, then waits for input. var__main_ascsub is "177" only while the
	/// map text is drawn, and it is back at "0" before the player glyph is drawn.
	/// </summary>
	private string __main_drawmap() {
		try {
			__main_buttonsoff();
			__main_cls();
			var__main_ascsub = "177";
			__main_message(var__main_map, "1", "1", "0");
			var__main_ascsub = "0";
			__main_message(var__main_playerchar, var__main_posx, var__main_posy, "0");
			var__main_state = "AwaitingInput";
			var__main_acceptnav = "true";
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "__main_drawmap");
			return "";
		}
	}
}
}

/*
 * Runs part of a grid-based game on a Windows Forms screen: moving the player across a 40-by-25
 * character map, rolling for a random mini-game after each move, two mini-games (a five-letter
 * memory test and a falling-barb dodge), and the shared losing, exit and restart paths. Button
 * click handlers forward each button's caption to __main_keydown only while var__main_acceptnav is
 * not "false", and __main_moveguy and the memory game set it back to "true" when they are ready
 * for input. State lives in string fields parsed with the culture cul, where an empty string
 * counts as zero. Messages come from the string array var__main_v by index, and waits go through
 * __main_delay so the form keeps pumping events.
 */
using System;
using System.Threading;
using System.Windows.Forms;


namespace Dbasic
{
	public partial class b4p
	{
		/// <summary>
		/// Called with mtyp "0" to start the game, then once per key with any other mtyp and the
		/// pressed letter in mkey. Between calls, var__main_memorycodepos holds the 1-based number
		/// of the letter being asked for.
		/// </summary>
		private string __main_memory(string var__main_mtyp,string var__main_mkey)
		{try {
			// Keeps the letter buttons visible after each press during this game.
			var__main_hideafterpress = "false";
			var__main_state = "Memory";
			if (LCompareEqual(var__main_mtyp, "0")) {
				var__main_memorycode = "";
				var__main_memoryanswer = "";
				__main_cls();
				__main_message(((string[])var__main_v)[48] ?? "", "1", "2","0");
				__main_delay("2");
				__main_message(((string[])var__main_v)[49] ?? "", "1", "4","0");
				// Builds five letters with char codes 65..90, since Next(1,27) yields 1..26, each
				// followed by a space. The code is therefore ten characters, such as "Q B X R T ".
				for (double letter = 1; letter <= 5; letter++) {
					var__main_memorycode = var__main_memorycode + ((char)(64 + rnd.Next(1, 27))).ToString(cul) + " ";
				}
				// The code shows at column 6 row 6 for about 750 ms, then twelve spaces overwrite
				// it; DoEvents around the sleeps lets the form repaint.
				Thread.Sleep(2000);
				Application.DoEvents();
				__main_message(var__main_memorycode, "6", "6","0");
				Application.DoEvents();
				Thread.Sleep(750);
				Application.DoEvents();
				__main_message("            ", "6", "6","0");
				Application.DoEvents();
				__main_message("                                        ", "1", "4","0");
				var__main_memorycodepos = "1";
				// The prompt for letter n goes on row 5 + n, so the first prompt is on row 6.
				__main_message((((string[])var__main_v)[50] ?? "") + var__main_memorycodepos + "? ", "1", (5 + (var__main_memorycodepos == "" ? 0 : double.Parse(var__main_memorycodepos, cul))).ToString(cul),"0");
				__main_alphaon("0", "0");
				var__main_acceptnav = "true";
				return "";
			}
			// The answer grows by the key plus a space, matching the code's letter-space layout.
			var__main_memoryanswer = var__main_memoryanswer + var__main_mkey + " ";
			// Echoes the key just after the prompt text, at prompt length + 4, on the prompt's
			// row, before the position advances.
			__main_message(var__main_mkey, ((((string[])var__main_v)[50] ?? "").Length + 4).ToString(cul), (5 + (var__main_memorycodepos == "" ? 0 : double.Parse(var__main_memorycodepos, cul))).ToString(cul),"0");
			var__main_memorycodepos = ((var__main_memorycodepos == "" ? 0 : double.Parse(var__main_memorycodepos, cul)) + 1).ToString(cul);
			// Checks the answer so far against the code prefix of the same length, ignoring case.
			// After "Q " and "b ", the answer "Q b " matches the prefix "Q B " of "Q B X R T ".
			// Any wrong letter ends the game at once.
			if (string.Compare(var__main_memoryanswer, Other.SubString(var__main_memorycode, 0, var__main_memoryanswer.Length), true, cul) != 0) {
				__main_cls();
				__main_message(((string[])var__main_v)[51] ?? "", "1", "2","0");
				__main_delay("2");
				__main_victim();
				return "";
			}
			// Position 6 means all five letters were entered and each matched; the whole answer is
			// then compared once more with CompareEqual.
			if (LCompareEqual(var__main_memorycodepos, "6")) {
				if (CompareEqual(var__main_memoryanswer, var__main_memorycode)) {
					__main_cls();
					__main_message(((string[])var__main_v)[52] ?? "", "1", "2","0");
					__main_delay("2");
					__main_drawmap();
					return "";
				}
				__main_cls();
				__main_message(((string[])var__main_v)[51] ?? "", "1", "2","0");
				__main_delay("2");
				__main_victim();
				return "";
			}
			// Asks for the next letter and lets the next button press through.
			__main_message((((string[])var__main_v)[50] ?? "") + var__main_memorycodepos + "? ", "1", (5 + (var__main_memorycodepos == "" ? 0 : double.Parse(var__main_memorycodepos, cul))).ToString(cul),"0");
			var__main_acceptnav = "true";
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_memory");
			return "";
		}
		}
		/// <summary>
		/// Waits mydelay seconds in 10 ms steps, 100 per second, calling DoEvents each step so the
		/// form stays responsive. "2" gives 200 steps, about two seconds or more, and "" gives no
		/// wait. A non-number throws and is reported through ShowError.
		/// </summary>
		private string __main_delay(string var__main_mydelay)
		{try {
			double ticks = (var__main_mydelay == "" ? 0 : double.Parse(var__main_mydelay, cul)) * 100;
			for (double tick = 1; tick <= ticks; tick++) {
				Thread.Sleep(10);
				Application.DoEvents();
			}
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_delay");
			return "";
		}
		}
		/// <summary>
		/// Like the other bNN handlers here: ignored while acceptnav is "false", hides the button
		/// if hideafterpress is "true" in any case, then passes the caption to __main_keydown.
		/// </summary>
		private string __main_b15_click()
		{try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b15.Visible = false;
			}
			__main_keydown(__main_b15.Text);
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_b15_click");
			return "";
		}
		}
		private string __main_b21_click()
		{try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b21.Visible = false;
			}
			__main_keydown(__main_b21.Text);
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_b21_click");
			return "";
		}
		}
		private string __main_b16_click()
		{try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b16.Visible = false;
			}
			__main_keydown(__main_b16.Text);
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_b16_click");
			return "";
		}
		}
		/// <summary>
		/// When cPPC is "true", restores the screen orientation saved in putbackorient before
		/// closing. Closes the main form when one exists, else ends through CloseProgram.
		/// </summary>
		private string __main_exitapp()
		{try {
			if (cPPC.ToLower(cul) == "true") {
				__main_pachscr.Orientation = (int)(var__main_putbackorient == "" ? 0 : double.Parse(var__main_putbackorient, cul));
			}
			if (mainForm != null) {
				mainForm.Close();
			}
			else {
				CloseProgram();
			}
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_exitapp");
			return "";
		}
		}
		/// <summary>
		/// Shows message 53, then resets state and the map through __main_setupvars and
		/// __main_resetmap, in that order.
		/// </summary>
		private string __main_backtostart()
		{try {
			__main_cls();
			__main_message(((string[])var__main_v)[53] ?? "", "1", "2","0");
			__main_delay("2");
			__main_setupvars();
			__main_resetmap();
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_backtostart");
			return "";
		}
		}
		private string __main_b18_click()
		{try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b18.Visible = false;
			}
			__main_keydown(__main_b18.Text);
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_b18_click");
			return "";
		}
		}
		private string __main_b17_click()
		{try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b17.Visible = false;
			}
			__main_keydown(__main_b17.Text);
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_b17_click");
			return "";
		}
		}
		/// <summary>
		/// Hides the logo and lays out the ten digit buttons in a row with layout unit var__main_m.
		/// Button k (0..9) gets Left (1 + 20k)·m and Top 211·m, so with m = 1 b10 sits at 181.
		/// Delete and enter share column 201, at rows 201 and 221. They are only shown when their
		/// flag is "1"; any other flag leaves their visibility as it was.
		/// </summary>
		private string __main_numberson(string var__main_delon,string var__main_enteron)
		{try {
			__main_logo.Visible = false;
			__main_b01.Left = (int)(1 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b02.Left = (int)(21 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b03.Left = (int)(41 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b04.Left = (int)(61 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b05.Left = (int)(81 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b06.Left = (int)(101 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b07.Left = (int)(121 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b08.Left = (int)(141 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b09.Left = (int)(161 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b10.Left = (int)(181 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_butdel.Left = (int)(201 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_butenter.Left = (int)(201 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b01.Top = (int)(211 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b02.Top = (int)(211 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b03.Top = (int)(211 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b04.Top = (int)(211 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b05.Top = (int)(211 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b06.Top = (int)(211 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b07.Top = (int)(211 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b08.Top = (int)(211 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b09.Top = (int)(211 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b10.Top = (int)(211 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_butdel.Top = (int)(201 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_butenter.Top = (int)(221 * (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
			__main_b01.Text = "0";
			__main_b02.Text = "1";
			__main_b03.Text = "2";
			__main_b04.Text = "3";
			__main_b05.Text = "4";
			__main_b06.Text = "5";
			__main_b07.Text = "6";
			__main_b08.Text = "7";
			__main_b09.Text = "8";
			__main_b10.Text = "9";
			__main_b01.Visible = true;
			__main_b02.Visible = true;
			__main_b03.Visible = true;
			__main_b04.Visible = true;
			__main_b05.Visible = true;
			__main_b06.Visible = true;
			__main_b07.Visible = true;
			__main_b08.Visible = true;
			__main_b09.Visible = true;
			__main_b10.Visible = true;
			if (LCompareEqual(var__main_delon, "1")) {
				__main_butdel.Visible = true;
			}
			if (LCompareEqual(var__main_enteron, "1")) {
				__main_butenter.Visible = true;
			}
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_numberson");
			return "";
		}
		}
		private string __main_b19_click()
		{try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b19.Visible = false;
			}
			__main_keydown(__main_b19.Text);
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_b19_click");
			return "";
		}
		}
		private string __main_b25_click()
		{try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b25.Visible = false;
			}
			__main_keydown(__main_b25.Text);
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_b25_click");
			return "";
		}
		}
		/// <summary>
		/// Direction "0" moves up, "3" down and "2" right, each clamped to 1..40 across and 1..25
		/// down. Direction "1" returns at once and only re-enables input.
		/// </summary>
		private string __main_moveguy(string var__main_direction)
		{try {
			if (LCompareEqual(var__main_direction, "1")) {
				var__main_acceptnav = "true";
				return "";
			}
			// Saves the old cell so it can be restored after the move.
			var__main_oldposx = var__main_posx;
			var__main_oldposy = var__main_posy;
			var__main_oldunderpos = var__main_underpos;
			if (LCompareEqual(var__main_direction, "0")) {
				if ((var__main_posy == "" ? 0 : double.Parse(var__main_posy, cul)) > 1) {
					var__main_posy = ((var__main_posy == "" ? 0 : double.Parse(var__main_posy, cul)) - 1).ToString(cul);
				}
			}
			if (LCompareEqual(var__main_direction, "3")) {
				if ((var__main_posy == "" ? 0 : double.Parse(var__main_posy, cul)) < 25) {
					var__main_posy = ((var__main_posy == "" ? 0 : double.Parse(var__main_posy, cul)) + 1).ToString(cul);
				}
			}
			if (LCompareEqual(var__main_direction, "1")) {
				if ((var__main_posx == "" ? 0 : double.Parse(var__main_posx, cul)) > 1) {
					var__main_posx = ((var__main_posx == "" ? 0 : double.Parse(var__main_posx, cul)) - 1).ToString(cul);
				}
			}
			if (LCompareEqual(var__main_direction, "2")) {
				if ((var__main_posx == "" ? 0 : double.Parse(var__main_posx, cul)) < 40) {
					var__main_posx = ((var__main_posx == "" ? 0 : double.Parse(var__main_posx, cul)) + 1).ToString(cul);
				}
			}
			// At an edge the position is unchanged, so nothing is redrawn and no roll happens.
			if (CompareEqual(var__main_posx, var__main_oldposx) && CompareEqual(var__main_posy, var__main_oldposy)) {
				Application.DoEvents();
			}
			else {
				// var__main_scrn is a 0-based, row-major map of char codes, 40 per row: x 3 and y
				// 2 give index 2 + 40 = 42. The code under the new cell is saved first, then
				// replaced by the player's char code, and the old cell gets back what was under
				// it.
				var__main_underpos = ((string[])var__main_scrn)[(int)((var__main_posx == "" ? 0 : double.Parse(var__main_posx, cul)) - 1 + ((var__main_posy == "" ? 0 : double.Parse(var__main_posy, cul)) - 1) * 40)] ?? "";
				((string[])var__main_scrn)[(int)((var__main_posx == "" ? 0 : double.Parse(var__main_posx, cul)) - 1 + ((var__main_posy == "" ? 0 : double.Parse(var__main_posy, cul)) - 1) * 40)] = ((int)var__main_playerchar[0]).ToString(cul);
				((string[])var__main_scrn)[(int)((var__main_oldposx == "" ? 0 : double.Parse(var__main_oldposx, cul)) - 1 + ((var__main_oldposy == "" ? 0 : double.Parse(var__main_oldposy, cul)) - 1) * 40)] = var__main_oldunderpos;
				// The old cell is redrawn with ascsub at 177, which is reset to 0 before the
				// player is drawn.
				var__main_ascsub = "177";
				__main_message(((char)(var__main_oldunderpos == "" ? 0 : double.Parse(var__main_oldunderpos, cul))).ToString(cul), var__main_oldposx, var__main_oldposy,"0");
				var__main_ascsub = "0";
				__main_message(var__main_playerchar, var__main_posx, var__main_posy,"0");
				// Stepping onto a code-32 cell loses the game, while a code-69 cell shows messages
				// 14 and 15 and returns to the title.
				if (LCompareEqual(var__main_underpos, "32")) {
					__main_cls();
					__main_message(((string[])var__main_v)[13] ?? "", "1", "2","1");
					__main_delay("2");
					__main_victim();
					return "";
				}
				if (LCompareEqual(var__main_underpos, "69")) {
					__main_cls();
					__main_message(((string[])var__main_v)[14] ?? "", "1", "3","1");
					__main_delay("2");
					__main_message(((string[])var__main_v)[15] ?? "", "1", "5","1");
					__main_delay("3");
					__main_setupvars();
					__main_title();
					return "";
				}
				// A roll of 1..5 below j skips the mini-game. With j = 4, rolls 1..3 of 5 skip it;
				// with j = 3, only 1..2 of 5 do.
				var__main_x = rnd.Next(1, 6).ToString(cul);
				var__main_j = "4";
				// j drops to 3 when p1 lies strictly between 33297 and 33315, which means posx +
				// 40·posy runs from 531 to 547: row 13, columns 11..27. There a mini-game follows
				// three moves in five instead of two.
				__main_getplayerpos();
				if ((var__main_p1 == "" ? 0 : double.Parse(var__main_p1, cul)) > 33297) {
					if ((var__main_p1 == "" ? 0 : double.Parse(var__main_p1, cul)) < 33315) {
						var__main_j = "3";
					}
				}
				if ((var__main_x == "" ? 0 : double.Parse(var__main_x, cul)) < (var__main_j == "" ? 0 : double.Parse(var__main_j, cul))) {
					var__main_acceptnav = "true";
					return "";
				}
				// A 10 is kept whenever var__main_y1 is 10 or less, since the loop then exits with
				// it.
				do {
					var__main_x = rnd.Next(1, 16).ToString(cul);
					if (!LCompareEqual(var__main_x, "10")) {
						break;
					}
				}
				while ((var__main_y1 == "" ? 0 : double.Parse(var__main_y1, cul)) > 10);
				// The roll above, 1..15, decides the mini-game. 10 returns to start, not a
				// mini-game, and is rolled again once more than 10 moves were made.
				if (LCompareEqual(var__main_x, "1")) {
					__main_deathrays();
				}
				if (LCompareEqual(var__main_x, "2")) {
					__main_crusher("0", "0");
				}
				if (LCompareEqual(var__main_x, "3")) {
					__main_multiplying("0", "*LURGI", "0");
				}
				if (LCompareEqual(var__main_x, "4")) {
					__main_doors("0", "0");
				}
				if (LCompareEqual(var__main_x, "5")) {
					__main_barbs();
				}
				if (LCompareEqual(var__main_x, "6")) {
					__main_scromp("0", ((char)(170)).ToString(cul) + "BLABBERS", "0");
				}
				if (LCompareEqual(var__main_x, "7")) {
					__main_stampeding(((string[])var__main_v)[11] ?? "", "94");
				}
				if (LCompareEqual(var__main_x, "8")) {
					__main_gorilla("0", "0");
				}
				if (LCompareEqual(var__main_x, "9")) {
					__main_memory("0", "0");
				}
				if (LCompareEqual(var__main_x, "10")) {
					__main_backtostart();
				}
				if (LCompareEqual(var__main_x, "11")) {
					__main_madmaths("0", "0");
				}
				if (LCompareEqual(var__main_x, "12")) {
					__main_gambler("0", "0");
				}
				if (LCompareEqual(var__main_x, "13")) {
					__main_multiplying("0", "ZZIGZAGGERS", "0");
				}
				if (LCompareEqual(var__main_x, "14")) {
					__main_stampeding(((string[])var__main_v)[10] ?? "", "227");
				}
				if (LCompareEqual(var__main_x, "15")) {
					__main_scromp("0", "#NAJJERS", "0");
				}
			}
			// Re-enables input once the move and any mini-game call have returned.
			var__main_acceptnav = "true";
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_moveguy");
			return "";
		}
		}
		/// <summary>
		/// Asks with a Yes/No box that uses v[16] as text and v[17] as caption. Only No cancels;
		/// Yes is the default button and exits.
		/// </summary>
		private string __main_butexit_click()
		{try {
			string text = ((string[])var__main_v)[16] ?? "";
			string caption = ((string[])var__main_v)[17] ?? "";
			if (MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) {
				return "";
			}
			__main_exitapp();
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_butexit_click");
			return "";
		}
		}
		private string __main_victim()
		{try {
			__main_cls();
			double lineLength = (((string[])var__main_v)[18] ?? "").Length;
			for (double col = 1; col <= lineLength; col++) {
				__main_message('\u0096'.ToString(cul), col.ToString(cul), "3","0");
			}
			var__main_rvson = "true";
			__main_buttonsoff();
			__main_message(((string[])var__main_v)[18] ?? "", "1", "4","1");
			var__main_rvson = "false";
			var__main_ascsub = "177";
			__main_message("  # ", "1", "7","1");
			__main_message(" ###", "0", "0","1");
			__main_message("  # ", "0", "0","1");
			__main_message("  # ", "0", "0","1");
			var__main_ascsub = "0";
			__main_delay("3");
			__main_setupvars();
			__main_title();
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_victim");
			return "";
		}
		}
		/// <summary>
		/// tmpscreen is 1-based here, with index col + (row-1)·40 over 1..1000, so the player at
		/// column 20 row 19 sits at index 740. Every cell starts as code 32, and only non-space
		/// cells are drawn.
		/// </summary>
		private string __main_barbs()
		{try {
			for (double index = 1; index <= 1000; index++) {
				((string[])var__main_tmpscreen)[(int)index] = "32";
			}
			__main_cls();
			__main_message(((string[])var__main_v)[27] ?? "", "1", "3","0");
			__main_message(((string[])var__main_v)[28] ?? "", "1", "5","0");
			__main_delay("2");
			__main_cls();
			__main_message(var__main_playerchar, "20", "19","0");
			((string[])var__main_tmpscreen)[740] = ((int)var__main_playerchar[0]).ToString(cul);
			// pos walks the grid without gaps through 18 bands. Each band has a random half-width
			// w of 3..5 and six lines of 2w + 1 cells, with a 'V' code at the middle cell of each
			// line; with w = 3 the first V lands at 4, then 11, then 18. Nothing is placed from
			// index 920 on, which keeps rows 24 and 25 clear.
			double pos = 1;
			for (double band = 1; band <= 18; band++) {
				double width = rnd.Next(3, 6);
				for (double line = 1; line <= 6; line++) {
					for (double step = 1; step <= width * 2 + 1; step++) {
						if (step == width + 1) {
							if (pos < 920) {
								((string[])var__main_tmpscreen)[(int)pos] = ((int)'V').ToString(cul);
							}
						}
						pos++;
					}
				}
			}
			// Reveals the field row by row at 175 ms per row; null cells count as code 0 and empty
			// ones as "0".
			for (double row = 1; row <= 25; row++) {
				for (double col = 1; col <= 40; col++) {
					string cell = ((string[])var__main_tmpscreen)[(int)(col + (row - 1) * 40)];
					string shown = ((char)(cell == null ? 0 : double.Parse(cell == "" ? "0" : cell, cul))).ToString(cul);
					if (shown != ((char)(32)).ToString(cul)) {
						__main_message(shown, col.ToString(cul), row.ToString(cul),"0");
					}
				}
				Thread.Sleep(175);
			}
			__main_delay("1");
			// The player survives only if no barb overwrote index 740.
			if (LCompareEqual(((string[])var__main_tmpscreen)[740] ?? "", ((int)var__main_playerchar[0]).ToString(cul))) {
				__main_cls();
				__main_message(((string[])var__main_v)[29] ?? "", "1", "2","0");
				__main_delay("2");
				__main_drawmap();
				return "";
			}
			__main_cls();
			__main_message(((string[])var__main_v)[30] ?? "", "1", "2","0");
			__main_delay("2");
			__main_victim();
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_barbs");
			return "";
		}
		}
		/// <summary>
		/// Sets p1 to 32767 + posx + 40·posy; posx 20 and posy 13 give 33307. __main_moveguy tests
		/// p1 against a range to pick its roll threshold.
		/// </summary>
		private string __main_getplayerpos()
		{try {
			var__main_p1 = (32767 + (var__main_posx == "" ? 0 : double.Parse(var__main_posx, cul)) + (var__main_posy == "" ? 0 : double.Parse(var__main_posy, cul)) * 40).ToString(cul);
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_getplayerpos");
			return "";
		}
		}
		/// <summary>
		/// Forwards to the info button handler.
		/// </summary>
		private string __main_about_click()
		{try {
			__main_butinfo_click();
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_about_click");
			return "";
		}
		}
		private string __main_b23_click()
		{try {
			if (LCompareEqual(var__main_acceptnav, "false")) {
				return "";
			}
			if (var__main_hideafterpress.ToLower(cul) == "true") {
				__main_b23.Visible = false;
			}
			__main_keydown(__main_b23.Text);
			return "";
		}
		catch (Exception e){
			ShowError(e, "__main_b23_click");
			return "";
		}
		}
	}
}

/*
 * Scales and places the main screen's buttons and images by the factor held in var__main_m, and
 * writes one character code into var__main_tmpscreen at an address-style position, drawing it at
 * the matching screen row and column. Both methods keep their numbers as strings parsed with the
 * culture cul, and an empty string counts as 0. Any exception is passed to ShowError with the
 * method's name, and the method returns "". var__main_rvson is shared state that __main_poke sets
 * only around its __main_message call.
 */
using System;
using System.Windows.Forms;

namespace Dbasic {
    public partial class b4p
    {

		/// <summary>
		/// Scales every control by var__main_m. If var__main_m is "", the factor is 0 and all
		/// affected sizes and positions collapse to 0. If it is not a number, Parse throws and the
		/// catch reports it, leaving the controls set so far changed and the rest untouched.
		/// </summary>
		private string __main_adjustimages()
		{
			{
				try { 
// Exit and info buttons get fixed base sizes, not sizes taken from their current values. For
// example, with m = "1.5", Top = (int)(221*1.5) = 331, Width = 30 and Height = 27, each truncated
// toward zero.
__main_butexit.Top=(int)(221*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_butexit.Width=(int)(20*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_butexit.Height=(int)(18*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
// Right-aligns the button one pixel from the primary screen's right edge. Width must be set first.
// On a 480-pixel-wide screen with Width 30, Left = 480-30-1 = 449.
__main_butexit.Left=Screen.PrimaryScreen.Bounds.Width-__main_butexit.Width-1;

__main_butinfo.Top=(int)(201*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_butinfo.Width=(int)(20*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_butinfo.Height=(int)(18*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_butinfo.Left=Screen.PrimaryScreen.Bounds.Width-__main_butinfo.Width-1;

// Delete and enter buttons are only resized from fixed bases; their positions are left as they
// were.
__main_butdel.Width=(int)(20*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_butdel.Height=(int)(18*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_butenter.Width=(int)(20*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_butenter.Height=(int)(18*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));

// These lines scale the logo from its current size and position, unlike the fixed bases above, so
// each call multiplies the current values by m again.
__main_logo.Width=(int)(__main_logo.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_logo.Height=(int)(__main_logo.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_logo.Top=(int)(__main_logo.Top*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_logo.Left=(int)(__main_logo.Left*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));

// Each of b01 to b26 keeps its position and has only its current width and height multiplied by m.
__main_b01.Width=(int)(__main_b01.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b01.Height=(int)(__main_b01.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b02.Width=(int)(__main_b02.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b02.Height=(int)(__main_b02.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b03.Width=(int)(__main_b03.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b03.Height=(int)(__main_b03.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b04.Width=(int)(__main_b04.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b04.Height=(int)(__main_b04.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b05.Width=(int)(__main_b05.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b05.Height=(int)(__main_b05.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b06.Width=(int)(__main_b06.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b06.Height=(int)(__main_b06.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b07.Width=(int)(__main_b07.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b07.Height=(int)(__main_b07.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b08.Width=(int)(__main_b08.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b08.Height=(int)(__main_b08.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b09.Width=(int)(__main_b09.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b09.Height=(int)(__main_b09.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b10.Width=(int)(__main_b10.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b10.Height=(int)(__main_b10.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b11.Width=(int)(__main_b11.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b11.Height=(int)(__main_b11.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b12.Width=(int)(__main_b12.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b12.Height=(int)(__main_b12.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b13.Width=(int)(__main_b13.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b13.Height=(int)(__main_b13.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b14.Width=(int)(__main_b14.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b14.Height=(int)(__main_b14.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b15.Width=(int)(__main_b15.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b15.Height=(int)(__main_b15.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b16.Width=(int)(__main_b16.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b16.Height=(int)(__main_b16.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b17.Width=(int)(__main_b17.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b17.Height=(int)(__main_b17.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b18.Width=(int)(__main_b18.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b18.Height=(int)(__main_b18.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b19.Width=(int)(__main_b19.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b19.Height=(int)(__main_b19.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b20.Width=(int)(__main_b20.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b20.Height=(int)(__main_b20.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b21.Width=(int)(__main_b21.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b21.Height=(int)(__main_b21.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b22.Width=(int)(__main_b22.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b22.Height=(int)(__main_b22.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b23.Width=(int)(__main_b23.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b23.Height=(int)(__main_b23.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b24.Width=(int)(__main_b24.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b24.Height=(int)(__main_b24.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b25.Width=(int)(__main_b25.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b25.Height=(int)(__main_b25.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b26.Width=(int)(__main_b26.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_b26.Height=(int)(__main_b26.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));

// Must follow the exit button's placement, since rotate sits 16 scaled units left of it and 3
// scaled units below its top. For example, with m = 2, Left = exitLeft-32 and Top = exitTop+6.
__main_butrotate.Left=(int)(__main_butexit.Left-(16*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul))));
__main_butrotate.Top=(int)(__main_butexit.Top+(3*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul))));
__main_butrotate.Width=(int)(__main_butrotate.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_butrotate.Height=(int)(__main_butrotate.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
// Shows the button and raises it in z-order so it is not hidden behind the overlapping exit button
// area.
__main_butrotate.Visible=true;
__main_butrotate.BringToFront();

__main_butlang.Left=(int)(__main_butinfo.Left-(16*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul))));
__main_butlang.Top=(int)(__main_butinfo.Top+(3*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul))));
__main_butlang.Width=(int)(__main_butlang.Width*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_butlang.Height=(int)(__main_butlang.Height*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_butlang.Visible=true;
__main_butlang.BringToFront();
					// Every path, success or failure, returns "", so callers cannot tell from the
					// result whether layout finished.
					return "";} catch (Exception __main_adjustimages_ex) { 
						ShowError(__main_adjustimages_ex, "__main_adjustimages");
						return "";
					}
			}
		}

		/// <summary>
		/// Maps an address into a 40-column text grid, stores the character code in
		/// var__main_tmpscreen and draws its character through __main_message. pokervson "1"
		/// requests reverse video for this one draw.
		/// </summary>
		private string __main_poke(string var__main_pokeaddr, string var__main_pokevalue, string var__main_pokervson)
		{
			{
				try { string var__main_screenrow;
var__main_screenrow= "";
string var__main_screencol;
var__main_screencol= "";
string var__main_cellindex;
var__main_cellindex= "";
// Cell index is the address minus 32768 plus 1, so address 32768 gives index 1.
var__main_cellindex=(((var__main_pokeaddr == "" ? 0 : double.Parse(var__main_pokeaddr, cul))-32768+1)).ToString(cul);
var__main_screenrow = "1";
var__main_screencol = "0";
// Turns the index into row and column by repeated subtraction, starting at row 1. For example,
// address 32850 gives index 83, then row 2 with index 43, then row 3 with index 3, so the column
// is 3. Address 32807 gives index 40, which becomes row 2, column 0.
while (!((var__main_cellindex == "" ? 0 : double.Parse(var__main_cellindex, cul))<40)) {
var__main_screenrow = ((var__main_screenrow == "" ? 0 : double.Parse(var__main_screenrow, cul))+1).ToString(cul);
var__main_cellindex = ((var__main_cellindex == "" ? 0 : double.Parse(var__main_cellindex, cul))-40).ToString(cul);
				}
var__main_screencol = var__main_cellindex;
// Reverse-video flag is stored as the string "true" or "false" in shared state, which
// __main_message presumably reads.
if (LCompareEqual(var__main_pokervson, "1")){
var__main_rvson= "true";} else {
var__main_rvson= "false";}
// A value of 32 forces reverse video off whatever pokervson asked for.
if (LCompareEqual(var__main_pokevalue, "32")){
var__main_rvson= "false";}
((string[])var__main_tmpscreen)[(int)((var__main_pokeaddr == "" ? 0 : double.Parse(var__main_pokeaddr, cul))-32768+1)]=var__main_pokevalue;
// Converts the numeric code to its character and draws it at the computed column and row, passing
// "0" as the last argument.
__main_message(((char)((var__main_pokevalue == "" ? 0 : double.Parse(var__main_pokevalue, cul)))).ToString(cul), var__main_screencol, var__main_screenrow, "0");
// Clears the flag after drawing so reverse video does not carry over to later output.
var__main_rvson= "false";
					// Errors, including an unparsable address or value or an index beyond the
					// array, go to ShowError, and the method still returns "".
					return "";} catch (Exception __main_poke_ex) { 
						ShowError(__main_poke_ex, "__main_poke");
						return "";
					}
			}
		}
    }
}

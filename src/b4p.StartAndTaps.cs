/*
 * Starts the game, runs the mental-arithmetic challenge, routes screen taps and number-button
 * presses, builds the maze screen buffer and reads saved options. Numbers and flags live in shared
 * string fields such as var__main_state, var__main_acceptnav, var__main_infoon and var__main_m,
 * which are parsed with cul when needed; an empty string counts as 0. __main_app_start must run
 * first, because it sets the scale factor m and the offset var__main_offsetx1 from the screen
 * width, and every later layout reads them. Taps go to __main_form1_mouseup, which acts according
 * to var__main_state. A tap in state "Title" calls __main_resetmap and sets "AwaitingInput".
 * Number buttons pass their text on to __main_keydown.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

namespace Dbasic {
public partial class b4p {

#region Subs 

/// <summary>
/// The order matters: the screen object must exist before the options are read, because the
/// fallback in __main_readoptionsfromfile reads its Orientation. The options must be read before
/// the language is chosen. If the language value is neither "1" nor "2", neither language routine
/// runs.
/// </summary>
private string __main_app_start(){
try {
// Removing the key first means the Add below never meets an entry left under the same key.
htControls.Remove("__main_pachscr");
__main_pachscr = new pachScreen.pachScreen();
htControls.Add("__main_pachscr", __main_pachscr);
if(!CEnhancedObject.htObjectNames.Contains(__main_pachscr))
{
CEnhancedObject.htObjectNames.Add(__main_pachscr, "__main_pachscr");
}
var__main_putbackorient = __main_pachscr.Orientation.ToString(cul);
__main_readoptionsfromfile();
if( LCompareEqual(var__main_optlang, "1")) {
__main_langenglish();
}
if( LCompareEqual(var__main_optlang, "2")) {
__main_langgerman();
}
// Only "1" and "4" are kept as orientations. Anything else becomes "1", including the "@eof@"
// marker left by an options file that is too short.
if( !( LCompareEqual(var__main_optscrorient, "1") || LCompareEqual(var__main_optscrorient, "4") ) ) {
var__main_optscrorient = "1";
}
// When cPPC is not "true", the code shows message v[1], closes the form (or the whole program if
// there is no form) and returns, so none of the drawing below runs.
if( cPPC.ToLower(cul) == "true") {
Application.DoEvents();
}
else {
MessageBox.Show(((string[])var__main_v)[1] ?? "", ((string[])var__main_v)[3] ?? "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
if( mainForm != null){
mainForm.Close();
}
else {
CloseProgram();
}
return "";
}
__main_pachscr.Orientation = (int) ( var__main_optscrorient == "" ? 0 : double.Parse(var__main_optscrorient, cul) );
var__main_infoon = "false";
__main_setupinitialvars();
__main_setupvars();
__main_form1.show();
htControls.Remove("__main_objformlib");
__main_objformlib = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","Form1"), this);
htControls.Add("__main_objformlib", __main_objformlib);
if(!CEnhancedObject.htObjectNames.Contains(__main_objformlib))
{
CEnhancedObject.htObjectNames.Add(__main_objformlib, "__main_objformlib");
}
__main_objformlib.FullScreen(true, true);
// -16777216 as ARGB is opaque black.
__main_form1.BackColor = System.Drawing.Color.FromArgb(-16777216);
__main_form1.ForeLayer = true;
__main_form1.Refresh();
// Draws in transColor on the foreground layer from (0,0) to (screen width, screen height − 52).
__main_form1.line(__main_form1.foreGraphics,     0,         0, (int) System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, (int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52), transColor, true, true);
// Widths of 640 and 800 double the layout: m = 2 and imgsize = 16. At 800 the 640-pixel layout is
// centred, since (800 − 640) / 2 = 80.
if( LCompareEqual("" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, "640") || LCompareEqual("" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, "800")) {
var__main_doublesize = "true";
var__main_imgsize = "16";
var__main_m = "2";
if( LCompareEqual("" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, "800")) {
var__main_offsetx1 = "80";
}
}
// Any width other than 320, 400, 480, 640 or 800 shows message v[2] and calls __main_exitapp.
if( !( LCompareEqual("" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, "320") || LCompareEqual("" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, "640") || LCompareEqual("" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, "800") || LCompareEqual("" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, "400") || LCompareEqual("" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, "480") )) {
MessageBox.Show(((string[])var__main_v)[2] ?? "", ((string[])var__main_v)[3] ?? "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
__main_exitapp();
}
if( LCompareEqual("" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, "400")) {
var__main_offsetx1 = "40";
}
if( LCompareEqual("" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, "480")) {
var__main_offsetx1 = "80";
}
__main_adjustimages();
// The band runs from y = 200·m to 240·m, so with m = 2 it spans 400 to 480. Taps are only treated
// as movement above 200·m.
__main_form1.line(__main_form1.foreGraphics,     0
,     (int) (200*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)))
, (int) System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width
,     (int) (240*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul))), System.Drawing.Color.FromArgb(128, 128, 128), true, true);
// These controls are raised above the form's drawing. butlang is raised but not made visible here.
__main_logo.BringToFront();
__main_butexit.BringToFront();
__main_butinfo.BringToFront();
__main_butrotate.BringToFront();
__main_butlang.BringToFront();
__main_logo.Visible = true;
__main_butinfo.Visible = true;
__main_butexit.Visible = true;
__main_butrotate.Visible = true;
__main_title();
return "";
}
catch (Exception e)
{
ShowError(e, "__main_app_start");
return "";
}
}

/// <summary>
/// Mathtype "0" starts a challenge. It prints five random addends, stores their sum in
/// var__main_matht, turns on number input and sets a deadline 10 seconds ahead. Mathtype "1"
/// handles one key press: a single character, "DEL" or "ENTER".
/// </summary>
private string __main_madmaths(string var__main_mathtype, string var__main_mathinput){
string counter, addend;
double limit, index;
try {
var__main_hideafterpress = "false";
var__main_state = "MadMaths";
if( LCompareEqual(var__main_mathtype, "0")) {
var__main_mathtimeout = "false";
var__main_minput = "";
__main_cls();
__main_message(((string[])var__main_v)[54] ?? "", "1", "2", "0");
__main_delay("1");
__main_message(((string[])var__main_v)[55] ?? "", "1", "4", "0");
__main_message(((string[])var__main_v)[56] ?? "", "1", "5", "0");
__main_delay("2");
__main_message("          ", "1", "8", "0");
var__main_matht = "0";
counter = "1";
limit = 5;
// The loop runs index from 1 to 5, and counter holds the same value as text. The first four
// addends are printed with "+" and the fifth with " = ?". For example, addends 3, 7, 2, 9 and 5
// give matht "26".
index = double.Parse(counter, cul);
while (index <= limit) {
// rnd.Next(1, 10) excludes its upper bound, so each addend is 1 to 9 and the sum is at most 45.
addend = rnd.Next(1, 10).ToString(cul);
var__main_matht = (( var__main_matht == "" ? 0 : double.Parse(var__main_matht, cul) ) + ( addend == "" ? 0 : double.Parse(addend, cul) )).ToString(cul);
if( (( counter == "" ? 0 : double.Parse(counter, cul) ) < 5)) {
__main_message(addend + "+", "0", "0", "0");
}
else {
__main_message(addend + " = ?", "0", "0", "0");
}
index = index + 1;
counter = index.ToString(cul);
}
__main_message(((string[])var__main_v)[57] ?? "", "1", "11", "0");
__main_numberson("1", "1");
var__main_acceptnav = "true";
Application.DoEvents();
var__main_dateplus10 = System.DateTime.Now.AddSeconds(10).Ticks.ToString(cul);
return "";
}
if( LCompareEqual(var__main_mathtype, "1")) {
// A character is appended only if the key text is one character long and fewer than 4 characters
// have been entered. Longer keys such as "DEL" and "ENTER" fall through to their own checks.
if( LCompareEqual( "" + var__main_mathinput.Length, "1") && ( var__main_minput.Length < 4 )) {
var__main_minput = "" + var__main_minput + var__main_mathinput;
// The column is the length of prompt v[57] plus 1 on row 11, so the digits appear right after the
// prompt.
__main_message(var__main_minput, ((((string[])var__main_v)[57] ?? "").Length + 1).ToString(cul), "11", "0");
}
if( LCompareEqual(var__main_mathinput, "DEL")) {
if( var__main_minput.Length > 0) {
var__main_minput = this.Other.SubString(var__main_minput, 0, (int)  (var__main_minput.Length -  1) );
}
// The two trailing spaces overwrite the deleted character on screen.
__main_message("" + var__main_minput + "  ", ((((string[])var__main_v)[57] ?? "").Length + 1).ToString(cul), "11", "0");
}
if( LCompareEqual(var__main_mathinput, "ENTER")) {
// Lateness only changes the outcome of a correct answer. Correct and late shows v[59] and v[63]
// and then calls __main_victim. Correct and on time shows v[61] and redraws the map. A wrong
// answer always ends in __main_victim.
if( System.DateTime.Now.Ticks > ( var__main_dateplus10 == "" ? 0 : double.Parse(var__main_dateplus10, cul) )) {
var__main_mathtimeout = "true";
}
Application.DoEvents();
__main_cls();
if( CompareEqual(var__main_matht, var__main_minput)) {
__main_message(((string[])var__main_v)[58] ?? "", "1", "2", "0");
__main_delay("1");
if( var__main_mathtimeout.ToLower(cul) == "true") {
__main_message(((string[])var__main_v)[59] ?? "", "1", "4", "0");
__main_delay("1");
__main_message(((string[])var__main_v)[63] ?? "", "1", "6", "0");
__main_delay("2");
__main_victim();
return "";
}
__main_message(((string[])var__main_v)[61] ?? "", "1", "4", "0");
__main_delay("2");
__main_drawmap();
return "";
}
__main_message(((string[])var__main_v)[62] ?? "", "1", "2", "0");
__main_message(((string[])var__main_v)[63] ?? "", "1", "4", "0");
__main_delay("2");
__main_victim();
return "";
}
}
// Reached after a digit or "DEL" key, or for any other mathtype; it turns navigation back on. The
// "ENTER" path has already returned.
var__main_acceptnav = "true";
return "";
}
catch (Exception e)
{
ShowError(e, "__main_madmaths");
return "";
}
}

/// <summary>
/// Toggles the about panel. When it is shown, it is sized 320·m by 200·m at the left offset; on an
/// 800-wide screen that is 640 × 400 at x = 80.
/// </summary>
private string __main_butinfo_click(){
try {
if( var__main_infoon.ToLower(cul) == "true") {
__main_about.Visible = false;
var__main_infoon = "false";
}
else {
__main_about.Height = (int) (200*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_about.Top = 0;
__main_about.Left = (int) ( var__main_offsetx1 == "" ? 0 : double.Parse(var__main_offsetx1, cul) );
__main_about.Width = (int) (320*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul)));
__main_about.Visible = true;
var__main_infoon = "true";
__main_about.BringToFront();
MessageBox.Show("" + var__main_myversion + "\r\n" + "\r\n" + "http://www.nightmarepark.example"
, ((string[])var__main_v)[3] ?? "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
}
return "";
}
catch (Exception e)
{
ShowError(e, "__main_butinfo_click");
return "";
}
}

/// <summary>
/// Tap coordinates arrive as text. A tap is ignored while the about panel is on or while
/// var__main_acceptnav is "false".
/// </summary>
private string __main_form1_mouseup(string var__main_fx, string var__main_fy){
string heightSpan, zone, direction;
try {
if( var__main_infoon.ToLower(cul) == "true") {
return "";
}
if( LCompareEqual(var__main_acceptnav, "false")) {
return "";
}
// In states v[10] and v[11], a tap in the upper 200·m area moves stampx one step left or right by
// screen half. No step is taken while oldstampx differs from stampx. The clamps keep stampx from
// reaching 6 or 34.
if( CompareEqual(var__main_state, ((string[])var__main_v)[10] ?? "") || CompareEqual(var__main_state, ((string[])var__main_v)[11] ?? "")){
if( !CompareEqual(var__main_oldstampx, var__main_stampx)) {
return "";
}
if( (( var__main_fy == "" ? 0 : double.Parse(var__main_fy, cul) ) < (200*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul))))) {
if( (( var__main_fx == "" ? 0 : double.Parse(var__main_fx, cul) ) < System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2.0)) {
var__main_stampx = (( var__main_stampx == "" ? 0 : double.Parse(var__main_stampx, cul) ) - 1).ToString(cul);
}
else {
var__main_stampx = (( var__main_stampx == "" ? 0 : double.Parse(var__main_stampx, cul) ) + 1).ToString(cul);
}
if( LCompareEqual(var__main_stampx, "6")) {
var__main_stampx = "7";
}
if( LCompareEqual(var__main_stampx, "34")) {
var__main_stampx = "33";
}
}
}
// Navigation is turned off while a door is handled, so taps during __main_doors do nothing. The
// three zones passed to __main_inzone choose doors 1, 2 and 3.
if( LCompareEqual(var__main_state, "Doors")) {
var__main_acceptnav = "false";
if( __main_inzone(var__main_fx, var__main_fy, "7", "9", "11", "16").ToLower(cul) == "true") {
__main_doors("1", "1");
}
if( __main_inzone(var__main_fx, var__main_fy, "18", "9", "22", "16").ToLower(cul) == "true") {
__main_doors("1", "2");
}
if( __main_inzone(var__main_fx, var__main_fy, "29", "9", "33", "16").ToLower(cul) == "true") {
__main_doors("1", "3");
}
var__main_acceptnav = "true";
return "";
}
// Any state whose first five characters match those of v[12] gets here. Two diagonal tests split
// the 200·m-tall area into four quadrants.
if( this.Other.SubString(var__main_state, 0, 5) == this.Other.SubString(((string[])var__main_v)[12] ?? "", 0, 5)) {
var__main_acceptnav = "false";
var__main_x = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width.ToString(cul);
heightSpan = (200*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul))).ToString(cul);
zone = "0";
// Below the top-left-to-bottom-right diagonal adds 1 to the zone, and right of the other diagonal
// adds 2. This gives 0 = top, 1 = left, 2 = right and 3 = bottom. For example, with width 640,
// height 400 and a tap at (320, 390): 390 ≥ 200 adds 1, and 320 ≥ 10·640/400 = 16 adds 2, so the
// zone is 3.
if( (( var__main_fy == "" ? 0 : double.Parse(var__main_fy, cul) ) >= (( ( var__main_fx == "" ? 0 : double.Parse(var__main_fx, cul) ) * ( heightSpan == "" ? 0 : double.Parse(heightSpan, cul) ) ) / ( var__main_x == "" ? 0 : double.Parse(var__main_x, cul) )))) {
zone = "1";
}

if( (( var__main_fx == "" ? 0 : double.Parse(var__main_fx, cul) ) >= (( ( ( heightSpan == "" ? 0 : double.Parse(heightSpan, cul) ) - ( var__main_fy == "" ? 0 : double.Parse(var__main_fy, cul) ) ) * ( var__main_x == "" ? 0 : double.Parse(var__main_x, cul) ) ) / ( heightSpan == "" ? 0 : double.Parse(heightSpan, cul) )))) {
zone = (( zone == "" ? 0 : double.Parse(zone, cul) ) + 2).ToString(cul);
}

// The text after the v[12] prefix selects which multiplying variant receives the zone.
if( CompareEqual(var__main_state, (((string[])var__main_v)[12] ?? "") + "LURGI")) {
__main_multiplying("1", "*LURGI", zone);
}
if( CompareEqual(var__main_state, (((string[])var__main_v)[12] ?? "") + "ZIGZAGGERS")) {
__main_multiplying("1", "ZZIGZAGGERS", zone);
}
return "";
}
// The first tap on the title hides the language button, builds the maze and waits for movement
// taps.
if( LCompareEqual(var__main_state, "Title")) {
var__main_acceptnav = "false";
__main_butlang.Visible = false;
__main_cls();
Application.DoEvents();
__main_resetmap();
var__main_state = "AwaitingInput";
var__main_acceptnav = "true";
return "";
}
// These are the same quadrant tests as above, but with strict comparisons and only inside the
// upper area. The resulting direction (0 top, 1 left, 2 right, 3 bottom) goes to __main_moveguy,
// and var__main_y1 is incremented on each such tap.
if( LCompareEqual(var__main_state, "AwaitingInput")) {
if( (( var__main_fy == "" ? 0 : double.Parse(var__main_fy, cul) ) < (200*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul))))) {
var__main_x = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width.ToString(cul);
heightSpan = (200*(var__main_m == "" ? 0 : double.Parse(var__main_m, cul))).ToString(cul);
direction = "0";
if( (( var__main_fy == "" ? 0 : double.Parse(var__main_fy, cul) ) > (( ( var__main_fx == "" ? 0 : double.Parse(var__main_fx, cul) ) * ( heightSpan == "" ? 0 : double.Parse(heightSpan, cul) ) ) / ( var__main_x == "" ? 0 : double.Parse(var__main_x, cul) )))) {
direction = "1";
}

if( (( var__main_fx == "" ? 0 : double.Parse(var__main_fx, cul) ) > (( ( ( heightSpan == "" ? 0 : double.Parse(heightSpan, cul) ) - ( var__main_fy == "" ? 0 : double.Parse(var__main_fy, cul) ) ) * ( var__main_x == "" ? 0 : double.Parse(var__main_x, cul) ) ) / ( heightSpan == "" ? 0 : double.Parse(heightSpan, cul) )))) {
direction = (( direction == "" ? 0 : double.Parse(direction, cul) ) + 2).ToString(cul);
}

var__main_acceptnav = "false";
var__main_y1 = (( var__main_y1 == "" ? 0 : double.Parse(var__main_y1, cul) ) + 1).ToString(cul);
__main_moveguy(direction);
return "";
}
}
return "";
}
catch (Exception e)
{
ShowError(e, "__main_form1_mouseup");
return "";
}
}

/// <summary>
/// Builds the 40-column maze. Row 2 is the text from v[60]. The maze only lines up if that text is
/// exactly 40 characters, since the 25 rows must total the 1000 cells copied below.
/// </summary>
private string __main_resetmap(){
// Read as a 1-based column and row, (4, 14) is the first '#' of the row that begins with "IN".
// That fits underpos starting as the code of '#'.
double last, index;
try {
var__main_cursorx = "1";
var__main_cursory = "1";
var__main_underpos = ((int) "#"[0]).ToString(cul);
var__main_posx = "4";
var__main_posy = "14";
var__main_map = "                                        ";
var__main_map = "" + var__main_map + (((string[])var__main_v)[60] ?? "");
var__main_map += "                                        ";
var__main_map += "                                        ";
var__main_map += "                                        ";
var__main_map += "                                        ";
var__main_map += "                                        ";
var__main_map += "          ############                  ";
var__main_map += "          #   #   #  #                  ";
var__main_map += "          #   #   #  #                  ";
var__main_map += "          ############    ####          ";
var__main_map += "          #   #   #  #    #  #          ";
var__main_map += "          #   #   #  #    #  #          ";
var__main_map += "IN ########################  #          ";
var__main_map += "          #  #     #      #########EXIT ";
var__main_map += "          #  #     #      #   #         ";
var__main_map += "          #  #     #      #   #         ";
var__main_map += "          #  ##################         ";
var__main_map += "          #        #   #  #   #         ";
var__main_map += "          #        #   #  #   #         ";
var__main_map += "          #####################         ";
var__main_map += "                                        ";
var__main_map += "             NIGHTMARE PARK             ";
var__main_map += "                                        ";
var__main_map += "                                        ";
var__main_las = "0";
last = 999;
index = double.Parse(var__main_las, cul);
// Copies each of the 1000 map characters into scrn[0..999] as its character code in text form, so
// '#' is stored as "35" and a space as "32". var__main_las holds the index as text.
while (index <= last) {
((string[]) var__main_scrn)[(int) (var__main_las == "" ? 0 : double.Parse(var__main_las, cul) )] = ((int) this.Other.SubString(var__main_map, (int) (var__main_las == "" ? 0 : double.Parse(var__main_las, cul) )
, 1)[0]).ToString(cul);
index = double.Parse(var__main_las, cul) + 1;
var__main_las = index.ToString(cul);
}
__main_cls();
__main_drawmap();
return "";
}
catch (Exception e)
{
ShowError(e, "__main_resetmap");
return "";
}
}

/// <summary>
/// Passes the button's caption on as a key. The button hides itself only when hideafterpress is
/// "true"; __main_madmaths sets that flag to "false".
/// </summary>
private string __main_b26_click(){
try {
if( LCompareEqual(var__main_acceptnav, "false")) {
return "";
}
if( var__main_hideafterpress.ToLower(cul) == "true") {
__main_b26.Visible = false;
}
__main_keydown(__main_b26.Text);
return "";
}
catch (Exception e)
{
ShowError(e, "__main_b26_click");
return "";
}
}

private string __main_b06_click(){
try {
if( LCompareEqual(var__main_acceptnav, "false")) {
return "";
}
if( var__main_hideafterpress.ToLower(cul) == "true") {
__main_b06.Visible = false;
}
__main_keydown(__main_b06.Text);
return "";
}
catch (Exception e)
{
ShowError(e, "__main_b06_click");
return "";
}
}

/// <summary>
/// Unlike the digit buttons, this one never hides itself and always sends "DEL".
/// </summary>
private string __main_butdel_click(){
try {
if( LCompareEqual(var__main_acceptnav, "false")) {
return "";
}
Application.DoEvents();
__main_keydown("DEL");
return "";
}
catch (Exception e)
{
ShowError(e, "__main_butdel_click");
return "";
}
}

private string __main_b13_click(){
try {
if( LCompareEqual(var__main_acceptnav, "false")) {
return "";
}
if( var__main_hideafterpress.ToLower(cul) == "true") {
__main_b13.Visible = false;
}
__main_keydown(__main_b13.Text);
return "";
}
catch (Exception e)
{
ShowError(e, "__main_b13_click");
return "";
}
}

private string __main_b08_click(){
try {
if( LCompareEqual(var__main_acceptnav, "false")) {
return "";
}
if( var__main_hideafterpress.ToLower(cul) == "true") {
__main_b08.Visible = false;
}
__main_keydown(__main_b08.Text);
return "";
}
catch (Exception e)
{
ShowError(e, "__main_b08_click");
return "";
}
}

private string __main_readoptionsfromfile(){
string header = "";
string headerRaw = "";
string orientRaw = "";
string langRaw = "";
string isFile = "";
int resumePoint = 0;
try {
bool handleError = false;
if(err__main_readoptionsfromfile > 0) {
isFile = localVars[4];
langRaw = localVars[3];
orientRaw = localVars[2];
headerRaw = localVars[1];
header = localVars[0];
if(err__main_readoptionsfromfile == 1 ) {
err__main_readoptionsfromfile = 0;
handleError = true;
}
}

if (!handleError) {
// isFile stays "N" until the file is open and registered. If opening the file threw, the cleanup below
// does not touch htStreams.
isFile = "N";
resumePoint = 1;
htStreams.Add("_main_inir", new CStreamReader(System.IO.Path.Combine(b4pdir, b4pdir + "\\npark.ini"), System.Text.Encoding.ASCII));
isFile = "Y";
headerRaw = ((System.IO.StreamReader)htStreams["_main_inir"]).ReadLine();
header = headerRaw ?? "@eof@";
orientRaw = ((System.IO.StreamReader)htStreams["_main_inir"]).ReadLine();
var__main_optscrorient = orientRaw ?? "@eof@";
langRaw = ((System.IO.StreamReader)htStreams["_main_inir"]).ReadLine();
var__main_optlang = langRaw ?? "@eof@";
if(htStreams.Contains("_main_inir")) {
((IStream)htStreams["_main_inir"]).Close();
htStreams.Remove("_main_inir");
System.GC.Collect();
}
return "";
}

// Only the re-entry after an error reaches this point, and the fallback overwrites any option
// lines that had already been read.
if(LCompareEqual(isFile, "Y") && htStreams.Contains("_main_inir")) {
((IStream)htStreams["_main_inir"]).Close();
htStreams.Remove("_main_inir");
System.GC.Collect();
}
var__main_optscrorient = __main_pachscr.Orientation.ToString(cul);
var__main_optlang = "1";
return "";
}
catch (Exception e)
{
if(resumePoint > 0) {
lastError = e;
err__main_readoptionsfromfile = resumePoint;
this.localVars = new String[]{header, headerRaw, orientRaw, langRaw, isFile};
return __main_readoptionsfromfile();
}
ShowError(e, "__main_readoptionsfromfile");
return "";
}
}


#endregion //Subs - program code
}}

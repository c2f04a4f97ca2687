/*
 * Runs a program as one class: the static entry point builds the object, and its constructor sets
 * formats and the program directory, calls initialize, _globals and __main_app_start in that
 * order, then runs the message loop on shownForm if one was set. Program variables are string
 * fields read as numbers through the invariant culture, with an empty string counting as zero;
 * arrays sit in object fields and are cast back to string[] where used. Controls live in
 * htControls and open streams in htStreams, which ShowError and CloseProgram walk to pause timers
 * or tear everything down. Button handlers check acceptnav and pass the pressed button's text to
 * __main_keydown. Helper subs draw glyphs on a 40 by 25 grid and run a digit-guessing round.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.IO;
using Dbasic;
using Dbasic.EnhancedControls;

namespace Dbasic {
	public partial class b4p {
		public Dbasic.EnhancedControls.CEnhancedForm mainForm;
		public Dbasic.EnhancedControls.CEnhancedForm shownForm;
		/// <summary>
		/// Everything, including the form's message loop, runs inside the constructor, so Main
		/// returns only after Application.Run ends or startup fails.
		/// </summary>
		static void Main(string [] args) {
			new b4p(args);
		}
		/// <summary>
		/// Looks the control up by name. A control that handles its own events gets the handler
		/// directly; any other object, including null for an unknown name, goes to the
		/// CEnhancedObject helper together with its name.
		/// </summary>
		private void AddRuntimeEvent(string name, string eventName, string subName) {
			if (htControls[name] is IEnhancedControl) {
				((IEnhancedControl) htControls[name]).AddRunTimeEvent(eventName,subName);
			} else {
				CEnhancedObject.AddRunTimeEvent(htControls[name],name,eventName, subName);
			}
		}
		public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject;
		public System.Collections.CaseInsensitiveComparer caseNotCompare;
		public System.Collections.Comparer caseCompare;
		/// <summary>
		/// Treats an empty string and "0" as equal, because unset variables hold "" while numeric
		/// code reads "" as 0. CompareEqual("", "0") and CompareEqual("0", "") are true, but "0.0"
		/// against "" is false, since everything else is plain string equality.
		/// </summary>
		public bool CompareEqual(string lSide, string rSide) {
			if ((lSide == "" && rSide == "0") || (lSide == "0" && rSide == "")) {
				return true;
			} else {
				return (lSide == rSide);
			}
		}
		/// <summary>
		/// Only the left-empty case matches: LCompareEqual("", "0") is true and LCompareEqual("0",
		/// "") is false. With a literal on the right, an unset variable equals "0" and nothing
		/// else.
		/// </summary>
		public bool LCompareEqual(string lSide, string rSide) {
			if (lSide == "" && rSide == "0") {
				return true;
			} else {
				return (lSide == rSide);
			}
		}
		/// <summary>
		/// Mirror of LCompareEqual: only "0" on the left against "" on the right counts as a match.
		/// </summary>
		public bool RCompareEqual(string lSide, string rSide) {
			if (lSide == "0" && rSide == "") {
				return true;
			} else {
				return (lSide == rSide);
			}
		}
		public CCompareNumbers numbersCompare;
		public System.Drawing.Color transColor = System.Drawing.Color.Violet;
		public System.Drawing.SolidBrush foreBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Violet);

		/// <summary>
		/// Set once the program is closing; ShowError then returns at once, so no further error
		/// boxes appear during teardown.
		/// </summary>
		public bool quitFlag = false;
		Dbasic.Other Other;
		public System.Collections.Hashtable htSubs = new Hashtable();
		/// <summary>
		/// Maps control names to their objects. AddRuntimeEvent looks names up here, and ShowError
		/// and CloseProgram iterate every entry.
		/// </summary>
		public System.Collections.Hashtable htControls = new Hashtable();
		public System.Text.ASCIIEncoding ae = new System.Text.ASCIIEncoding();
		public string sender = "";
		private string[] localVars;
		public string dateFormat;
		public string timeFormat;
		public string b4pdir;
		private string cPPC;
		/// <summary>
		/// Values must implement IStream, since CloseProgram casts each one and calls Close.
		/// </summary>
		public System.Collections.Hashtable htStreams = new System.Collections.Hashtable();
		public System.Threading.Thread tdRunning;
		public System.Exception lastError;
		/// <summary>
		/// Every number parse and format below uses this culture, so decimals always use a point
		/// whatever the device locale.
		/// </summary>
		public static System.Globalization.CultureInfo cul = System.Globalization.CultureInfo.InvariantCulture;

		/// <summary>
		/// Returns true when the program should stop (already quitting, or the user chose No) and
		/// false when it carries on.
		/// </summary>
		public bool ShowError(System.Exception ex, string subName) {
			System.Windows.Forms.Cursor.Current = Cursors.Default;
			if (this.quitFlag) {
				return true;
			}
			// Only timers switched off here are turned back on; ones that were already off stay
			// off. Windows Forms timers keep ticking while a modal box pumps messages, so leaving
			// them on could raise more errors behind the dialog.
			System.Collections.ArrayList enabledTimers = new ArrayList();
			foreach(System.Collections.DictionaryEntry de in htControls) {
				// Disable timers
				Object o = de.Value;
				if (o is System.Windows.Forms.Timer && ((System.Windows.Forms.Timer) o).Enabled) {
					((System.Windows.Forms.Timer) o).Enabled = false;
					enabledTimers.Add(o);
				}
			}
			if (MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?","Basic4ppc",
				MessageBoxButtons.YesNo,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1) == DialogResult.No) {
				// Setting quitFlag before closing the main form means errors raised during the
				// close hit the early return above instead of showing another box.
				this.quitFlag =true;
				if (mainForm != null) {
					mainForm.Close();
				}
				return true;
			}
			foreach(System.Windows.Forms.Timer t in enabledTimers) {
				t.Enabled =true;
			}
			return false;
		}
		/// <summary>
		/// quitFlag is set first so that any error raised while forms close or objects are disposed
		/// is not reported.
		/// </summary>
		public void CloseProgram() {
			this.quitFlag = true;
			shownForm = null;
			if (CEnhancedObject.htObjectNames != null) {
				CEnhancedObject.htObjectNames.Clear();
			}
			foreach(System.Collections.DictionaryEntry de in htStreams) {
				IStream o = (IStream) de.Value;
				o.Close();
			}
			htStreams.Clear();
			// The main form is not closed here. Every other form is closed and every timer stopped
			// before the entry is disposed, and Dispose failures are ignored so one bad object
			// does not end the loop.
			foreach(System.Collections.DictionaryEntry de in htControls) {
				Object o = de.Value;
				if (o is CEnhancedForm && o != mainForm) {
					((CEnhancedForm) o).Close();
				} else if (o is System.Windows.Forms.Timer) {
					((System.Windows.Forms.Timer) o).Enabled = false;
				}
				try {
					if (o != null && o is IDisposable) {
						((IDisposable) o).Dispose();
					}
				} catch {}
			}
			// Clearing only after the loop avoids changing the table while it is being enumerated.
			htControls.Clear();
			GC.Collect();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}
		private String[]	var__main_args;
		public b4p(string [] args) {
			try {
				CEnhancedObject = new CEnhancedObject(this);
				Other = new Other(this);
				dateFormat = "MM/dd/yyyy";
				timeFormat = "HH:mm";
				this.tdRunning = Thread.CurrentThread;
				// CodeBase gives the assembly location as a URI, so the directory part still
				// carries the scheme prefix handled below.
				b4pdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
				cPPC = "true";
				// CodeBase is a URI; removing the six characters of "file:\" turns it into a plain
				// directory path. cPPC stays "true" only on Windows CE or when the path has no
				// file prefix. On Mono the prefix is "file:/", and removing "file:" leaves cPPC as it is.
				if (b4pdir.StartsWith(@"file:\")) {
					b4pdir = b4pdir.Remove(0,6);
					if (System.Environment.OSVersion.Platform != System.PlatformID.WinCE) {
						cPPC = "false";
					}
				}
				// For example "file:/opt/app" becomes "/opt/app", keeping the root slash.
				if (b4pdir.StartsWith("file:/")) b4pdir = b4pdir.Remove(0,5);
				var__main_args = args;
				// _globals allocates the arrays the start sub reads, so it must run before
				// __main_app_start.
				initialize();
				_globals();
				__main_app_start();
				if (shownForm != null) {
					
					// Blocks until the form closes; if no sub set shownForm, the constructor
					// returns without a message loop.
					System.Windows.Forms.Application.Run(shownForm);
				} // if shownForm
		
			} catch (Exception e) {
				// Any exception that escapes startup or the message loop ends up here as a single
				// load-error box.
				MessageBox.Show("Error loading program.\n" + e.Message, "Basic4ppc",
					MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
			}
		}
		/// <summary>
		/// Control fields have no initializer and must be assigned before any sub touches them;
		/// otherwise the NullReferenceException is caught and reported by that sub's ShowError
		/// call.
		/// </summary>
		private CEnhancedForm			__main_form1;
		private CEnhancedImageButton		__main_butlang;
		private CEnhancedImageButton		__main_butrotate;
		private CEnhancedImage			__main_about;
		private CEnhancedImageButton		__main_butenter;
		private CEnhancedImageButton		__main_butdel;
		private CEnhancedImageButton		__main_butexit;
		private CEnhancedImageButton		__main_butinfo;
		private CEnhancedButton		__main_b26;
		private CEnhancedButton		__main_b25;
		private CEnhancedButton		__main_b24;
		private CEnhancedButton		__main_b23;
		private CEnhancedButton		__main_b22;
		private CEnhancedButton		__main_b21;
		private CEnhancedButton		__main_b20;
		private CEnhancedButton		__main_b19;
		private CEnhancedButton		__main_b18;
		private CEnhancedButton		__main_b17;
		private CEnhancedButton		__main_b16;
		private CEnhancedButton		__main_b15;
		private CEnhancedButton		__main_b14;
		private CEnhancedButton		__main_b13;
		private CEnhancedButton		__main_b12;
		private CEnhancedButton		__main_b11;
		private CEnhancedButton		__main_b10;
		private CEnhancedButton		__main_b09;
		private CEnhancedButton		__main_b08;
		private CEnhancedButton		__main_b07;
		private CEnhancedButton		__main_b06;
		private CEnhancedButton		__main_b05;
		private CEnhancedButton		__main_b04;
		private CEnhancedButton		__main_b03;
		private CEnhancedButton		__main_b02;
		private CEnhancedButton		__main_b01;
		private System.Collections.ArrayList		__main_imagelist2;
		private System.Collections.ArrayList		__main_imagelist1;
		private CEnhancedImage		__main_logo;
		private pachScreen.pachScreen		__main_pachscr;
		private FormLib.FormLib		__main_objformlib;
		/// <summary>
		/// These hold arrays created in _globals and are cast to string[] at each use, so they must
		/// not be read before _globals runs.
		/// </summary>
		private object var__main_v;
		private object var__main_scrn;
		private object var__main_tmparray;
		private object var__main_tmpscreen;
		private object var__main_craz;
		private object var__main_drz;
		private object var__main_arr;
		private int err__main_readoptionsfromfile = 0;

		/// <summary>
		/// Shows the logo and hides buttons b01 to b26 plus enter and delete; the language, rotate,
		/// exit and info buttons are left as they are.
		/// </summary>
		private string __main_buttonsoff() { 
			try {
				__main_logo.Visible = true;
				__main_b01.Visible = false;
				__main_b02.Visible = false;
				__main_b03.Visible = false;
				__main_b04.Visible = false;
				__main_b05.Visible = false;
				__main_b06.Visible = false;
				__main_b07.Visible = false;
				__main_b08.Visible = false;
				__main_b09.Visible = false;
				__main_b10.Visible = false;
				__main_b11.Visible = false;
				__main_b12.Visible = false;
				__main_b13.Visible = false;
				__main_b14.Visible = false;
				__main_b15.Visible = false;
				__main_b16.Visible = false;
				__main_b17.Visible = false;
				__main_b18.Visible = false;
				__main_b19.Visible = false;
				__main_b20.Visible = false;
				__main_b21.Visible = false;
				__main_b22.Visible = false;
				__main_b23.Visible = false;
				__main_b24.Visible = false;
				__main_b25.Visible = false;
				__main_b26.Visible = false;
				__main_butenter.Visible = false;
				__main_butdel.Visible = false;return "";
			} catch (Exception ex) {
				// The error is reported under the sub's name. ShowError's return value is ignored,
				// so the sub returns "" either way.
				ShowError(ex,"__main_buttonsoff");
				return "";
			}}
		/// <summary>
		/// Ignores presses while acceptnav is "false"; an unset acceptnav holds "" and does not
		/// block. When hideafterpress is "true" in any letter case the button hides itself, and
		/// then its caption goes to __main_keydown as the key.
		/// </summary>
		private string __main_b05_click() { 
			try {
				if ((LCompareEqual(var__main_acceptnav,"false"))) { 
					return "";}
				if ((var__main_hideafterpress.ToLower(cul) == "true")) { 
					__main_b05.Visible = false;} 
				__main_keydown((__main_b05.Text));return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_b05_click");
				return "";
			}}
		/// <summary>
		/// Program variables start as "". Numeric code reads them as (x == "") ? 0 :
		/// double.Parse(x, cul), so "" acts as 0, and results are written back with ToString(cul).
		/// </summary>
		private string var__main_oldunderpos = "";
		private string var__main_minput = "";
		private string var__main_multiy = "";
		private string var__main_imgsize = "";
		private string var__main_d3 = "";
		private string var__main_mathtimeout = "";
		private string var__main_y1 = "";
		private string var__main_las = "";
		private string var__main_crx = "";
		private string var__main_ascsub = "";
		private string var__main_initialdate = "";
		private string var__main_dateplus10 = "";
		private string var__main_memoryanswer = "";
		private string var__main_infoon = "";
		private string var__main_offsetx2 = "";
		private string var__main_c2 = "";
		private string var__main_posx = "";
		private string var__main_optscrorient = "";
		private string var__main_r = "";
		private string var__main_memorycodepos = "";
		private string var__main_d1 = "";
		private string var__main_oldstampx = "";
		private string var__main_doublesize = "";
		private string var__main_offsetx1 = "";
		private string var__main_gamd = "";
		private string var__main_putbackorient = "";
		private string var__main_cursorx = "";
		private string var__main_ginput = "";
		private string var__main_c7 = "";
		private string var__main_multit1 = "";
		private string var__main_multicount = "";
		private string var__main_e1 = "";
		private string var__main_dateplus60 = "";
		private string var__main_gama = "";
		private string var__main_multix = "";
		private string var__main_e4 = "";
		private string var__main_rvson = "";
		private string var__main_d2 = "";
		private string var__main_acceptnav = "";
		private string var__main_c4 = "";
		private string var__main_multixtmp = "";
		private string var__main_scrompguessede4 = "";
		private string var__main_oldposy = "";
		private string var__main_oldposx = "";
		private string var__main_c8 = "";
		private string var__main_scrompguessede1 = "";
		private string var__main_scrompn = "";
		private string var__main_c3 = "";
		private string var__main_c5 = "";
		private string var__main_memorycode = "";
		private string var__main_map = "";
		private string var__main_playerchar = "";
		private string var__main_optlang = "";
		private string var__main_p = "";
		private string var__main_p1 = "";
		private string var__main_multiytmp = "";
		private string var__main_grnd = "";
		private string var__main_m = "";
		private string var__main_posy = "";
		private string var__main_myversion = "";
		private string var__main_scrompguessede2 = "";
		private string var__main_hideafterpress = "";
		private string var__main_e2 = "";
		private string var__main_state = "";
		private string var__main_cursory = "";
		private string var__main_multib = "";
		private string var__main_gamb = "";
		private string var__main_multispread = "";
		private string var__main_gname = "";
		private string var__main_c1 = "";
		private string var__main_underpos = "";
		private string var__main_matht = "";
		private string var__main_x = "";
		private string var__main_j = "";
		private string var__main_crn = "";
		private string var__main_c6 = "";
		private string var__main_stampx = "";
		/// <summary>
		/// The sizes fix the valid indexes: v has 0 to 86, tmpscreen has 0 to 1000 so the 1-based
		/// fill loop in __main_scromp fits, and arr is two-dimensional, 3 by 141. Running this
		/// again replaces every array with a fresh one full of nulls.
		/// </summary>
		private string _globals() { 
			var__main_myversion = "v1.04";
			var__main_v = new String[87];
			var__main_scrn = new String[1000];
			var__main_tmparray = new String[50];
			var__main_tmpscreen = new String[1001];
			var__main_craz = new String[27];
			var__main_drz = new String[6];
			var__main_arr = new String[3,141];return "";}
		/// <summary>
		/// One shared generator. Next(0, 9) returns 0 to 8 and never 9, which __main_scromp relies
		/// on because 9 marks a digit already guessed.
		/// </summary>
		private System.Random rnd = new Random();
		/// <summary>
		/// b22 follows the same pattern, so its caption reaches __main_keydown unless acceptnav is
		/// "false".
		/// </summary>
		private string __main_b22_click() { 
			try {
				if ((LCompareEqual(var__main_acceptnav,"false"))) { 
					return "";}
				if ((var__main_hideafterpress.ToLower(cul) == "true")) { 
					__main_b22.Visible = false;} 
				__main_keydown((__main_b22.Text));return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_b22_click");
				return "";
			}}
		/// <summary>
		/// Toggles the language: "1" becomes "2", and any other value, including an unset "",
		/// becomes "1", so the first press runs __main_langenglish.
		/// </summary>
		private string __main_butlang_click() { 
			try {
				if (LCompareEqual(var__main_optlang,"1")) {
					var__main_optlang = "2";
				} else {
					var__main_optlang = "1";
				}
				if (LCompareEqual(var__main_optlang,"1")) {
					__main_langenglish();
				}
				if (LCompareEqual(var__main_optlang,"2")) {
					__main_langgerman();
				}
				__main_butlang.Visible = false;
				// acceptnav is "false" before the title redraw, so button handlers return early
				// during it. __main_title sets it back to "true" itself, and the last line sets it
				// again after saving.
				var__main_acceptnav = "false";
				__main_title();
				__main_saveoptionstofile();
				var__main_acceptnav = "true";return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_butlang_click");
				return "";
			}}
		/// <summary>
		/// Resets to the title state with input blocked. hideafterpress becomes "0", which is not
		/// "true", so buttons stay visible after a press until another sub changes it.
		/// </summary>
		private string __main_setupvars() { 
			try {
				var__main_hideafterpress = "0";
				__main_buttonsoff();
				var__main_p1 = "32768";
				var__main_p = "32768";
				var__main_y1 = "0";
				var__main_r = "0";
				var__main_state = "Title";
				var__main_acceptnav = "false";
				var__main_rvson = "false";
				// The player character is the single char U+008D; __main_scromp pokes its code,
				// 141, as a string.
				var__main_playerchar = '\u008D'.ToString(cul);
				var__main_ascsub = "0";return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_setupvars");
				return "";
			}}
		/// <summary>
		/// Draws one glyph from imagelist2 at the text cursor and then advances the cursor. If
		/// ascsub is positive, a request for code 35 draws image ascsub instead.
		/// </summary>
		private string __main_ascimgr(string var__main_asccharr) { 
			try {
				if (((((var__main_ascsub == "") ? 0 : double.Parse(var__main_ascsub,cul)) >  0) && LCompareEqual(var__main_asccharr,"35"))) {
					var__main_asccharr = var__main_ascsub;} 
				// Cells are 1-based and imgsize pixels square, with offsetx1 added to x. The four
				// values are the cell's left, top, right and bottom edges: cursorx 3, cursory 2,
				// imgsize 8 and offsetx1 4 give 20, 8, 28 and 16.
				__main_form1.drawImage(__main_form1.foreGraphics,Other.GetBitmapFromString(__main_imagelist2[(int) ((var__main_asccharr == "") ? 0 : double.Parse(var__main_asccharr,cul))]),(int) ((((var__main_cursorx == "") ? 0 : double.Parse(var__main_cursorx,cul)) - 1) *  ((var__main_imgsize == "") ? 0 : double.Parse(var__main_imgsize,cul)) +  ((var__main_offsetx1 == "") ? 0 : double.Parse(var__main_offsetx1,cul))),(int) ((((var__main_cursory == "") ? 0 : double.Parse(var__main_cursory,cul)) - 1) *  ((var__main_imgsize == "") ? 0 : double.Parse(var__main_imgsize,cul))),(int) (((var__main_cursorx == "") ? 0 : double.Parse(var__main_cursorx,cul)) *  ((var__main_imgsize == "") ? 0 : double.Parse(var__main_imgsize,cul)) +  ((var__main_offsetx1 == "") ? 0 : double.Parse(var__main_offsetx1,cul))),(int) (((var__main_cursory == "") ? 0 : double.Parse(var__main_cursory,cul)) *  ((var__main_imgsize == "") ? 0 : double.Parse(var__main_imgsize,cul))));
				var__main_cursorx = (((var__main_cursorx == "") ? 0 : double.Parse(var__main_cursorx,cul)) + 1).ToString(cul);
				// Columns run from 1 to 40, and after column 40 the cursor wraps to column 1 of
				// the next row. Rows stop at 25: moving past it keeps the cursor on row 25, so
				// later output overwrites that row.
				if (LCompareEqual(var__main_cursorx,"41")) {
					var__main_cursorx = "1";
					var__main_cursory = (((var__main_cursory == "") ? 0 : double.Parse(var__main_cursory,cul)) + 1).ToString(cul);
					if (LCompareEqual(var__main_cursory,"26")) {
						var__main_cursory = "25";
					}
				}return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_ascimgr");
				return "";
			}}
		/// <summary>
		/// Runs one step of a guessing round keyed by sstate. "0", or an unset "", sets up a new
		/// round; a positive value checks the key in sind against three hidden digits. The first
		/// character of scromptype supplies the code stored in d1 to d3, and the rest becomes the
		/// state name shown in the heading.
		/// </summary>
		private string __main_scromp(string var__main_sstate,string var__main_scromptype,string var__main_sind) { 
			try {
				string firstChar = Other.SubString(var__main_scromptype,0,1);
				string typeName = Other.SubString(var__main_scromptype,1,(int) (var__main_scromptype.Length - 1));
				var__main_state = typeName;
				if (LCompareEqual(var__main_sstate,"0")) {
					string counter = "1";
					double limit = 1000;
					double index = double.Parse(counter,cul);
					// Fills tmpscreen[1] to tmpscreen[1000] with "32"; index 0 is left untouched.
					while (index <= limit) {
						((string[]) var__main_tmpscreen)[(int) ((counter == "") ? 0 : double.Parse(counter,cul))] = "32";
						index = index + 1;
						counter = index.ToString(cul);
					}
					var__main_scrompn = "1";
					__main_cls();
					__main_message((((string[]) var__main_v)[37] ?? "") + (typeName.ToUpper(cul)) + "!","1","2","0");
					__main_message(((string[]) var__main_v)[38] ?? "","1","4","0");
					// Three digits from 0 to 8, possibly repeated. The guessed copies start equal
					// to them and are turned to "9" as each one is found.
					var__main_e1 = rnd.Next(0,9).ToString(cul);
					var__main_e2 = rnd.Next(0,9).ToString(cul);
					var__main_e4 = rnd.Next(0,9).ToString(cul);
					var__main_scrompguessede1 = var__main_e1;
					var__main_scrompguessede2 = var__main_e2;
					var__main_scrompguessede4 = var__main_e4;
					var__main_d1 = ((int) firstChar [0]).ToString(cul);
					var__main_d2 = ((int) firstChar [0]).ToString(cul);
					var__main_d3 = ((int) firstChar [0]).ToString(cul);
					// The player char code goes to 33306, the same address that ends the round
					// when c1 equals it further down.
					__main_poke("33306",((int) var__main_playerchar [0]).ToString(cul),"0");
					var__main_c1 = "32937";
					var__main_c2 = "32946";
					var__main_c3 = "32955";
					var__main_c4 = "33297";
					var__main_c5 = "33315";
					var__main_c6 = "33657";
					var__main_c7 = "33666";
					var__main_c8 = "33675";
					var__main_hideafterpress = "true";
					__main_numberson("0","0");
					__main_b10.Visible = false;
				}
				if ((((var__main_sstate == "") ? 0 : double.Parse(var__main_sstate,cul)) >  0)) {
					// CompareEqual is used, so a key of "" matches a hidden "0". If e1 and e2 are
					// both 3, pressing 3 marks both at once.
					if (CompareEqual(var__main_sind,var__main_scrompguessede1)) {
						var__main_scrompguessede1 = "9";
					}
					if (CompareEqual(var__main_sind,var__main_scrompguessede2)) {
						var__main_scrompguessede2 = "9";
					}
					if (CompareEqual(var__main_sind,var__main_scrompguessede4)) {
						var__main_scrompguessede4 = "9";
					}
					// Once all three are marked, the text in v[39] is shown, the map is redrawn
					// and the sub returns before the shrink step.
					if ((LCompareEqual(var__main_scrompguessede1,"9") && (LCompareEqual(var__main_scrompguessede2,"9") && LCompareEqual(var__main_scrompguessede4,"9")))) {
						__main_cls();
						__main_message(((string[]) var__main_v)[39] ?? "","1","2","0");
						__main_delay("2");
						__main_drawmap();
						return "";
					} else {
						// Blanks the d value for each hidden digit the key matches. Pressing the
						// same key again only sets the same "32" again.
						if (CompareEqual(var__main_sind,var__main_e1)) {
							var__main_d1 = "32";
						}
						if (CompareEqual(var__main_sind,var__main_e2)) {
							var__main_d2 = "32";
						}
						if (CompareEqual(var__main_sind,var__main_e4)) {
							var__main_d3 = "32";
						}
					}
				}
				// Runs on every call that gets this far, setup included. Afterwards a c1 equal to
				// 33306 ends the round through __main_victim.
				__main_shrinkscromp(((int) firstChar [0]).ToString(cul));
				if (LCompareEqual(var__main_c1,"33306")) {
					__main_cls();
					__main_message(((string[]) var__main_v)[40] ?? "","1","2","0");
					__main_delay("2");
					__main_victim();
					return "";
				}
				// Input is reopened only when the round goes on; the v[39] and __main_victim paths
				// return without setting it.
				var__main_acceptnav = "true";return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_scromp");
				return "";
			}}
		/// <summary>
		/// Draws the title screen and then reopens input. rvson is "true" only around the v[3]
		/// heading calls, so only those calls see it set.
		/// </summary>
		private string __main_title() { 
			try {
				var__main_state = "Title";
				__main_cls();
				string counter = "1";
				double limit = 14;
				double index = double.Parse(counter,cul);
				// Fourteen calls with char U+0096, the second argument running 1 to 14 and the
				// third fixed at "2".
				while (index <= limit) {
					__main_message('\u0096'.ToString(cul),counter,"2","0");
					index = index + 1;
					counter = index.ToString(cul);
				}
				var__main_rvson = "true";
				__main_message((((string[]) var__main_v)[3] ?? "").ToUpper(cul),"1","3","0");
				var__main_rvson = "false";
				__main_message(((string[]) var__main_v)[4] ?? "","1","5","0");
				__main_message(((string[]) var__main_v)[5] ?? "","1","6","0");
				__main_message(((string[]) var__main_v)[6] ?? "","1","7","0");
				__main_message(((string[]) var__main_v)[7] ?? "","1","8","0");
				__main_message(((string[]) var__main_v)[8] ?? "","1","9","0");
				__main_message(((string[]) var__main_v)[9] ?? "","1","13","0");
				__main_delay("1");
				counter = "1";
				limit = 14;
				index = double.Parse(counter,cul);
				// The same char again, with the second argument running 6 to 19 and the third
				// fixed at "17".
				while (index <= limit) {
					__main_message('\u0096'.ToString(cul),(5 + ((counter == "") ? 0 : double.Parse(counter,cul))).ToString(cul),"17","0");
					index = index + 1;
					counter = index.ToString(cul);
				}
				var__main_rvson = "true";
				var__main_las = "1";
				limit = 5;
				index = double.Parse(var__main_las,cul);
				// Uses the field las as the counter and rereads it on each pass. The heading is
				// drawn five times, with the third argument running 18 to 22, and las is left at
				// "6".
				while (index <= limit) {
					__main_message((((string[]) var__main_v)[3] ?? "").ToUpper(cul),"6",(17 + ((var__main_las == "") ? 0 : double.Parse(var__main_las,cul))).ToString(cul),"0");
					index = double.Parse(var__main_las,cul);
					index = index + 1;
					var__main_las = index.ToString(cul);
				}
				var__main_rvson = "false";
				// The language button is made visible here; __main_butlang_click hides it again
				// when pressed.
				__main_butlang.Visible = true;
				var__main_acceptnav = "true";return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_title");
				return "";
			}}
		/// <summary>
		/// Same handler pattern for b02: blocked while acceptnav is "false", an optional self-hide,
		/// then its text goes to __main_keydown.
		/// </summary>
		private string __main_b02_click() { 
			try {
				if ((LCompareEqual(var__main_acceptnav,"false"))) { 
					return "";}
				if ((var__main_hideafterpress.ToLower(cul) == "true")) { 
					__main_b02.Visible = false;} 
				__main_keydown((__main_b02.Text));return "";
			} catch (Exception ex) {
				ShowError(ex,"__main_b02_click");
				return "";
			}}
	}
}

/*
 * Builds the game's message table in German or English, runs the death-ray and crusher hazard
 * scenes, routes on-screen button presses to whichever scene is active, draws character tiles onto
 * a 40-column grid, and toggles screen orientation. Every number is held as a string, parsed with
 * double.Parse under the culture in cul, and an empty string is read as 0. The scenes share
 * several fields. The string array var__main_v holds the texts, looked up by fixed index.
 * var__main_state names the scene that keydown dispatches to. var__main_acceptnav gates button
 * input while a scene handler runs. Every method catches its own exceptions, passes them to
 * ShowError with its name, and returns "".
 */
using System;
using Dbasic;
using Dbasic.EnhancedControls;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;
namespace Dbasic
{
    public partial class b4p
    {
        /// <summary>
        /// Fills var__main_v slots 0 to 86 with German texts, on the same index layout as
        /// __main_langenglish, so callers such as the death-ray and crusher scenes read a message
        /// by number whatever the language. Slot 86 holds "N" here, the letter __main_turnbackon
        /// tests to re-show button b14, where the English table has "L". Any slot added in one
        /// language needs the same index in the other.
        /// </summary>
        private string __main_langgerman()
        {
            try
            {
                ((string[])var__main_v)[(int)(0)] = "";
                ((string[])var__main_v)[(int)(1)] = "Entschuldigung. Nur fuer Windows Mobile PDA.";
                ((string[])var__main_v)[(int)(2)] = "Ihre Schirmentschliessung ist ungestuetzt. Klicken OK zum ausgang.";
                ((string[])var__main_v)[(int)(3)] = "Nightmare Park";
                ((string[])var__main_v)[(int)(4)] = "DER KUERZESTE WEG MAG NICHT DAS BESTE";
                ((string[])var__main_v)[(int)(5)] = "SEIN.";
                ((string[])var__main_v)[(int)(6)] = "NUR UMZIEHE NORD, SUED ODER OST.";
                ((string[])var__main_v)[(int)(7)] = " ";
                ((string[])var__main_v)[(int)(8)] = "AUFENTHALT AUF DER BAHN.";
                ((string[])var__main_v)[(int)(9)] = "'ABANDON HOPE ALL YE WHO ENTER...'";
                ((string[])var__main_v)[(int)(10)] = "EINE EINHOERNER-STAMPEDE";
                ((string[])var__main_v)[(int)(11)] = "STECHENDE PFEILE";
                ((string[])var__main_v)[(int)(12)] = "SICH VERVIELFAELTIGENDE ";
                ((string[])var__main_v)[(int)(13)] = "DU BIST IN DEN ABGRUND GEFALLEN!";
                ((string[])var__main_v)[(int)(14)] = "DU HAST UEBERLEBT...";
                ((string[])var__main_v)[(int)(15)] = "DIESES MAL...";
                ((string[])var__main_v)[(int)(16)] = "Nehmen sie das spiel heraus?";
                ((string[])var__main_v)[(int)(17)] = "Exit?";
                ((string[])var__main_v)[(int)(18)] = "NIGHTMARE PARK HAT EIN NEUES OPFER!";
                ((string[])var__main_v)[(int)(19)] = "TODES-STRAHLEN! BLEIBE RUHIG UND HOFFE!";
                ((string[])var__main_v)[(int)(20)] = "SIE HABEN 1 MIN. ZUM ERRECHEN DES EXIT!";
                ((string[])var__main_v)[(int)(21)] = "KNAPP DRAN VORBEI!";
                ((string[])var__main_v)[(int)(22)] = "ZERSTRAHLT!";
                ((string[])var__main_v)[(int)(23)] = "UMGEBRACHT VON ";
                ((string[])var__main_v)[(int)(24)] = "ENTKOMMEN!";
                ((string[])var__main_v)[(int)(25)] = "STAMPFER! NUR 1 BUCHSTABE STOPPT SIE!";
                ((string[])var__main_v)[(int)(26)] = "ZERSTAMPFT!";
                ((string[])var__main_v)[(int)(27)] = "ES HAGELT WIDERHAKEN!";
                ((string[])var__main_v)[(int)(28)] = "KREUZE DEINE FINGER!";
                ((string[])var__main_v)[(int)(29)] = "DANEBEN!";
                ((string[])var__main_v)[(int)(30)] = "AUSGELOESCHT!";
                ((string[])var__main_v)[(int)(31)] = "DIE TUEREN!";
                ((string[])var__main_v)[(int)(32)] = "HINTER EINER VERHUNGERT EINE LOEWE!";
                ((string[])var__main_v)[(int)(33)] = "WAEHLE!";
                ((string[])var__main_v)[(int)(34)] = "LOEWE";
                ((string[])var__main_v)[(int)(35)] = "DER LOEWE ISST BEGEISTERT!";
                ((string[])var__main_v)[(int)(36)] = "VERMOEGEN HAT AUF IHNEN GELAECHELT!";
                ((string[])var__main_v)[(int)(37)] = "UMGEBEN DURCH ";
                ((string[])var__main_v)[(int)(38)] = "SUCH DIE ZAHL 0-8 DIE SIE BESIEGT!";
                ((string[])var__main_v)[(int)(39)] = "GLUECK GEHABT!";
                ((string[])var__main_v)[(int)(40)] = "ZERMATSCHT!";
                ((string[])var__main_v)[(int)(41)] = "DER EGOZENTRISCHE GORILLA!";
                ((string[])var__main_v)[(int)(42)] = "SAG' IHM SEINEN NAMEN ODER...!";
                ((string[])var__main_v)[(int)(43)] = "EIN BLITZ WIRD DEN NAMEN BELEUCHTEN!";
                ((string[])var__main_v)[(int)(44)] = "WIE HEISSE ICH?";
                ((string[])var__main_v)[(int)(45)] = "DAS IST...";
                ((string[])var__main_v)[(int)(46)] = "GRRR! RICHTIG!";
                ((string[])var__main_v)[(int)(47)] = "FALSCH! MAMPF!... SCHLUCK!... WUERG!...";
                ((string[])var__main_v)[(int)(48)] = "DER MANISCHE ERINNERUNGS-TESTER!";
                ((string[])var__main_v)[(int)(49)] = "ERINNERE DICH DARAN, UM IHN ZU BERUHIGEN";
                ((string[])var__main_v)[(int)(50)] = "WIE LAUTETE DER BUCHSTABE ";
                ((string[])var__main_v)[(int)(51)] = "VERKEHRT! DU WIRST NIE MEHR DENKEN!";
                ((string[])var__main_v)[(int)(52)] = "SCHWEIN GEHABT!";
                ((string[])var__main_v)[(int)(53)] = "VORTEX NIMMT SIE ZURUECK ZU DEM ANFANG!";
                ((string[])var__main_v)[(int)(54)] = "DER VERRUECKTE MATHEMATIKER!";
                ((string[])var__main_v)[(int)(55)] = "DU HAST 10 SEKUNDEN ZEIT ZUR";
                ((string[])var__main_v)[(int)(56)] = "BEANTWORTUNG DER FOLGENDEN FRAGE:";
                ((string[])var__main_v)[(int)(57)] = "IHRE ANTWORT? ";
                ((string[])var__main_v)[(int)(58)] = "RICHTIG...";
                ((string[])var__main_v)[(int)(59)] = "ABER DU BRAUCHTEST ZU LANGE!";
                ((string[])var__main_v)[(int)(60)] = "      N, S ODER O ?                     ";
                ((string[])var__main_v)[(int)(61)] = "DU BIST DEM TOD ENTGANGEN!";
                ((string[])var__main_v)[(int)(62)] = "FALSCH!";
                ((string[])var__main_v)[(int)(63)] = "BEREITE DICH AUF DEINEN TOD VOR!";
                ((string[])var__main_v)[(int)(64)] = "DER GEWALITAETIGE SPIELER!";
                ((string[])var__main_v)[(int)(65)] = "ER FORDERT DICH ZUM WUERFELN EINER";
                ((string[])var__main_v)[(int)(66)] = "HOEHER ODER NIEDEREN ZAHL ALS SEINER.";
                ((string[])var__main_v)[(int)(67)] = "";
                ((string[])var__main_v)[(int)(68)] = "UNVORTEILHAFTERWEISE SAGT ER NIGHT,";
                ((string[])var__main_v)[(int)(69)] = "WELCHES VON BEIDEN, BIS ES ZU SPAET IST!";
                ((string[])var__main_v)[(int)(70)] = "WETTEINSATZ IST DEIN LEBEN!!!";
                ((string[])var__main_v)[(int)(71)] = "ER WIRFT...";
                ((string[])var__main_v)[(int)(72)] = " UND ";
                ((string[])var__main_v)[(int)(73)] = "VERSUCHT DU EINEN HOEHEREN ODER";
                ((string[])var__main_v)[(int)(74)] = "NIEDRIGEREN WURF (H OR N)?";
                ((string[])var__main_v)[(int)(75)] = "DU HAST GEWORFEN...";
                ((string[])var__main_v)[(int)(76)] = "DIE WETTE WAR, ER WURDE ";
                ((string[])var__main_v)[(int)(77)] = "WENIGER WURFEN!";
                ((string[])var__main_v)[(int)(78)] = "MEHR WURFEN!";
                ((string[])var__main_v)[(int)(79)] = "VERDAMMT! DU HAS GEWONNEN!";
                ((string[])var__main_v)[(int)(80)] = "AHA! DU HAST VERLOREN!";
                ((string[])var__main_v)[(int)(81)] = "VERMEIDEN SIE ODER KOMMEN SIE UM!";
                ((string[])var__main_v)[(int)(82)] = "GETRAMPELT!";
                ((string[])var__main_v)[(int)(83)] = "GESTOCHEN!";
                ((string[])var__main_v)[(int)(84)] = "UEBERLEBT!";
                ((string[])var__main_v)[(int)(85)] = "H";
                ((string[])var__main_v)[(int)(86)] = "N";
                return "";
            }
            catch (Exception ex)
            {
                // The method name is passed on for the error report, and "" is returned on failure
                // as well, so callers cannot tell success from failure by the result.
                ShowError(ex, "__main_langgerman");
                return "";
            }
        }
        /// <summary>
        /// Fires five diagonal death-ray pairs across a 40-column grid with the player fixed at
        /// column 20, row 12. When any ray passes through that cell, the player is sent to
        /// __main_victim; otherwise the map is redrawn. var__main_tmpscreen records which cells a
        /// ray has already crossed, so an overlap is drawn with a different glyph. var__main_drz
        /// stores the chosen start columns so that no two pairs share one.
        /// </summary>
        private string __main_deathrays()
        {
            string var__main_c = "";
            string var__main_e = "";
            string var__main_f = "";
            string var__main_m = "";
            string var__main_s = "";
            string var__main_x = "";
            string var__main_y = "";
            string var__main_z = "";
            string var__main_d = "";
            string var__main_i = "";
            try
            {
                ((string[])var__main_drz)[(int)(0)] = "0";
                // Hit flag, kept as the text "false" or "true"; either ray loop sets it and the
                // ending at the bottom is chosen from it.
                var__main_x = "false";
                __main_cls();
                __main_message(((string[])var__main_v)[19] ?? "", "1", "3", "0");
                var__main_d = "1";
                // Resets occupancy cells 1 to 1000. A cell index is column + (row - 1) * 40, so 21
                // rows need at most 39 + 20 * 40 = 839, which stays within this range.
                while (((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) <= 1000d)
                {
                    ((string[])var__main_tmpscreen)[(int)((var__main_d == "" ? 0 : double.Parse(var__main_d, cul)))] = "0";
                    var__main_d = (((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) + 1).ToString(cul);
                }
                var__main_d = "1";
                // Clears the five start-column slots so that stale columns from an earlier run do
                // not cause false duplicates in the scan below.
                while (((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) <= 5d)
                {
                    ((string[])var__main_drz)[(int)((var__main_d == "" ? 0 : double.Parse(var__main_d, cul)))] = "0";
                    var__main_d = (((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) + 1).ToString(cul);
                }
                __main_delay("2");
                __main_cls();
                // The player glyph is placed at column 20, row 12, the cell both hit checks below
                // test.
                __main_message(var__main_playerchar, "20", "12", "0");
                var__main_i = "1";
                // One pass per ray pair. i advances only at the bottom of the loop, so a rejected
                // duplicate column retries the same i.
                while (((var__main_i == "" ? 0 : double.Parse(var__main_i, cul))) <= 5d)
                {
                    var__main_y = "0";
                    // Random.Next excludes its upper bound, so the start column is 5 to 19.
                    var__main_d = rnd.Next(5, 20).ToString(cul);
                    var__main_c = "1";
                    // Scans the columns already stored in slots 1 to i for the new candidate. Slot
                    // i itself still holds "0" from the reset, and a candidate is never below 5,
                    // so that slot cannot match.
                    while (((var__main_c == "" ? 0 : double.Parse(var__main_c, cul))) <= ((var__main_i == "" ? 0 : double.Parse(var__main_i, cul))))
                    {
                        var__main_z = ((string[])var__main_drz)[(int)(((var__main_c == "" ? 0 : double.Parse(var__main_c, cul))))];
                        if (CompareEqual(var__main_d, (var__main_z == null ? "" : var__main_z)))
                        {
                            // Setting c to i makes the increment below push c past i, which ends
                            // the scan at the first duplicate found.
                            var__main_c = var__main_i;
                            var__main_y = "1";
                        }
                        var__main_c = (((var__main_c == "" ? 0 : double.Parse(var__main_c, cul))) + 1).ToString(cul);
                    }
                    // Draws a new random column for the same i. The loop ends only once five
                    // distinct columns have been accepted.
                    if (LCompareEqual(var__main_y, "1"))
                    {
                        continue;
                    }
                    ((string[])var__main_drz)[(int)(((var__main_i == "" ? 0 : double.Parse(var__main_i, cul))))] = var__main_d;
                    // The second ray of the pair starts 20 columns to the right and runs
                    // down-left. With d = 7, the two rays start at columns 7 and 27.
                    var__main_s = (((var__main_d == "" ? 0 : double.Parse(var__main_d, cul)) + 20)).ToString(cul);
                    var__main_m = "1";
                    // First ray, running down-right: one row per step for 21 rows, with the column
                    // advancing by one each row.
                    while (((var__main_m == "" ? 0 : double.Parse(var__main_m, cul))) <= 21d)
                    {
                        if (((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) < (40d))
                        {
                            // Looks up whether this cell was already crossed. With d = 10 and m =
                            // 3, the index is 10 + 2 * 40 = 90.
                            var__main_e = ((string[])var__main_tmpscreen)[(int)((((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) + (((var__main_m == "" ? 0 : double.Parse(var__main_m, cul))) - 1) * 40))];
                            // Draws an untouched cell with glyph 129 and an already-crossed cell
                            // with glyph 241, then marks the cell as used. A later ray crossing it
                            // therefore shows 241.
                            if (LCompareEqual((var__main_e == null ? "" : var__main_e), "0"))
                            {
                                __main_message(((char)(129)).ToString(cul), (var__main_d == "" ? 0 : double.Parse(var__main_d, cul)).ToString(cul), (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)).ToString(cul), "0");
                            }
                            else
                            {
                                __main_message(((char)(241)).ToString(cul), (var__main_d == "" ? 0 : double.Parse(var__main_d, cul)).ToString(cul), (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)).ToString(cul), "0");
                            }
                            ((string[])var__main_tmpscreen)[(int)((((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) + (((var__main_m == "" ? 0 : double.Parse(var__main_m, cul))) - 1) * 40))] = "1";
                        }
                        // Tested on the current cell before d advances. The first ray reaches row
                        // 12 at column start + 11, so only a start column of 9 hits the player.
                        if (LCompareEqual(var__main_d, "20"))
                        {
                            if (LCompareEqual(var__main_m, "12"))
                            {
                                var__main_x = "true";
                            }
                        }
                        var__main_d = (((var__main_d == "" ? 0 : double.Parse(var__main_d, cul))) + 1).ToString(cul);
                        // The 30 ms pause between cells animates the ray. DoEvents keeps the
                        // window painting and processing input while the loop runs.
                        Thread.Sleep(30);Application.DoEvents();
                        var__main_m = (((var__main_m == "" ? 0 : double.Parse(var__main_m, cul))) + 1).ToString(cul);
                    }
                    var__main_m = "1";
                    // Second ray, running down-left from column s, one row per step for 21 rows.
                    while (((var__main_m == "" ? 0 : double.Parse(var__main_m, cul))) <= 21d)
                    {
                        if (((var__main_s == "" ? 0 : double.Parse(var__main_s, cul))) > (0d))
                        {
                            var__main_f = ((string[])var__main_tmpscreen)[(int)((((var__main_s == "" ? 0 : double.Parse(var__main_s, cul))) + (((var__main_m == "" ? 0 : double.Parse(var__main_m, cul))) - 1) * 40))];
                            if (LCompareEqual((var__main_f == null ? "" : var__main_f), "0"))
                            {
                                __main_message(((char)(128)).ToString(cul), (var__main_s == "" ? 0 : double.Parse(var__main_s, cul)).ToString(cul), (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)).ToString(cul), "0");
                            }
                            else
                            {
                                __main_message(((char)(241)).ToString(cul), (var__main_s == "" ? 0 : double.Parse(var__main_s, cul)).ToString(cul), (var__main_m == "" ? 0 : double.Parse(var__main_m, cul)).ToString(cul), "0");
                            }
                            ((string[])var__main_tmpscreen)[(int)((((var__main_s == "" ? 0 : double.Parse(var__main_s, cul))) + (((var__main_m == "" ? 0 : double.Parse(var__main_m, cul))) - 1) * 40))] = "1";
                        }
                        Thread.Sleep(30);Application.DoEvents();
                        // s stands at start + 20 - 11 on row 12, so a start column of 11 sends
                        // this ray through the player's cell.
                        if (LCompareEqual(var__main_s, "20"))
                        {
                            if (LCompareEqual(var__main_m, "12"))
                            {
                                var__main_x = "true";
                            }
                        }
                        var__main_s = (((var__main_s == "" ? 0 : double.Parse(var__main_s, cul))) - 1).ToString(cul);
                        var__main_m = (((var__main_m == "" ? 0 : double.Parse(var__main_m, cul))) + 1).ToString(cul);
                    }
                    var__main_i = (((var__main_i == "" ? 0 : double.Parse(var__main_i, cul))) + 1).ToString(cul);
                }
                __main_cls();
                // After all five pairs, a miss shows slot 21 and returns to the map. A hit shows
                // slot 22 and passes to __main_victim.
                if (LCompareEqual(var__main_x, "false"))
                {
                    __main_message(((string[])var__main_v)[21] ?? "", "1", "2", "0");
                    __main_delay("2");
                    __main_drawmap();
                }
                else
                {
                    if (LCompareEqual(var__main_x, "true"))
                    {
                        __main_message(((string[])var__main_v)[22] ?? "", "1", "2", "0");
                        __main_delay("2");
                        __main_victim();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_deathrays");
            }
            return "";
        }
        /// <summary>
        /// Handler for button b10; the b01, b04 and b14 handlers follow the same steps. The
        /// button's caption text is the key passed on to __main_keydown.
        /// </summary>
        private string __main_b10_click()
        {
            try
            {
                // While a scene handler is running, acceptnav is "false", and a press arriving
                // then is dropped rather than dispatched a second time.
                if (LCompareEqual(var__main_acceptnav, "false"))
                {
                    return "";
                }
                // Compared without regard to case. When set, the pressed button disappears, which
                // in the crusher scene keeps a letter from being guessed twice.
                if (var__main_hideafterpress.ToLower(cul) == "true")
                {
                    __main_b10.Visible = false;
                }
                __main_keydown(__main_b10.Text);
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_b10_click");
                return "";
            }
        }
        /// <summary>
        /// Sends a key to the handler of the active scene, named by var__main_state. Each handler
        /// is called with "1" as its first argument, the in-progress call, as opposed to the setup
        /// call. acceptnav is lowered for the duration of the handler so that click handlers ignore
        /// presses made while it runs. The tests are separate ifs rather than an else chain, so the
        /// state is tested again after each handler returns.
        /// </summary>
        private string __main_keydown(string var__main_key)
        {
            try
            {
                if (LCompareEqual(var__main_state, "Crusher"))
                {
                    var__main_acceptnav = "false";
                    __main_crusher("1", var__main_key);
                }
                if (LCompareEqual(var__main_state, "NAJJERS"))
                {
                    var__main_acceptnav = "false";
                    // NAJJERS and BLABBERS both go to the same __main_scromp handler; only the
                    // label passed differs. For BLABBERS the label is prefixed with glyph 170.
                    __main_scromp("1", "#NAJJERS", var__main_key);
                }
                if (LCompareEqual(var__main_state, "BLABBERS"))
                {
                    var__main_acceptnav = "false";
                    __main_scromp("1", ((char)(170)).ToString(cul) + "BLABBERS", var__main_key);
                }
                if (LCompareEqual(var__main_state, "Gorilla"))
                {
                    var__main_acceptnav = "false";
                    __main_gorilla("1", var__main_key);
                }
                if (LCompareEqual(var__main_state, "MadMaths"))
                {
                    var__main_acceptnav = "false";
                    __main_madmaths("1", var__main_key);
                }
                if (LCompareEqual(var__main_state, "Memory"))
                {
                    var__main_acceptnav = "false";
                    __main_memory("1", var__main_key);
                }
                if (LCompareEqual(var__main_state, "Gambler"))
                {
                    var__main_acceptnav = "false";
                    __main_gambler("1", var__main_key);
                }
                // Input is re-enabled on every path that does not throw, including when no state
                // matched and the key was ignored.
                var__main_acceptnav = "true";
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_keydown");
                return "";
            }
        }
        /// <summary>
        /// Resets layout values. imgsize is the tile edge in pixels that __main_ascimg multiplies
        /// cursor positions by, so 8 gives a 40-column row 320 pixels wide plus offsetx1.
        /// </summary>
        private string __main_setupinitialvars()
        {
            try
            {
                var__main_offsetx1 = "0";
                var__main_offsetx2 = "0";
                var__main_m = "1";
                var__main_imgsize = "8";
                var__main_doublesize = "false";
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_setupinitialvars");
                return "";
            }
        }
        /// <summary>
        /// Switches between Landscape and LandscapeFlipped, taking the current orientation's string
        /// form of "1" as the sign to flip. The new setting is saved right away.
        /// </summary>
        private string __main_butrotate_click()
        {
            try
            {
                if (((__main_pachscr.Orientation).ToString(cul)) == "1")
                {
                    __main_pachscr.Orientation = pachScreen.Orientations.LandscapeFlipped;
                }
                else
                {
                    __main_pachscr.Orientation = pachScreen.Orientations.Landscape;
                }
                // The option is stored as the orientation's string form and written through
                // __main_saveoptionstofile, which is why it persists across runs.
                var__main_optscrorient = ((__main_pachscr.Orientation).ToString(cul));
                __main_saveoptionstofile();
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_butrotate_click");
                return "";
            }
        }
        /// <summary>
        /// Same gate, hide and forward sequence as the b10 handler, for button b04.
        /// </summary>
        private string __main_b04_click()
        {
            try
            {
                if (LCompareEqual(var__main_acceptnav, "false"))
                {
                    return "";
                }
                if (var__main_hideafterpress.ToLower(cul) == "true")
                {
                    __main_b04.Visible = false;
                }
                __main_keydown(__main_b04.Text);
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_b04_click");
                return "";
            }
        }
        /// <summary>
        /// Same gate, hide and forward sequence as the b10 handler, for button b14.
        /// </summary>
        private string __main_b14_click()
        {
            try
            {
                if (LCompareEqual(var__main_acceptnav, "false"))
                {
                    return "";
                }
                if (var__main_hideafterpress.ToLower(cul) == "true")
                {
                    __main_b14.Visible = false;
                }
                __main_keydown(__main_b14.Text);
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_b14_click");
                return "";
            }
        }
        /// <summary>
        /// Makes buttons visible again after hideafterpress may have hidden them. A keyh of "H"
        /// restores b08, and keyl restores b12 for "L" or b14 for "N". These match the higher/lower
        /// letters that the English and German tables keep in slots 85 and 86.
        /// </summary>
        private string __main_turnbackon(string var__main_keyh, string var__main_keyl)
        {
            try
            {
                if (LCompareEqual(var__main_keyh, "H"))
                {
                    __main_b08.Visible = true;
                }
                if (LCompareEqual(var__main_keyl, "L"))
                {
                    __main_b12.Visible = true;
                }
                if (LCompareEqual(var__main_keyl, "N"))
                {
                    __main_b14.Visible = true;
                }
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_turnbackon");
                return "";
            }
        }
        /// <summary>
        /// Runs the crusher scene. A call with crstate "0" draws the scene, picks a secret letter
        /// from A to Z and advances the crusher once. A call with crstate "1", coming from
        /// __main_keydown, checks the guessed key and then advances the crusher one row.
        /// var__main_crn is the crusher's current row; when it passes 22, reaching the player on
        /// row 23, the player is crushed.
        /// </summary>
        private string __main_crusher(string var__main_crstate, string var__main_crusherchar)
        {
            string var__main_letter = "";
            string var__main_r = "";
            try
            {
                var__main_letter = "0";
                // Setup. Setting the state here is what makes later key presses reach this method
                // through __main_keydown.
                if (LCompareEqual(var__main_crstate, "0"))
                {
                    var__main_state = "Crusher";
                    var__main_crx = "0";
                    var__main_crn = "0";
                    __main_cls();
                    __main_message(((string[])var__main_v)[25] ?? "", "1", "1", "0");
                    var__main_r = "1";
                    // Glyph 150 across row 2 forms the top edge, and glyph 149 across row 24
                    // further down forms the floor, with the player on row 23 between them.
                    while (((var__main_r == "" ? 0 : double.Parse(var__main_r, cul))) <= 40d)
                    {
                        __main_message(((char)(150)).ToString(cul), var__main_r, "2", "0");
                        var__main_r = (((var__main_r == "" ? 0 : double.Parse(var__main_r, cul))) + 1).ToString(cul);
                    }
                    __main_message(var__main_playerchar, "20", "23", "0");
                    var__main_r = "1";
                    while (((var__main_r == "" ? 0 : double.Parse(var__main_r, cul))) <= 40d)
                    {
                        __main_message(((char)(149)).ToString(cul), var__main_r, "24", "0");
                        var__main_r = (((var__main_r == "" ? 0 : double.Parse(var__main_r, cul))) + 1).ToString(cul);
                    }
                    // Turns on hiding of pressed buttons, so each guessed letter button disappears
                    // and cannot be chosen twice.
                    var__main_hideafterpress = "true";
                    __main_alphaon("0", "0");
                    // Random.Next excludes its upper bound, so the secret is 1 to 26, one value
                    // per letter A to Z.
                    var__main_crx = rnd.Next(1, 26 + 1).ToString(cul);
                    // Setup does not return, so execution falls through to the advance below and
                    // the crusher starts at row 4.
                    var__main_crn = "3";
                }
                if (LCompareEqual(var__main_crstate, "1"))
                {
                    // Maps the key's first character code to a letter number: 'A' (65) gives 1 and
                    // 'Z' (90) gives 26. The "ENTER" key sent by __main_butenter_click is read by
                    // its 'E' and gives 5.
                    var__main_letter = (((int)(var__main_crusherchar[0])) - 64d).ToString(cul);
                    // A correct guess is checked before the advance, so it ends the scene without
                    // moving the crusher again.
                    if (CompareEqual(var__main_letter, var__main_crx))
                    {
                        __main_cls();
                        __main_message(((string[])var__main_v)[24] ?? "", "1", "2", "0");
                        __main_delay("2");
                        __main_drawmap();
                        return "";
                    }
                }
                // Each wrong guess lowers the crusher one row. From row 4 after setup, the k-th
                // wrong guess brings it to row 4 + k, so the 19th wrong guess reaches row 23 and
                // crushes the player.
                var__main_crn = (((var__main_crn == "" ? 0 : double.Parse(var__main_crn, cul))) + 1).ToString(cul);
                // Redraws the row just left as a body row with the "$" pattern, then draws the
                // crusher's leading edge as a blank bar on the new row. rvson is switched on only
                // around that bar and switched off again so that later messages draw normally.
                __main_message("          $              $          ", "3", (((var__main_crn == "" ? 0 : double.Parse(var__main_crn, cul))) - 1).ToString(cul), "0");
                var__main_rvson = "true";
                __main_message("                                    ", "3", var__main_crn, "0");
                var__main_rvson = "false";
                if (((var__main_crn == "" ? 0 : double.Parse(var__main_crn, cul))) > (22d))
                {
                    __main_cls();
                    __main_message(((string[])var__main_v)[26] ?? "", "1", "2", "0");
                    __main_delay("2");
                    __main_victim();
                    return "";
                }
                // Re-enables input for the next guess. __main_keydown also sets this once the call
                // returns.
                var__main_acceptnav = "true";
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_crusher");
                return "";
            }
        }
        private string __main_b01_click()
        {
            try
            {
                if (LCompareEqual(var__main_acceptnav, "false"))
                {
                    return "";
                }
                if (var__main_hideafterpress.ToLower(cul) == "true")
                {
                    __main_b01.Visible = false;
                }
                __main_keydown(__main_b01.Text);
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_b01_click");
                return "";
            }
        }
        /// <summary>
        /// Draws one glyph image, chosen by index in the image list, at the text cursor on a
        /// 40-by-25 grid, then moves the cursor on like a character terminal. Cursor positions are
        /// 1-based cells; offsetx1 shifts the whole grid horizontally.
        /// </summary>
        private string __main_ascimg(string var__main_ascchar)
        {
            try
            {
                // When a substitute index is set above 0, glyph 35 is drawn with that image
                // instead. With ascsub at 0 or empty, glyph 35 is drawn as itself.
                if ((((var__main_ascsub == "" ? 0 : double.Parse(var__main_ascsub, cul))) > (0d)) && LCompareEqual(var__main_ascchar, "35"))
                {
                    var__main_ascchar = var__main_ascsub;
                }
                // The corner values passed are ((cursorx-1)*imgsize+offsetx1, (cursory-1)*imgsize)
                // and (cursorx*imgsize+offsetx1, cursory*imgsize). With imgsize 8, offset 0 and
                // cursor (3, 2), they come to (16, 8) and (24, 16).
                __main_form1.drawImage(__main_form1.foreGraphics, Other.GetBitmapFromString(__main_imagelist1[(int)(((var__main_ascchar == "" ? 0 : double.Parse(var__main_ascchar, cul))))]), (int)(((((((var__main_cursorx == "" ? 0 : double.Parse(var__main_cursorx, cul))) - 1) * (var__main_imgsize == "" ? 0 : double.Parse(var__main_imgsize, cul))) + (var__main_offsetx1 == "" ? 0 : double.Parse(var__main_offsetx1, cul))))), (int)(((((var__main_cursory == "" ? 0 : double.Parse(var__main_cursory, cul))) - 1) * (var__main_imgsize == "" ? 0 : double.Parse(var__main_imgsize, cul)))), (int)((((var__main_cursorx == "" ? 0 : double.Parse(var__main_cursorx, cul))) * (var__main_imgsize == "" ? 0 : double.Parse(var__main_imgsize, cul)) + (var__main_offsetx1 == "" ? 0 : double.Parse(var__main_offsetx1, cul)))), (int)((((var__main_cursory == "" ? 0 : double.Parse(var__main_cursory, cul))) * (var__main_imgsize == "" ? 0 : double.Parse(var__main_imgsize, cul)))));
                var__main_cursorx = (((var__main_cursorx == "" ? 0 : double.Parse(var__main_cursorx, cul))) + 1).ToString(cul);
                // Passing column 40 wraps to column 1 of the next row.
                if (LCompareEqual(var__main_cursorx, "41"))
                {
                    var__main_cursorx = "1";
                    var__main_cursory = (((var__main_cursory == "" ? 0 : double.Parse(var__main_cursory, cul))) + 1).ToString(cul);
                    // The row is held at 25 rather than scrolling, so text that runs past the last
                    // row keeps overwriting row 25.
                    if (LCompareEqual(var__main_cursory, "26"))
                    {
                        var__main_cursory = "25";
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_ascimg");
                return "";
            }
        }
        /// <summary>
        /// Sends the fixed key "ENTER" to the active scene. It uses the same acceptnav gate as the
        /// letter buttons but never hides itself.
        /// </summary>
        private string __main_butenter_click()
        {
            try
            {
                if (LCompareEqual(var__main_acceptnav, "false"))
                {
                    return "";
                }
                // Lets pending window messages run, such as the button's own repaint, before the
                // scene handler takes over.
                Application.DoEvents();
                __main_keydown("ENTER");
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_butenter_click");
                return "";
            }
        }
        /// <summary>
        /// Fills var__main_v with the English texts, on the same index layout as __main_langgerman.
        /// Slots 85 and 86 hold the higher/lower answer letters "H" and "L" that __main_turnbackon
        /// tests.
        /// </summary>
        private string __main_langenglish()
        {
            try
            {
                ((string[])var__main_v)[(int)(0)] = "";
                ((string[])var__main_v)[(int)(1)] = "Sorry, this game only runs on a Windows Mobile PDA.";
                ((string[])var__main_v)[(int)(2)] = "Sorry, your screen resolution is unsupported. Click OK to exit.";
                ((string[])var__main_v)[(int)(3)] = "Nightmare Park";
                ((string[])var__main_v)[(int)(4)] = "THE SHORTEST ROUTE MAY NOT BE THE BEST.";
                ((string[])var__main_v)[(int)(5)] = "";
                ((string[])var__main_v)[(int)(6)] = "YOU MAY ONLY MOVE NORTH, SOUTH OR EAST.";
                ((string[])var__main_v)[(int)(7)] = "";
                ((string[])var__main_v)[(int)(8)] = "STAY ON THE PATH.";
                ((string[])var__main_v)[(int)(9)] = "ABANDON HOPE ALL YE WHO ENTER...";
                ((string[])var__main_v)[(int)(10)] = "STAMPEDING UNICORNS";
                ((string[])var__main_v)[(int)(11)] = "STINGERS";
                ((string[])var__main_v)[(int)(12)] = "MULTIPLYING ";
                ((string[])var__main_v)[(int)(13)] = "YOU FELL INTO THE ABYSS!";
                ((string[])var__main_v)[(int)(14)] = "YOU BEAT THE PARK THIS TIME...";
                ((string[])var__main_v)[(int)(15)] = "BUT NEXT TIME...";
                ((string[])var__main_v)[(int)(16)] = "Are you sure you wish to exit?";
                ((string[])var__main_v)[(int)(17)] = "Exit?";
                ((string[])var__main_v)[(int)(18)] = "NIGHTMARE PARK CLAIMS ANOTHER VICTIM!";
                ((string[])var__main_v)[(int)(19)] = "DEATH RAYS! KEEP STILL AND HOPE!";
                ((string[])var__main_v)[(int)(20)] = "YOU HAVE ONE MINUTE TO REACH THE EXIT!";
                ((string[])var__main_v)[(int)(21)] = "A NEAR THING!";
                ((string[])var__main_v)[(int)(22)] = "ZAPPED BY DEATH RAYS!";
                ((string[])var__main_v)[(int)(23)] = "SMITTEN BY ";
                ((string[])var__main_v)[(int)(24)] = "ESCAPED!";
                ((string[])var__main_v)[(int)(25)] = "CRUSHER! ONLY ONE LETTER WILL STOP IT!";
                ((string[])var__main_v)[(int)(26)] = "CRUSHED!";
                ((string[])var__main_v)[(int)(27)] = "HAIL OF BARBS!";
                ((string[])var__main_v)[(int)(28)] = "CROSS YOUR FINGERS!";
                ((string[])var__main_v)[(int)(29)] = "MISSED!";
                ((string[])var__main_v)[(int)(30)] = "EXTERMINATED!";
                ((string[])var__main_v)[(int)(31)] = "THE DOORS!";
                ((string[])var__main_v)[(int)(32)] = "BEHIND ONE IS A STARVING LION!";
                ((string[])var__main_v)[(int)(33)] = "CHOOSE!";
                ((string[])var__main_v)[(int)(34)] = "LION!";
                ((string[])var__main_v)[(int)(35)] = "THE LION FEEDS ENTHUSIASTICALLY!";
                ((string[])var__main_v)[(int)(36)] = "FORTUNE HAS SMILED ON YOU!";
                ((string[])var__main_v)[(int)(37)] = "SURROUNDED BY ";
                ((string[])var__main_v)[(int)(38)] = "FIND NUMBERS BETWEEN 0-8 TO VANQUISH!";
                ((string[])var__main_v)[(int)(39)] = "LUCKY!";
                ((string[])var__main_v)[(int)(40)] = "SCROMP!";
                ((string[])var__main_v)[(int)(41)] = "THE EGOTISTICAL GORILLA!";
                ((string[])var__main_v)[(int)(42)] = "TELL HIM HIS NAME OR BE SKINNED ALIVE!";
                ((string[])var__main_v)[(int)(43)] = "A FLASH OF LIGHT REVEALS IT BRIEFLY!  ";
                ((string[])var__main_v)[(int)(44)] = "WHAT'S MY NAME?";
                ((string[])var__main_v)[(int)(45)] = "DAT IS... ";
                ((string[])var__main_v)[(int)(46)] = "GRRR! RIGHT!";
                ((string[])var__main_v)[(int)(47)] = "WRONG!   RIP!... CRACK!... SQUASH!...";
                ((string[])var__main_v)[(int)(48)] = "MANIACAL MEMORY TESTER!";
                ((string[])var__main_v)[(int)(49)] = "MEMORISE THIS TO PACIFY HIM!";
                ((string[])var__main_v)[(int)(50)] = "WHAT WAS LETTER ";
                ((string[])var__main_v)[(int)(51)] = "WRONG!   IT'S CURTAINS FOR YOU!";
                ((string[])var__main_v)[(int)(52)] = "FLUKE!";
                ((string[])var__main_v)[(int)(53)] = "A VORTEX TAKES YOU BACK TO THE START!";
                ((string[])var__main_v)[(int)(54)] = "THE MAD MATHEMATICIAN!";
                ((string[])var__main_v)[(int)(55)] = "YOU HAVE 10 SECONDS TO ANSWER THE";
                ((string[])var__main_v)[(int)(56)] = "FOLLOWING QUESTION CORRECTLY:-";
                ((string[])var__main_v)[(int)(57)] = "WHAT IS YOUR ANSWER? ";
                ((string[])var__main_v)[(int)(58)] = "CORRECT...";
                ((string[])var__main_v)[(int)(59)] = "BUT YOU TOOK TOO LONG!";
                ((string[])var__main_v)[(int)(60)] = "      N, S OR E ?                       ";
                ((string[])var__main_v)[(int)(61)] = "YOU HAVE CHEATED DEATH!";
                ((string[])var__main_v)[(int)(62)] = "WRONG!";
                ((string[])var__main_v)[(int)(63)] = "PREPARE TO DIE!";
                ((string[])var__main_v)[(int)(64)] = "THE GRUESOME GAMBLER!";
                ((string[])var__main_v)[(int)(65)] = "HE CHALLENGES YOU TO THROW A";
                ((string[])var__main_v)[(int)(66)] = "HIGHER OR LOWER DICE ROLL.";
                ((string[])var__main_v)[(int)(67)] = "";
                ((string[])var__main_v)[(int)(68)] = "UNFORTUNATELY, HE WON'T SAY";
                ((string[])var__main_v)[(int)(69)] = "WHICH UNTIL AFTER YOU THROW!";
                ((string[])var__main_v)[(int)(70)] = "YOUR LIFE IS THE STAKE!!!";
                ((string[])var__main_v)[(int)(71)] = "HE THROWS...";
                ((string[])var__main_v)[(int)(72)] = " AND ";
                ((string[])var__main_v)[(int)(73)] = "WILL YOU TRY FOR A HIGHER";
                ((string[])var__main_v)[(int)(74)] = "OR LOWER SCORE (H OR L)?";
                ((string[])var__main_v)[(int)(75)] = "YOU THROW...";
                ((string[])var__main_v)[(int)(76)] = "THE BET WAS THAT HE WOULD SCORE ";
                ((string[])var__main_v)[(int)(77)] = "LESS!";
                ((string[])var__main_v)[(int)(78)] = "MORE!";
                ((string[])var__main_v)[(int)(79)] = "CURSES! YOU WIN!";
                ((string[])var__main_v)[(int)(80)] = "AHA! YOU LOSE!";
                ((string[])var__main_v)[(int)(81)] = "DODGE THEM OR PERISH!";
                ((string[])var__main_v)[(int)(82)] = "TRAMPLED!";
                ((string[])var__main_v)[(int)(83)] = "STUNG!";
                ((string[])var__main_v)[(int)(84)] = "SURVIVED!";
                ((string[])var__main_v)[(int)(85)] = "H";
                ((string[])var__main_v)[(int)(86)] = "L";
                // The method returns "" both on success and, through the catch below, on failure.
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "__main_langenglish");
                return "";
            }
        }
    }
}

/*
 * Runs one round of a scrolling hazard sequence: two rows of random column values in arr move up
 * the screen one row per outer step, while a stamp is drawn in a fixed band at column stampx. The
 * method seeds arr, shows intro messages, then animates until an entry reaching the stamp's band
 * matches stampx or the steps run out. A hit ends with __main_victim and the end of the steps with
 * __main_drawmap. Every path returns an empty string, including the error path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dbasic
{
	public partial class b4p
	{
		private string __main_stampeding(string var__main_stamptype, string var__main_stampbug)
		{
			// cell reads null (an unset array entry) and empty text as 0.
			Func<string, double> cell = text => text == null ? 0d : double.Parse(text == "" ? "0" : text, cul);

			// Draws one tile whose column comes from arr[line, index] and whose row is rowText;
			// with an imgsize of 10 and an offsetx1 of 5, tile "12" on row 3 covers (125,30) to
			// (135,40).
			Action<Bitmap, int, int, string> drawTile = (bitmap, line, index, rowText) =>
			{
				string tile = ((string[,])var__main_arr)[line, index];
				double size = ParseNumber(var__main_imgsize);
				double offset = ParseNumber(var__main_offsetx1);
				__main_form1.drawImage(__main_form1.foreGraphics, bitmap,
					(int)(cell(tile) * size + offset),
					(int)(ParseNumber(rowText) * size),
					(int)(cell(tile) * size + size + offset),
					(int)(ParseNumber(rowText) * size + size));
			};

			// Draws at column columnText across the vertical band between rows top and bottom,
			// with no array lookup.
			Action<Bitmap, string, double, double> drawStamp = (bitmap, columnText, top, bottom) =>
			{
				double size = ParseNumber(var__main_imgsize);
				double offset = ParseNumber(var__main_offsetx1);
				__main_form1.drawImage(__main_form1.foreGraphics, bitmap,
					(int)(ParseNumber(columnText) * size + offset),
					(int)(size * top),
					(int)(ParseNumber(columnText) * size + size + offset),
					(int)(size * bottom));
			};

			try
			{
				var__main_acceptnav = "true";
				var__main_stampx = "19";
				var__main_oldstampx = "19";

				string columnText = "1";
				double columnValue = double.Parse(columnText, cul);
				// Resets columns 1 to 140 of rows 1 and 2 to "0", so arr needs at least 3 by 141
				// slots; entries left at "0" draw at column 0.
				while (columnValue <= 140d)
				{
					string lineText = "1";
					double lineValue = double.Parse(lineText, cul);
					while (lineValue <= 2d)
					{
						((string[,])var__main_arr)[(int)ParseNumber(lineText), (int)ParseNumber(columnText)] = "0";
						lineValue = lineValue + 1d;
						lineText = lineValue.ToString(cul);
					}
					columnValue = columnValue + 1d;
					columnText = columnValue.ToString(cul);
				}

				columnText = "20";
				columnValue = double.Parse(columnText, cul);
				// Row 1 gets columns 7 to 20 and row 2 gets 21 to 33, because Random.Next excludes
				// its upper bound, so the two rows never share a value.
				while (columnValue <= 106d)
				{
					((string[,])var__main_arr)[1, (int)ParseNumber(columnText)] = rnd.Next(7, 21).ToString(cul);
					((string[,])var__main_arr)[2, (int)ParseNumber(columnText)] = rnd.Next(21, 34).ToString(cul);
					columnValue = columnValue + 1d;
					columnText = columnValue.ToString(cul);
				}

				var__main_state = var__main_stamptype;
				__main_cls();
				__main_message(var__main_stamptype + "!", "1", "2", "0");
				__main_delay("1");
				__main_message(((string[])var__main_v)[81] ?? "", "1", "4", "0");
				__main_delay("2");
				__main_cls();

				string stepText = "2";
				double stepValue = double.Parse(stepText, cul);
				// Each step shows window entries step+1 to step+18 on screen rows 1 to 18, so
				// entries move up one row per step.
				while (stepValue <= 106d)
				{
					string rowText = "1";
					double rowValue = double.Parse(rowText, cul);
					while (rowValue <= 18d)
					{
						// Erases what this row showed on the previous step, index step-1+row,
						// before drawing the new entry.
						int passed = (int)(ParseNumber(stepText) - 1d + ParseNumber(rowText));
						drawTile(this.Other.GetBitmapFromString(__main_imagelist1[0]), 1, passed, rowText);
						drawTile(this.Other.GetBitmapFromString(__main_imagelist1[0]), 2, passed, rowText);

						// Indices outside 20..106 were never seeded and are drawn blank; the rest
						// use the stampbug image.
						if (ParseNumber(stepText) + ParseNumber(rowText) < 20d || ParseNumber(stepText) + ParseNumber(rowText) > 106d)
						{
							int current = (int)(ParseNumber(stepText) + ParseNumber(rowText));
							drawTile(this.Other.GetBitmapFromString(__main_imagelist1[0]), 1, current, rowText);
							drawTile(this.Other.GetBitmapFromString(__main_imagelist1[0]), 2, current, rowText);
						}
						else
						{
							int current = (int)(ParseNumber(stepText) + ParseNumber(rowText));
							drawTile(this.Other.GetBitmapFromString(__main_imagelist1[(int)ParseNumber(var__main_stampbug)]), 1, current, rowText);
							drawTile(this.Other.GetBitmapFromString(__main_imagelist1[(int)ParseNumber(var__main_stampbug)]), 2, current, rowText);
						}

						// The stamp is repainted once per step, on row 4, and its old spot is
						// blanked only when it has moved.
						if (LCompareEqual(rowText, "4"))
						{
							if (!CompareEqual(var__main_oldstampx, var__main_stampx))
							{
								drawStamp(this.Other.GetBitmapFromString(__main_imagelist1[0]), var__main_oldstampx, 3d, 4d);
							}
							drawStamp(this.Other.GetBitmapFromString(__main_imagelist1[141]), var__main_stampx, 3d, 4d);
							if (!CompareEqual(var__main_oldstampx, var__main_stampx))
							{
								var__main_oldstampx = var__main_stampx;
							}
						}

						rowValue = rowValue + 1d;
						rowText = rowValue.ToString(cul);
					}

					// Lets pending window messages run between steps.
					Application.DoEvents();

					// Entry step+4 sits on row 4 now and lands on row 3, the stamp's band, on the
					// next step, since (step+1)+3 equals step+4.
					string first = ((string[,])var__main_arr)[1, (int)(ParseNumber(stepText) + 4d)];
					bool hit = CompareEqual(first == null ? "" : first, var__main_stampx);
					if (!hit)
					{
						string second = ((string[,])var__main_arr)[2, (int)(ParseNumber(stepText) + 4d)];
						hit = CompareEqual(second == null ? "" : second, var__main_stampx);
					}

					// On a hit, navigation is switched off and the bug image is drawn one band
					// below the stamp.
					if (hit)
					{
						var__main_acceptnav = "false";
						drawStamp(this.Other.GetBitmapFromString(__main_imagelist1[0]), var__main_oldstampx, 3d, 4d);
						drawStamp(this.Other.GetBitmapFromString(__main_imagelist1[141]), var__main_stampx, 3d, 4d);
						drawStamp(this.Other.GetBitmapFromString(__main_imagelist2[(int)ParseNumber(var__main_stampbug)]), var__main_stampx, 4d, 5d);
						__main_delay("1");
						__main_cls();
						if (LCompareEqual(var__main_stampbug, "227"))
						{
							__main_message(((string[])var__main_v)[82] ?? "", "1", "2", "0");
						}
						else
						{
							__main_message(((string[])var__main_v)[83] ?? "", "1", "2", "0");
						}
						__main_delay("2");
						__main_victim();
						return "";
					}

					stepValue = stepValue + 1d;
					stepText = stepValue.ToString(cul);
				}

				// Reached only when no hit occurred through step 106.
				var__main_acceptnav = "false";
				__main_cls();
				__main_message(((string[])var__main_v)[84] ?? "", "1", "2", "0");
				__main_delay("2");
				__main_drawmap();
				return "";
			}
			catch (Exception exception)
			{
				// Any exception is reported and the method still returns an empty string.
				ShowError(exception, "__main_stampeding");
				return "";
			}
		}
	}
}

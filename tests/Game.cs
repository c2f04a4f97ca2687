using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;

namespace NightmarePark.Tests
{
	// Runs the program as Main does, b4p's own constructor on a thread of its own, and reaches its
	// form, controls and fields from the test.
	public sealed class Game : IDisposable
	{
		private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
		public static readonly string Folder = Path.GetDirectoryName(typeof(b4p).Assembly.Location);
		public static readonly string OptionsFile = Path.Combine(Folder, "npark.ini");
		public readonly b4p Program = (b4p)FormatterServices.GetUninitializedObject(typeof(b4p));
		public readonly CEnhancedForm Form;
		private readonly Thread thread;

		public Game()
		{
			thread = new Thread(() => typeof(b4p).GetConstructor(new[] { typeof(string[]) }).Invoke(Program, new object[] { new string[0] }));
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			Form = WaitFor(() => (CEnhancedForm)Field("__main_form1"), "the game's form");
			WaitFor(() => Var("state") == "Title" && Var("acceptnav") == "true" && Field("shownForm") != null, "the title screen");
			Ui(() => { });
		}

		public static T WaitFor<T>(Func<T> probe, string what, int seconds = 60) where T : class
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (DateTime.Now < end)
			{
				T found = probe();
				if (found != null)
				{
					return found;
				}
				Thread.Sleep(20);
			}
			throw new TimeoutException("waited for " + what);
		}

		public static void WaitFor(Func<bool> probe, string what, int seconds = 60)
		{
			WaitFor(() => probe() ? "" : null, what, seconds);
		}

		public object Field(string name)
		{
			return typeof(b4p).GetField(name, Members).GetValue(Program);
		}

		public void SetField(string name, object value)
		{
			typeof(b4p).GetField(name, Members).SetValue(Program, value);
		}

		public string Var(string name)
		{
			return (string)Field("var__main_" + name);
		}

		public T Control<T>(string name) where T : Control
		{
			return (T)Program.htControls["__main_" + name];
		}

		// Starts the action on the program's thread, as a click or tap would.
		public IAsyncResult Begin(Action action)
		{
			return Form.BeginInvoke(action);
		}

		// Runs the action on the program's thread and returns when the sub it starts has returned;
		// a message box on the way fails the test with its text.
		public void Ui(Action action)
		{
			Finish(Begin(action));
		}

		public void Finish(IAsyncResult started)
		{
			WaitFor(() =>
			{
				Form box = MessageBox();
				if (box != null)
				{
					throw new InvalidOperationException("message box: " + Text(box));
				}
				return started.IsCompleted;
			}, "the sub to return", 180);
		}

		public void Click(string button)
		{
			Finish(BeginClick(button));
		}

		public IAsyncResult BeginClick(string button)
		{
			return Begin(() => Control<Button>(button).PerformClick());
		}

		// Presses the letter buttons b01 (A) ... b26 (Z), or while the digits are shown b01 (0) ... b10 (9).
		public void Press(string keys)
		{
			foreach (char key in keys)
			{
				int index = char.IsDigit(key) ? key - '0' : key - 'A';
				Click("b" + (index + 1).ToString("00"));
			}
		}

		public void Tap(int x, int y)
		{
			Finish(BeginTap(x, y));
		}

		public IAsyncResult BeginTap(int x, int y)
		{
			return Begin(() => Raise("OnMouseUp", Form, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)));
		}

		public static void Raise(string method, Control control, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		// Answers the message box the program shows next and returns its text.
		public string Answer(DialogResult answer)
		{
			Form box = WaitFor(() => MessageBox(), "a message box");
			string text = Text(box);
			box.Invoke((Action)(() =>
			{
				box.DialogResult = answer;
				box.Close();
			}));
			WaitFor(() => MessageBox() != box, "the message box to close");
			return text;
		}

		// The program's thread may open or close a form while the list is read; that read is tried again,
		// so a box that is still open is never taken for closed.
		private static Form MessageBox()
		{
			while (true)
			{
				try
				{
					foreach (Form form in Application.OpenForms)
					{
						if (form.GetType().Name == "MessageBoxForm")
						{
							return form;
						}
					}
					return null;
				}
				catch (InvalidOperationException)
				{
				}
			}
		}

		private static string Text(Form box)
		{
			return (string)box.GetType().GetField("msgbox_text", Members).GetValue(box);
		}

		public bool Ended
		{
			get { return thread.Join(0); }
		}

		public void WaitForEnd()
		{
			WaitFor(() => Ended, "the program to end");
		}

		public void Dispose()
		{
			if (!Ended)
			{
				try
				{
					if (MessageBox() != null)
					{
						Answer(DialogResult.No);
					}
					Form.BeginInvoke((Action)(() => Form.Close()));
				}
				catch (InvalidOperationException)
				{
				}
				thread.Join(10000);
			}
		}
	}
}

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;

// The runtime's controls: a form with a background and a foreground drawing layer, and the
// buttons and pictures that call the program's subs by name.
namespace Dbasic.EnhancedControls {
	public interface IEnhancedControl {
		void AddRunTimeEvent(string eventName, string subName);
	}

	public class CCompareNumbers {
	}

	public class CEnhancedObject {
		private b4p program;
		// Each library object the program creates, with its name.
		public Hashtable htObjectNames = new Hashtable();
		public CEnhancedObject(b4p program) {
			this.program = program;
		}
		// ("main", "Form1") is the control registered as "__main_form1".
		public object GetControlStringOrRef(string module, string name) {
			return program.htControls[("__" + module + "_" + name).ToLower(b4p.cul)];
		}
		public void AddRunTimeEvent(object control, string name, string eventName, string subName) {
			EventInfo info = control.GetType().GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			info.AddEventHandler(control, Delegate.CreateDelegate(info.EventHandlerType, new RunTimeEvent((del0) program.htSubs[subName]), "Raise"));
		}
		private class RunTimeEvent {
			private del0 sub;
			public RunTimeEvent(del0 sub) {
				this.sub = sub;
			}
			public void Raise(object sender, EventArgs e) {
				sub();
			}
		}
		// Connects the control's Click to the sub "<name>_click" where the program has one.
		internal static void AddClick(b4p program, Control control, string name) {
			del0 sub = program.htSubs[name + "_click"] as del0;
			if (sub != null) {
				control.Click += delegate { sub(); };
			}
		}
	}

	public class CEnhancedForm : Form {
		private b4p program;
		public string name;
		private Bitmap backLayer;
		private Bitmap foreLayer;
		public Graphics graphics;
		public Graphics foreGraphics;
		// When true the foreground layer is shown over the background; its pixels in the program's
		// transColor let the background through.
		public bool ForeLayer;
		public CEnhancedForm(b4p program) {
			this.program = program;
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			backLayer = new Bitmap(screen.Width, screen.Height);
			foreLayer = new Bitmap(screen.Width, screen.Height);
			graphics = Layer(backLayer);
			foreGraphics = Layer(foreLayer);
			DoubleBuffered = true;
			FormClosed += delegate {
				if (program.mainForm == this) {
					program.CloseProgram();
				}
			};
		}
		private static Graphics Layer(Bitmap bitmap) {
			Graphics g = Graphics.FromImage(bitmap);
			g.InterpolationMode = InterpolationMode.NearestNeighbor;
			g.PixelOffsetMode = PixelOffsetMode.Half;
			return g;
		}
		public void show() {
			program.shownForm = this;
			program.mainForm = this;
			Show();
		}
		public void AddEvents() {
			del2 sub = program.htSubs[name + "_mouseup"] as del2;
			if (sub != null) {
				MouseUp += delegate(object sender, MouseEventArgs e) {
					sub(e.X.ToString(b4p.cul), e.Y.ToString(b4p.cul));
				};
			}
		}
		// Draws into a layer between the corners (x1, y1) and (x2, y2): a filled box, a box or a line.
		public void line(Graphics g, int x1, int y1, int x2, int y2, Color colour, bool box, bool fill) {
			if (box && fill) {
				g.FillRectangle(new SolidBrush(colour), x1, y1, x2 - x1, y2 - y1);
			} else if (box) {
				g.DrawRectangle(new Pen(colour), x1, y1, x2 - x1, y2 - y1);
			} else {
				g.DrawLine(new Pen(colour), x1, y1, x2, y2);
			}
			Invalidate();
		}
		// Draws the bitmap stretched over the rectangle from (x1, y1) to (x2, y2).
		public void drawImage(Graphics g, Bitmap bitmap, int x1, int y1, int x2, int y2) {
			Rectangle target = new Rectangle(x1, y1, x2 - x1, y2 - y1);
			g.DrawImage(bitmap, target);
			Invalidate(target);
		}
		protected override void OnPaint(PaintEventArgs e) {
			Rectangle clip = e.ClipRectangle;
			e.Graphics.DrawImage(backLayer, clip, clip, GraphicsUnit.Pixel);
			if (ForeLayer) {
				using (ImageAttributes transparent = new ImageAttributes()) {
					transparent.SetColorKey(program.transColor, program.transColor);
					e.Graphics.DrawImage(foreLayer, clip, clip.X, clip.Y, clip.Width, clip.Height, GraphicsUnit.Pixel, transparent);
				}
			}
			base.OnPaint(e);
		}
	}

	public class CEnhancedButton : Button {
		private b4p program;
		public string name;
		public CEnhancedButton(b4p program) {
			this.program = program;
		}
		public void AddEvents() {
			CEnhancedObject.AddClick(program, this, name);
		}
	}

	public class CEnhancedImageButton : Button {
		private b4p program;
		public string name;
		// Kept as given; the buttons show their bitmap whole.
		public bool Transparent;
		public CEnhancedImageButton(b4p program) {
			this.program = program;
		}
		public Bitmap MyBitmap {
			set { BackgroundImage = value; }
		}
		// "cStretchImage" stretches the bitmap over the button.
		public string imageMode {
			set { BackgroundImageLayout = value == "cStretchImage" ? ImageLayout.Stretch : ImageLayout.Center; }
		}
		public void AddEvents() {
			CEnhancedObject.AddClick(program, this, name);
		}
	}

	public class CEnhancedImage : PictureBox {
		private b4p program;
		public string name;
		public CEnhancedImage(b4p program) {
			this.program = program;
		}
		public Bitmap MyBitmap {
			set { Image = value; }
		}
		public string MyImageMode {
			set { SizeMode = value == "cStretchImage" ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal; }
		}
		public void AddEvents() {
			CEnhancedObject.AddClick(program, this, name);
		}
	}
}

using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;

// The runtime the generated program links against: the delegates its subs are registered
// with, the helpers in Other, and the file streams it keeps in htStreams.
namespace Dbasic {
	public delegate string del0();
	public delegate string del1(string a);
	public delegate string del2(string a, string b);
	public delegate string del3(string a, string b, string c);

	public class Other {
		public Other(b4p program) {
		}
		// MSBuild stores a backslash in a resource's name as '/'.
		public Bitmap GetBitmapFromResource(string name) {
			return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(name.Replace('\\', '/')));
		}
		// An image list holds the bitmaps GetBitmapFromResource returned.
		public Bitmap GetBitmapFromString(object item) {
			return (Bitmap) item;
		}
		public string SubString(string text, int start, int count) {
			return text.Substring(start, count);
		}
	}

	public interface IStream {
		void Close();
	}
	public class CStreamReader : StreamReader, IStream {
		public CStreamReader(string path, Encoding encoding) : base(path, encoding) {
		}
	}
	public class CStreamWriter : StreamWriter, IStream {
		public CStreamWriter(string path, bool append, Encoding encoding) : base(path, append, encoding) {
		}
	}
}

/*
 * Memory stream that collects strings as text lines and reads the whole buffer back as one string.
 */
using System.IO;

namespace DataObjectLibrary {
	public class StringStream : System.IO.MemoryStream {
		public StringStream() {
		}

		public StringStream(string InitString) {
			AddString(InitString);
		}

		public void AddString(string NewString) {
			StreamWriter sew = new StreamWriter(this);
			// Each string is written with a line terminator after it.
			sew.WriteLine(NewString);
			sew.Flush();
			sew = null;
		}

		public override string ToString() {
			// Rewinds so that all of the text is read; reading to the end leaves the position at
			// the end, so later AddString calls append.
			base.Position = 0;
			StreamReader ser = new StreamReader(this);
			return ser.ReadToEnd();
		}
	}
}

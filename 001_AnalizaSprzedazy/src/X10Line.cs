/*
 * Keeps one output line as an ordered list of text chunks, each tagged with a byte; addLine
 * appends one chunk at a time.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;

using System.IO;				//StreamWriter
using Microsoft.Win32;
using System.Xml.XPath;

using System.Drawing.Printing;
using System.Text;	//Encoding

namespace AnalizaSprzedazy {
	public class X10Line {
		public System.Collections.Generic.List<lineChunk> printLine;
		public X10Line () {
			printLine = new System.Collections.Generic.List<lineChunk> ();
		}
		/// <summary>
		/// Copies the chunk list one entry at a time, so chunks added to either line later do not
		/// show up in the other.
		/// </summary>
		public X10Line (X10Line xl) {
			this.printLine = new System.Collections.Generic.List<lineChunk> ();
			foreach (lineChunk c in xl.printLine) {
				this.printLine.Add (c);
			}
		}
		public struct lineChunk {
			public String txt;
			public Byte generator;
		}
		public void addLine (String s, Byte gen) {
			lineChunk newChunk = new lineChunk ();
			newChunk.txt = s;
			newChunk.generator = gen;
			printLine.Add (newChunk);
		}
	}
}

/*
 * Holds one printed line as an ordered list of text chunks, each tagged with a generator byte that
 * the output code maps to a font. The copy constructor fills a new list with the source's chunks,
 * which are structs.
 */
using System.Collections.Generic;

/// <summary>
/// Chunks of one printed line, each with its generator style.
/// </summary>
public class X10Line
{
    public struct lineChunk
    {
        public string txt;
        public byte generator;
    }
    public List<lineChunk> printLine;

    public X10Line()
    {
        this.printLine = new List<lineChunk>();
    }

    public X10Line(X10Line xl)
    {
        this.printLine = new List<lineChunk>();
        foreach (lineChunk lc in xl.printLine)
        {
            this.printLine.Add(lc);
        }
    }

    public void addLine(string s, byte gen)
    {
        lineChunk l = new lineChunk();
        l.txt = s;
        l.generator = gen;
        printLine.Add(l);
    }
}

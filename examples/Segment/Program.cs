/*
 * Joins the command-line arguments into one string and prints its cut by the default, reverse and
 * probability segmenters, with | between pieces. It then prints the terms the Chinese analyzer
 * emits for the same text.
 */
using System;
using System.IO;
using CLAS;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.TokenAttributes;

// Segments the text given on the command line three ways, then lists the analyzer's terms.
string text = string.Join(" ", args);
Console.WriteLine("forward:  " + string.Join("|", new CNSegment().Segment(text)));
Console.WriteLine("reverse:  " + string.Join("|", new CNSegment(new RMMCNSegment()).Segment(text)));
Console.WriteLine("prob:     " + string.Join("|", new CNSegment(new ProbCNSegment()).Segment(text)));

TokenStream stream = new ChineseAnalyzer().TokenStream(new StringReader(text));
ICharTermAttribute term = stream.AddAttribute<ICharTermAttribute>();
// Lucene's token stream contract needs Reset before the first IncrementToken, and End then Dispose
// after the last one.
stream.Reset();
Console.Write("analyzer:");
while (stream.IncrementToken())
{
    Console.Write(" " + term.ToString());
}
Console.WriteLine();
stream.End();
stream.Dispose();

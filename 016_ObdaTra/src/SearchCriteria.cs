/*
 * Plain data records for syntax rules. SyntaxRule carries the names, start and end text, scope,
 * priority, order, tag and a compiled Regex, and SpanRule adds a definition link, a multiline
 * flag, a terminator, a nesting depth, child and span lists, and an end Regex.
 */
using System.ComponentModel;
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace ObdaTra
{
    class SyntaxRule
    {
        internal string Name;
        internal string Category;
        internal string Language;
        internal string StartText;
        internal string EndText;
        internal string Scope;
        internal short Priority;
        internal string Tag;
        internal short Order;
        internal Regex Pattern;
    }

    class SpanRule : SyntaxRule
    {
        internal SyntaxDefinition Definition;
        internal bool IsMultiline;
        internal string Terminator;
        internal short Depth;
        internal System.Collections.ArrayList Children;
        internal System.Collections.ArrayList Spans;
        internal System.Text.RegularExpressions.Regex EndPattern;
    }
}

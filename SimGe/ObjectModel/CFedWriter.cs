/*
 * Builds parenthesised, indented text in memory, with comment lines starting with ';;'.
 * OpenBracket writes '(' plus a label and then indents, while CloseBracket outdents and then
 * writes ')'. Write indents but Add does not, and WriteLine with no text adds a bare line break.
 */
using System.IO;

namespace SimGe.ObjectModel
{
    internal class CFedWriter
    {
        StringWriter Writer = new StringWriter();

        /// <summary>
        /// Negative depths are stored as zero.
        /// </summary>
        int depth;
        public int Depth
        {
            get { return depth; }
            set
            {
                depth = value;
                if (depth < 0) { depth = 0; }
            }
        }
        public int IndentChars = 2;

        public CFedWriter()
        {
        }

        public void Add(string value)
        {
            Writer.Write(value);
        }
        public void Write(string value)
        {
            printIndent();
            Writer.Write(value);
        }
        public void WriteLine() { Writer.WriteLine(); }
        public void WriteLine(string value)
        {
            printIndent();
            Writer.WriteLine(value);
        }
        public void Comment(string value)
        {
            printIndent();
            Writer.WriteLine(";; " + value);
        }
        /// <summary>
        /// Example: at depth 1, OpenBracket("objects") writes two spaces, '(objects' and a newline.
        /// Later lines sit at depth 2 until CloseBracket.
        /// </summary>
        public void OpenBracket(string _value) 
        {
            this.WriteLine("(" + _value);
            Indent();
        }
        public void CloseBracket() 
        {
            Outdent();
            this.WriteLine(")");
        }
        public override string ToString()
        {
            return Writer.ToString();
        }
        public void printIndent()
        {
            for (int i = 0; i < Depth; i++)
            {
                for (int j = 0; j < IndentChars; j++)
                { 
                    Writer.Write(' ');
                }
            }
        }
        public void Indent()
        {
            Depth++;
        }
        public void Outdent()
        {
            Depth--;
        }
    }

}

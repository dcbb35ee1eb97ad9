/*
 * Accumulates generated C# source text in memory with brace-driven indentation. OpenBracket writes
 * a brace and raises the depth, and CloseBracket lowers the depth before writing the closing
 * brace. Every WriteLine or Comment is prefixed with depth times IndentSize spaces. Callers use
 * Initialize to start a fresh buffer and ToString to take the finished text.
 */
using System;
using System.IO;
using SimGe.Helpers;

namespace SimGe.CodeGenerator
{
    public class CWriter
    {
        StringWriter Writer = new StringWriter();

        /// <summary>
        /// The Depth setter clamps negative values to zero, so an extra Outdent or CloseBracket
        /// never yields negative indentation.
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
        private int IndentChars = 2;
        public CWriter(CodeGeneratorSettings _settings)
        {
            IndentChars = _settings.IndentSize;
        }

        /// <summary>
        /// Discards the previous text and resets depth so the same writer can produce another file.
        /// </summary>
        public void Initialize()
        {
            Writer.Dispose();            
            depth = 0;
            Writer = new StringWriter();
        }

        /// <summary>
        /// Adds no indentation, so it suits text that continues a line already started.
        /// </summary>
        public void Write(string value)
        {
            Writer.Write(value);
        }
        /// <summary>
        /// Indentation spaces are still written before the line break, so blank lines carry
        /// trailing spaces whenever depth is above zero.
        /// </summary>
        public void WriteLine() 
        {
            printIndent();
            Writer.WriteLine(); 
        }
        public void WriteLine(string value)
        {
            printIndent();
            Writer.WriteLine(value);
        }
        public void Comment(string value)
        {
            printIndent();
            Writer.WriteLine("// " + value); 
        }
        public void ThrowNotImplementedException()
        {
            StartRegion("User Code");
            WriteLine("throw new NotImplementedException();");
            EndRegion("User Code");            
        }
        /// <summary>
        /// The message is placed between quotes without escaping, so it must not contain quote
        /// characters or backslashes.
        /// </summary>
        public void ThrowNotImplementedException(string value)
        {
            StartRegion("User Code");
            WriteLine("throw new NotImplementedException(\"" + value + "\");");
            EndRegion("User Code");
        }
        public void StartRegion(string _regionName) 
        {
            WriteLine("#region " + _regionName);
        }
        public void EndRegion()
        {
            WriteLine("#endregion");
        }
        public void EndRegion(string _regionName) 
        {
            WriteLine("#endregion //" + _regionName);
        }
        public void OpenBracket() 
        {
            this.WriteLine("{");
            Indent();
        }
        public void CloseBracket() 
        {
            Outdent();
            this.WriteLine("}");
        }
        public override string ToString()
        {
            return Writer.ToString();
        }
        /// <summary>
        /// Example: with IndentSize 4 and depth 2, it writes 8 spaces.
        /// </summary>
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

/*
 * Pairs a generated file's name with its source text, which starts empty until a generator fills
 * it.
 */
namespace SimGe.CodeGenerator
{
    public class CCodeFile
    {
        public string FileName { get; set; }
        public string SourceCode { get; set; }

        public CCodeFile(string name)
        {
            FileName = name;
            SourceCode = "";
        }
    }
}

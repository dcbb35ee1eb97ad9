/*
 * Wraps a generated code file for display, passing its file name and source code through read-only
 * properties and giving it a fixed code-file icon path.
 */
using System.Windows;
using SimGe.CodeGenerator;

namespace SimGe.ViewModel
{
    public class CCodeFileVM : CViewModelBase
    {
        private readonly CCodeFile _file;
        string image;

        /// <summary>
        /// Name and SourceCode read the wrapped file on every get, while DisplayName is copied once
        /// at construction.
        /// </summary>
        public string Name { get { return _file.FileName; } }

        public string SourceCode { get { return _file.SourceCode; } }

        public string Image { get=>image; private set => image = value; }

        public CCodeFileVM(CCodeFile file)
        {
            _file = file;
            DisplayName = file.FileName;
            Image = "/SimGe;component/Resources/CodeFile16.png";
        }
    }
}

using System.Collections.ObjectModel;
using System.Linq;
using SimGe.CodeGenerator;

namespace SimGe.ViewModel
{
    /// <summary>
    /// The files that one code generation produced for one federate application, titled with the
    /// federate's name.
    /// </summary>
    public class CCodeGroupVM : CWorkspaceVM
    {
        /// <summary>
        /// Gets the generated files, in the order the generator wrote them.
        /// </summary>
        public ObservableCollection<CCodeFileVM> CodeFiles { get; private set; }

        public CCodeGroupVM(CCodeGeneratorManager manager)
        {
            CodeFiles = new ObservableCollection<CCodeFileVM>(manager.CodeFiles.Select(f => new CCodeFileVM(f)));
            DisplayName = manager.DisplayName;
        }
    }
}

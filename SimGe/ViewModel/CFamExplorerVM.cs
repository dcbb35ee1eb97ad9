/*
 * Explorer view model whose constructor sets only its display name to the FAM explorer title.
 */
using SimGe.Project;
using SimGe.Properties;

namespace SimGe.ViewModel
{
    public class CFamExplorerVM : CExplorerVM
    {

        public CFamExplorerVM(CProject project)
        {
            DisplayName = Strings.ExplorerTitle_FAM;
        }
    }
}

/*
 * Wraps a COptions instance as a workspace tab, titled from resources, keeping no other state.
 */
using SimGe.Properties;

namespace SimGe.ViewModel
{
    /// <summary>
    /// The options workspace.
    /// </summary>
    public class COptionsVM : CWorkspaceVM
    {
        public COptions Options { get; private set; }

        public COptionsVM(COptions options)
        {
            Options = options;
            DisplayName = Strings.WorkspaceTitle_Options;
        }
    }
}

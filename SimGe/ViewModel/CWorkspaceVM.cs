namespace SimGe.ViewModel
{
    /// <summary>
    /// Base for the workspace tabs. It works as the explorer panes do: its Close and View commands
    /// only raise RequestClose and RequestView, leaving the host to remove or show the workspace.
    /// It is a type of its own so that workspaces and explorers are kept in separate lists.
    /// </summary>
    public abstract class CWorkspaceVM : CExplorerVM
    {
        protected CWorkspaceVM()
        { }
    }
}

using System.Collections.ObjectModel;
using SimGe.Project;
using SimGe.Properties;

namespace SimGe.ViewModel
{
    /// <summary>
    /// The start page of an open project: the open projects, each with a link to its folder.
    /// </summary>
    public class CStartPageVM : CWorkspaceVM
    {
        public ReadOnlyObservableCollection<CProject> Projects { get; private set; }

        public CStartPageVM(CProjectRepository repository)
        {
            Projects = repository.Projects;
            DisplayName = Strings.WorkspaceTitle_StartPage;
        }
    }
}

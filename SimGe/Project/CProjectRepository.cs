using System;
using System.Collections.ObjectModel;

namespace SimGe.Project
{
    /// <summary>
    /// The open projects. The application opens one project at a time, so the repository is
    /// either empty or holds the open project.
    /// </summary>
    public class CProjectRepository
    {
        readonly ObservableCollection<CProject> _projects;

        /// <summary>
        /// Gets the open projects.
        /// </summary>
        public ReadOnlyObservableCollection<CProject> Projects { get; private set; }

        /// <summary>
        /// Raised after a project is added.
        /// </summary>
        public event EventHandler<ProjectEventArgs> ProjectAdded;

        /// <summary>
        /// Raised after a project is removed.
        /// </summary>
        public event EventHandler<ProjectEventArgs> ProjectRemoved;

        public CProjectRepository()
        {
            _projects = new ObservableCollection<CProject>();
            Projects = new ReadOnlyObservableCollection<CProject>(_projects);
        }

        /// <summary>
        /// Adds the project, unless it is already there, and raises ProjectAdded.
        /// </summary>
        public void AddProject(CProject project)
        {
            if (!_projects.Contains(project))
            {
                _projects.Add(project);
                if (ProjectAdded != null)
                    ProjectAdded(this, new ProjectEventArgs(project));
            }
        }

        /// <summary>
        /// Removes the project, if it is there, and raises ProjectRemoved.
        /// </summary>
        public void RemoveProject(CProject project)
        {
            if (_projects.Remove(project))
            {
                if (ProjectRemoved != null)
                    ProjectRemoved(this, new ProjectEventArgs(project));
            }
        }

        /// <summary>
        /// Returns true if the project is open.
        /// </summary>
        public bool ContainsProject(CProject project)
        {
            return _projects.Contains(project);
        }

        /// <summary>
        /// Returns true if no project is open.
        /// </summary>
        public bool IsEmpty()
        {
            return _projects.Count == 0;
        }
    }
}

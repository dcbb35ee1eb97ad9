using System;

namespace SimGe.Project
{
    /// <summary>
    /// Event object that is raised when a new CProject is created
    /// </summary>
    public class ProjectEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectEventArgs"/> class.
        /// </summary>
        /// <param name="newProject">The new project.</param>
        public ProjectEventArgs(CProject newProject)
        {
            // This is the project the event announces, passed in as given. The setter is private,
            // so handlers cannot swap it.
            this.NewProject = newProject;
        }

        /// <summary>
        /// Gets the new project.
        /// </summary>
        /// <value>The new project.</value>
        public CProject NewProject { get; private set; }
    }
}

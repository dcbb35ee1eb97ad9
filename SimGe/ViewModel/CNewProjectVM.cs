/*
 * Backs a screen that creates a project: it starts from the given project's settings, lets the
 * user edit the name and root folder (the Browse command fills the folder from a folder dialog),
 * and on Create makes the project's folders, adds the project to the repository and closes the
 * workspace. The edited name and root folder live in this view model's own fields until Create
 * copies them into the project settings. A project already in the repository is not rebuilt;
 * Create then only closes.
 */
using System;
using System.Windows.Input;
using SimGe.Commands;
using SimGe.Project;
using SimGe.Properties;
using System.Windows;
using System.IO;
using System.Windows.Forms;

namespace SimGe.ViewModel
{
    /// <summary>
    /// A workspace viewmodel for creating a new project.
    /// </summary>
    public class CNewProjectVM : CWorkspaceVM
    {
        /// <summary>
        /// The same instance that Create later adds to the repository.
        /// </summary>
        private readonly CProject _project;
        /// <summary>
        /// Used both to register the project and to decide whether it is still new.
        /// </summary>
        protected readonly CProjectRepository _projectRepository;
        private CRelayCommand _createProjectCmd;
        private string _ProjectName;
        private string _ProjectRootFolder;
        private CRelayCommand _Browse;

        #region Public Properties

        public CProject Project
        {
            get
            {
                return _project;
            }
        }

        public string ProjectName
        {
            get
            {
                return _ProjectName;
            }
            set
            {
                // Raising the change only on a real change spares bindings a refresh for an equal
                // value.
                if (value != _ProjectName)
                {
                    _ProjectName = value;
                    this.OnPropertyChanged("ProjectName");
                }
            }
        }

        public string ProjectRootFolder
        {
            get
            {
                return _ProjectRootFolder;
            }
            set
            {
                if (value != _ProjectRootFolder)
                {
                    _ProjectRootFolder = value;
                    this.OnPropertyChanged("ProjectRootFolder");
                }
            }
        }

        public ICommand Browse
        {
            get
            {
                if (_Browse == null)
                {
                    // The can-execute predicate returns true, so Browse stays enabled.
                    _Browse = new CRelayCommand(param => browseFolder(), param => true);
                }

                return _Browse;
            }
        }

        /// <summary>
        /// Browse the folder to proceed
        /// </summary>
        private void browseFolder()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();

            dialog.ShowNewFolderButton = true;
            dialog.SelectedPath = ProjectRootFolder;
            dialog.Description = "Select the directory that you want to the project and its related folders.";

            // A cancelled dialog leaves the root folder as it was.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ProjectRootFolder = dialog.SelectedPath;
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Returns a command that creates a project.
        /// </summary>
        public ICommand Create
        {
            get
            {
                if (_createProjectCmd == null)
                    _createProjectCmd = new CRelayCommand(param => this.performCreateNewProject());

                return _createProjectCmd;
            }
        }

        #endregion // Public Properties

        #region Private Helpers

        private void performCreateNewProject()
        {
            // A project the repository already holds skips folder creation and is only closed.
            if (this.IsNewProject)
            {
                try
                {
                    // update Project setting variables and create new folders
                    this._project.Settings.ProjectName = ProjectName;
                    // For example, root "C:\Work" and name "Demo" give the home folder
                    // "C:\Work\Demo".
                    this._project.Settings.ProjectHomeFolder = ProjectRootFolder + "\\" + ProjectName;

                    // create the folders
                    Directory.CreateDirectory(this.Project.Settings.ProjectHomeFolder);
                    // Directory.CreateDirectory does nothing for a folder that already exists, so
                    // running Create again after an error does not fail on folders made the first
                    // time.
                    Directory.CreateDirectory(this.Project.Settings.FomFolder);
                    Directory.CreateDirectory(this.Project.Settings.SourceCodeFolder);
                    Directory.CreateDirectory(this.Project.Settings.ResourcesFolder);

                    // Adding comes after the folders are created, so a folder error leaves the
                    // project out of the repository and still counted as new.
                    this._projectRepository.AddProject(this.Project);

                }
                catch (Exception ex) when (ex is UnauthorizedAccessException || ex is ArgumentException || ex is IOException || ex is NotSupportedException)
                {
                    // A name or folder that cannot be made is reported, and the screen stays open
                    // with the user's input.
                    System.Windows.MessageBox.Show(ex.Message, "SimGe Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    // Returning here skips Close, which keeps the screen open.
                    return;
                }

            }

            // this must be called after project is added to the workspace
            this.Close.Execute(null);
        }

        #endregion // Private Helpers


        #region Constructor

        /// <summary>
        /// Initializes a new instance of CNewProjectVM.
        /// </summary>
        public CNewProjectVM(CProject project, CProjectRepository projectRepository)
        {
            if (project == null)
                throw new ArgumentNullException("project");

            if (projectRepository == null)
                throw new ArgumentNullException("projectRepository");

            _project = project;
            _projectRepository = projectRepository;
            // Writing the fields directly, not the properties, raises no change notifications
            // during construction.
            this._ProjectName = this._project.Settings.ProjectName;
            // The root folder is the parent of the stored home folder, so "C:\Work\Demo" gives
            // "C:\Work".
            this._ProjectRootFolder = Path.GetDirectoryName(this._project.Settings.ProjectHomeFolder);
            base.DisplayName = Strings.WorkspaceTitle_CreateProject;
        }

        #endregion // Constructor

        /// <summary>
        /// Returns true if this is a new project.
        /// </summary>
        public bool IsNewProject
        {
            // Asked of the repository on every read, so it turns false as soon as AddProject has
            // run.
            get { return !_projectRepository.ContainsProject(_project); }
        }
    }
}

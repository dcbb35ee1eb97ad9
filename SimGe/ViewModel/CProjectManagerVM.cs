/*
 * Drives the main window's commands and keeps two collections of child view models in step with at
 * most one open simulation project. The commands open, create, save and close a project through a
 * shared repository, and load or create its object model, FAM and generated code. Adding a project
 * to the repository builds the start page and settings workspaces, and removing it closes every
 * workspace and explorer. Each added workspace or explorer is hooked for close and view requests,
 * so children add and remove themselves through this class. The "active" child is the current item
 * of the collection's default view.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Collections.Specialized;
using System.ComponentModel;

using Microsoft.Win32;

using SimGe.Commands;
using SimGe.Project;
using SimGe.Fam;
using SimGe.Helpers;
using SimGe.View.Helpers;
using SimGe.Events;
using SimGe.View;
namespace SimGe.ViewModel
{
    /// <summary>
    /// Holds the single current project in _project and the child view models built for it, and
    /// acts on repository, project and object model events to add or close them.
    /// </summary>
    public class CProjectManagerVM:CWorkspaceVM
    {
        #region " Constants "
        private readonly CProjectRepository _projectRepository;
        private CProject _project;

        #endregion

        #region " Constructors "

        public CProjectManagerVM()
            : base()
        {
            // The repository must exist before the event subscriptions below and before any
            // command's CanExecute runs, because nearly every guard asks it whether it is empty.
            _projectRepository = new CProjectRepository();
            base.DisplayName = Properties.Strings.AppTitle + " " + Properties.Strings.AppVersion;

            // Opening or creating a project does not build its start page and settings workspaces
            // directly; these two repository events do, through the handlers further down.
            _projectRepository.ProjectAdded += new EventHandler<ProjectEventArgs>(OnProjectAddedToRepository);
            _projectRepository.ProjectRemoved += new EventHandler<ProjectEventArgs>(OnProjectRemovedFromRepository);

            IsDummyProject = false;
            IsFamCreated = false;

            aboutBoxVM = new CAboutBoxVM();
            OMEs = new ObservableCollection<CFomVM>();
            CodeViewers = new ObservableCollection<CCodeGroupVM>();
            // Options are loaded once at start-up, and the options workspace below shares the same
            // instance, so edits to it and the MRU list of recent projects act on one object.
            Options = new COptions();
            Options.Load();
            
            optionsWS = new COptionsVM(Options);
            // Adding it to Workspaces hooks its RequestClose and RequestView events, and executing
            // Close right after leaves it built but not shown; ViewOptions later brings it back
            // through its View command.
            Workspaces.Add(optionsWS);
            optionsWS.Close.Execute(null);
        }

        #endregion

        #region " Properties "
        /// <summary>
        /// Repository of projects
        /// </summary>
        public CProjectRepository ProjectRepository
        {
            get { return _projectRepository; }
        }

        public string Copyright
        {
            get { return Properties.Strings.Copyright; }
        }

        /// <summary>
        /// Collection of workspaces
        /// </summary>
        private ObservableCollection<CWorkspaceVM> _workspaces;
        public ObservableCollection<CWorkspaceVM> Workspaces
        {
            get
            {
                // Created lazily, with the CollectionChanged handler attached exactly once, so
                // every workspace added through this property gets its close and view requests
                // wired.
                if (_workspaces == null)
                {
                    _workspaces = new ObservableCollection<CWorkspaceVM>();
                    _workspaces.CollectionChanged += OnWorkspacesChanged;
                }
                return _workspaces;
            }
        }

        /// <summary>
        /// Collection of Explorer 
        /// </summary>
        private ObservableCollection<CExplorerVM> _explorers;
        public ObservableCollection<CExplorerVM> Explorers
        {
            get
            {
                // Same lazy pattern as Workspaces; OnExplorersChanged wires each explorer added
                // here.
                if (_explorers == null)
                {
                    _explorers = new ObservableCollection<CExplorerVM>();
                    _explorers.CollectionChanged += OnExplorersChanged;
                }
                return _explorers;
            }
        }

        // Child WS/Explors
        private CFomExplorerVM fomExplorer;
        /// <summary>
        /// These references point at the project's current child view models; closeProject clears
        /// some of them, and the View commands test several for null or for membership before using
        /// them.
        /// </summary>
        private CCodeExplorerVM codeExplorer;
        private CFamExplorerVM famExplorer;
        private CStartPageVM startPageWorkspace;
        private CNewProjectVM newProjectWorkspace;
        private CCodeGroupVM codeGenWs;
        private CReportVM reportWorkspace;
        private CProjectSettingsVM settingsWS;
        private COptionsVM optionsWS;
        private CFamVM famWS;
        private CAboutBoxVM aboutBoxVM;
        private ObservableCollection<CFomVM> OMEs;
        private ObservableCollection<CCodeGroupVM> CodeViewers;

        /// <summary>
        /// True while a bundled sample project is open; it disables Save so the sample files are
        /// not written over.
        /// </summary>
        private bool IsDummyProject;
        /// <summary>
        /// Set when a FAM workspace and explorer exist, and reset when the project leaves the
        /// repository; it guards the FAM view commands and the FAM create command.
        /// </summary>
        private bool IsFamCreated;
        public COptions Options { get; set; }
        #endregion

        #region " Commands "

        private CRelayCommand _openProjectCmd;
        public ICommand OpenProject
        {
            get
            {
                if (_openProjectCmd == null)
                {
                    // The parameter is the project file path, so a caller such as an MRU menu can
                    // bind a file name directly; it is enabled only while no project is open.
                    _openProjectCmd = new CRelayCommand(
                        param => this.openProject(param), param => this.canCreateProject
                        );
                }
                return _openProjectCmd;
            }
        }
        /// <summary>
        /// Loads the project file, then its object model and FAM if the project says they exist,
        /// and records the outcome in the MRU list. The optional folders replace the project's own
        /// FOM folder and home folder as the places the OM and FAM files are read from; the samples
        /// use them.
        /// </summary>
        private void openProject(object projectFile, object omFile = null, object famFile = null)
        {
            if (projectFile == null) return;
            // On success loadProject has already put the project into the repository, which raised
            // ProjectAdded, so the start page exists before the OM and FAM workspaces are added.
            if (this.loadProject(projectFile.ToString()))
            {
                bool loaded = true;

                // A project without an object model keeps loaded true and goes straight to the FAM
                // step.
                if (this._project.IsOmExist)
                {
                    // With FomFolder C:\P\Om and FomFileName a.fom the file read is C:\P\Om\a.fom;
                    // when omFile is given it replaces the folder only, never the file name.
                    if (omFile == null) loaded = this.loadOm(_project.Settings.FomFolder + "\\" + _project.FomFileName);
                    else loaded = this.loadOm(omFile.ToString() + "\\" + _project.FomFileName);
                } 
                if (this._project.IsFamCreated)
                {
                    // The FAM is loaded only if the OM step succeeded. loaded && short-circuits, so
                    // after a failed OM load loadFam is not called at all.
                    if (famFile == null) loaded = loaded && this.loadFam(_project.Settings.ProjectHomeFolder + "\\" + _project.FamFileName);
                    else loaded = loaded && this.loadFam(famFile.ToString() + "\\" + _project.FamFileName);
                }
                // A fully loaded project is put into the MRU list under its home folder and name;
                // a partial load takes that entry out, so the list offers only projects that
                // opened cleanly.
                if(loaded)  Options.Mru.InsertFile(_project.Settings.ProjectHomeFolder + "\\" + _project.Settings.ProjectName + Properties.Strings.Extension_Project);
                else Options.Mru.RemoveFile(_project.Settings.ProjectHomeFolder + "\\" + _project.Settings.ProjectName + Properties.Strings.Extension_Project);
            }
            else Options.Mru.RemoveFile(projectFile.ToString());

        }

        private CRelayCommand _createProjectCommand;
        public ICommand CreateProject
        {
            get
            {
                if (_createProjectCommand == null)
                {
                    _createProjectCommand = new CRelayCommand(
                        param => this.createProject(), param => this.canCreateProject
                        );
                }
                return _createProjectCommand;
            }
        }
        /// <summary>
        /// The new project is not added to the repository here; it is handed to the new-project
        /// workspace along with the repository.
        /// </summary>
        private void createProject()
        {
            _project = CProject.Create();

            // Events are hooked before the workspace is shown, so FAM creation and FOM changes
            // made from the new project are picked up.
            registerProjectEvents();
            registerOmEvents();

            newProjectWorkspace = new CNewProjectVM(_project,_projectRepository);
            Workspaces.Add(newProjectWorkspace);
            SetActiveWorkspace(newProjectWorkspace);


        }
        /// <summary>
        /// Creating, opening and loading a project and opening a sample all share this guard, so
        /// only one project can be open at a time.
        /// </summary>
        private bool canCreateProject
        {
            get { return _projectRepository.IsEmpty(); }
        }

        private CRelayCommand _loadProjectCmd;
        public ICommand LoadProject
        {
            get
            {
                if (_loadProjectCmd == null)
                {
                    _loadProjectCmd = new CRelayCommand(
                            param => this.ldProject(), param => this.canCreateProject
                        );
                }
                return _loadProjectCmd;
            }
        }
        /// <summary>
        /// Starts in the project folder under the user's Documents folder and passes the chosen
        /// file to openProject, which also keeps the MRU list up to date; a cancelled dialog does
        /// nothing.
        /// </summary>
        private void ldProject()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = Properties.Strings.Extension_Project;
            dlg.Title = "Open an existing simulation project";
            dlg.Filter = "Simulation Project Files (" + Properties.Strings.Extension_Project + ")|*" + Properties.Strings.Extension_Project;
            dlg.RestoreDirectory = true;
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Properties.Strings.DefaultPath_Project;

            if (dlg.ShowDialog() == true)
            {
                openProject(dlg.FileName);
            }

        }

        private CRelayCommand _closeProjectCmd;
        public ICommand CloseProject
        {
            get
            {
                if (_closeProjectCmd == null)
                {
                    _closeProjectCmd = new CRelayCommand(
                            param => this.closeProject(), param => this.canCloseProject
                        );
                }
                return _closeProjectCmd;
            }
        }
        /// <summary>
        /// Removing the project from the repository raises ProjectRemoved, whose handler closes
        /// every workspace and explorer; the references below are then cleared so later View
        /// commands and generateCode do not reach the closed children.
        /// </summary>
        private void closeProject()
        {
            _projectRepository.RemoveProject(_project);
            _project.Close();
            
            codeGenWs = null;
            reportWorkspace = null;
            startPageWorkspace = null;

            codeExplorer = null;
            fomExplorer = null;
            settingsWS = null;

            // Both lists belong to the closed project; clearing OMEs turns off RemoveOm, and
            // clearing CodeViewers turns off ViewCodeGenWS.
            OMEs.Clear();
            CodeViewers.Clear();
            IsDummyProject = false;
            
        }
        private bool canCloseProject
        {
            get { return !_projectRepository.IsEmpty(); }
        }

        private CRelayCommand _saveProjectCmd;
        public ICommand SaveProject
        {
            get
            {
                if (_saveProjectCmd == null)
                {
                    _saveProjectCmd = new CRelayCommand(
                        param => this.saveProject(), param => this.canSaveProject
                        );
                }
                return _saveProjectCmd;
            }
        }
        private void saveProject()
        {
            _project.Save();
            Options.Mru.InsertFile(_project.Settings.ProjectHomeFolder + "\\" + _project.Settings.ProjectName + Properties.Strings.Extension_Project);
        }
        /// <summary>
        /// Saving needs an open project with unsaved changes that is not a sample; the repository
        /// check comes first because _project may be null before any project is opened.
        /// </summary>
        private bool canSaveProject
        {
            get { return !_projectRepository.IsEmpty() && _project.IsSaveRequired && !IsDummyProject ; }
        }

        private CRelayCommand _saveasProjectCmd;
        public ICommand SaveAsProject
        {
            get
            {
                if (_saveasProjectCmd == null)
                {
                    _saveasProjectCmd = new CRelayCommand(
                        param => this.saveAsProject(), param => this.canCloseProject
                        );
                }
                return _saveasProjectCmd;
            }
        }
        /// <summary>
        /// Save As is enabled whenever a project is open, samples included, and the file name alone
        /// decides whether anything is written.
        /// </summary>
        private void saveAsProject()
        {
            SaveFileDialog dlg = new SaveFileDialog();

            // Set filter for file extension and default file extension 
            dlg.Filter = "Simulation Project Files (" + Properties.Strings.Extension_Project + ")|*" + Properties.Strings.Extension_Project;
            dlg.Title = "Save project with data new projectName";
            dlg.DefaultExt = Properties.Strings.Extension_Project;
            dlg.InitialDirectory = _project.Settings.ProjectHomeFolder;
            dlg.AddExtension = false;
            dlg.ShowDialog();

            // The dialog's result is not read; a new dialog starts with an empty FileName, so
            // cancelling leaves it empty and skips the save.
            if (dlg.FileName != "")
            {
                _project.SaveAs(dlg.FileName);
                Options.Mru.InsertFile(_project.Settings.ProjectHomeFolder + "\\" + _project.Settings.ProjectName + Properties.Strings.Extension_Project);
            }
        }

        private CRelayCommand _openSampleCmd;
        public ICommand OpenSample
        {
            get
            {
                if (_openSampleCmd == null)
                {
                    _openSampleCmd = new CRelayCommand(
                            param => this.openSample(), param => this.canOpenSample
                        );
                }
                return _openSampleCmd;
            }
        }
        /// <summary>
        /// Opens the Chat sample from the common application data folder, passing its ObjectModel
        /// subfolder for the OM and the Chat folder for the FAM, then marks the project as a
        /// read-only sample.
        /// </summary>
        private void openSample()
        {
            object projectFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                + Properties.Strings.SampleProjectPath + "\\Chat\\" + Properties.Strings.SampleChatProjectFile;
            openProject(projectFile,
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Properties.Strings.SampleProjectPath + "\\Chat\\ObjectModel",
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Properties.Strings.SampleProjectPath + "\\Chat"
                );
            // A sample whose project file is missing is not opened.
            if (_projectRepository.IsEmpty()) return;

            // openProject has just put this project into the MRU list; the path is built before
            // ProjectHomeFolder is changed below, so it matches that entry and the sample is taken
            // off the list again.
            Options.Mru.RemoveFile(_project.Settings.ProjectHomeFolder + "\\" + _project.Settings.ProjectName + Properties.Strings.Extension_Project);
            _project.Settings.ProjectHomeFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Properties.Strings.SampleProjectPath + "\\Chat";

            // Together these make canSaveProject false, so Save stays disabled until the sample is
            // closed.
            IsDummyProject = true;
            _project.IsSaveRequired = false;
        }
        private bool canOpenSample
        {
            get { return _projectRepository.IsEmpty(); }
        }

        private CRelayCommand _OpenStms;
        public ICommand OpenStms
        {
            get
            {
                if (_OpenStms == null)
                {
                    _OpenStms = new CRelayCommand( param => this.openStms(), param => _projectRepository.IsEmpty());
                }
                return _OpenStms;
            }
        }
        /// <summary>
        /// Same steps as openSample, using the stms folders and project file instead of Chat.
        /// </summary>
        private void openStms()
        {
            object projectFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                + Properties.Strings.SampleProjectPath + "\\stms\\" + Properties.Strings.SampleStmsProjectFile;
            openProject(projectFile,
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Properties.Strings.SampleProjectPath + "\\stms\\ObjectModel",
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Properties.Strings.SampleProjectPath + "\\stms"
                );
            // A sample whose project file is missing is not opened.
            if (_projectRepository.IsEmpty()) return;

            Options.Mru.RemoveFile(_project.Settings.ProjectHomeFolder + "\\" + _project.Settings.ProjectName + Properties.Strings.Extension_Project);
            _project.Settings.ProjectHomeFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Properties.Strings.SampleProjectPath + "\\stms";

            IsDummyProject = true;
            _project.IsSaveRequired = false;
        }

        private CRelayCommand _CreateFAMCmd;
        public ICommand CreateFAM
        {
            get
            {
                if (_CreateFAMCmd == null)
                {
                    _CreateFAMCmd = new CRelayCommand(
                        param => this.createFam(), param => this.canCreateFam
                        );
                }
                return _CreateFAMCmd;
            }
        }
        /// <summary>
        /// Only asks the project to create the FAM; the FAM workspace and explorer are built by
        /// OnFamCreated when the project raises FamCreated, and that handler also sets
        /// IsFamCreated, which then disables this command.
        /// </summary>
        private void createFam()
        {
            _project.CreateFam();
        }
        private bool canCreateFam
        {
            get { return !_projectRepository.IsEmpty() && !IsFamCreated; }
        }

        private CRelayCommand _createFomCmd;
        public ICommand CreateFOM
        {
            get
            {
                if (_createFomCmd == null)
                {
                    _createFomCmd = new CRelayCommand(
                        param => this.createFom(), param => this.canCreateFom
                        );
                }
                return _createFomCmd;
            }
        }
        private void createFom()
        {
            _project.CreateFom();
        }
        private bool canCreateFom
        {
            get { return !_projectRepository.IsEmpty(); }
        }

        private CRelayCommand _importFomCmd;
        public ICommand ImportFom
        {
            get
            {
                if (_importFomCmd == null)
                {
                    _importFomCmd = new CRelayCommand(
                        param => this.importFom(), param => this.canImportFom
                        );
                }
                return _importFomCmd;
            }
        }

        /// <summary>
        /// Loading goes through loadOm, which builds a FOM workspace for each FOM in the model and
        /// hooks the model's events; a cancelled dialog leaves the project unchanged.
        /// </summary>
        private void importFom()
        {
            // Create OpenFileDialog 
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = Properties.Strings.Extension_Fom;
            dlg.Filter = "ObjectModel Files (.fom)|*.fom";
            dlg.RestoreDirectory = true;
            dlg.InitialDirectory = _project.Settings.FomFolder;

            if (dlg.ShowDialog() == true)
            {
                loadOm(dlg.FileName);
            }
        }

        /// <summary>
        /// Import is allowed only while the project has no object model, so it cannot load a second
        /// model over the first.
        /// </summary>
        private bool canImportFom
        {
            get { return !_projectRepository.IsEmpty() && !_project.IsOmExist; }
        }

        private CRelayCommand _removeFomCmd;
        public ICommand RemoveOm
        {
            get
            {
                if (_removeFomCmd == null)
                {
                    _removeFomCmd = new CRelayCommand(
                        param => this.removeFom(), param => this.canRemoveFom
                        );
                }
                return _removeFomCmd;
            }
        }
        /// <summary>
        /// The FOM workspaces are not closed here; OnFomRemoved closes each one when the object
        /// model raises FomRemoved.
        /// </summary>
        private void removeFom()
        {
            _project.RemoveOm();
        }
        /// <summary>
        /// OMEs holds one view model per FOM shown, so an empty list means there is nothing to
        /// remove.
        /// </summary>
        private bool canRemoveFom
        {
            get { return !_projectRepository.IsEmpty() && OMEs.Count != 0 ; }
        }

        private CRelayCommand _importFedCmd;
        public ICommand ImportFed
        {
            get
            {
                if (_importFedCmd == null)
                {
                    _importFedCmd = new CRelayCommand(
                        param => this.importFed(), param => this.canImportFed
                        );
                }
                return _importFedCmd;
            }
        }

        private void importFed()
        {
            // Create OpenFileDialog 
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".fed";
            dlg.Filter = "HLA 1.3 FED Files (.fed)|*.fed";
            dlg.RestoreDirectory = true;
            dlg.InitialDirectory = _project.Settings.FomFolder;

            if (dlg.ShowDialog() == true)
            {
                _project.ImportFed(dlg.FileName);
            }
        }

        private bool canImportFed
        {
            get { return !_projectRepository.IsEmpty(); }
        }

        private CRelayCommand _ImportFdd;
        public ICommand ImportFdd
        {
            get
            {
                if (_ImportFdd == null)
                {
                    _ImportFdd = new CRelayCommand(
                        param => this.importFdd(), param => this.canImportFdd
                        );
                }
                return _ImportFdd;
            }
        }

        /// <summary>
        /// ImportFdd returns a message text, which is shown in a validation results dialog every
        /// time a file is chosen.
        /// </summary>
        private void importFdd()
        {
            // Create OpenFileDialog 
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".xml";
            dlg.Filter = "HLA 1516.2010 FDD Files (.xml)|*.xml";
            dlg.RestoreDirectory = true;
            dlg.InitialDirectory = _project.Settings.ProjectHomeFolder;

            if (dlg.ShowDialog() == true)
            {
                string msg = _project.ImportFdd(dlg.FileName);
                CValidationResultsVM validationResultsVM = new CValidationResultsVM(msg);

                IUIWindowDialogService wdService = new WpfUIWindowDialogService();
                wdService.ShowDialog("Validation Results", validationResultsVM);
            }

        }

        private bool canImportFdd
        {
            get { return !_projectRepository.IsEmpty(); }
        }

        private CRelayCommand _ExportFdd;
        public ICommand Export
        {
            get
            {
                if (_ExportFdd == null)
                {
                    _ExportFdd = new CRelayCommand(
                        param => this.exportFdd(), param => this.canExportFdd
                        );
                }
                return _ExportFdd;
            }
        }

        /// <summary>
        /// The selection dialog gets the whole project and carries out the export itself; this
        /// method only shows it.
        /// </summary>
        private void exportFdd()
        {
            CFomSelectionVM fomSelectVM = new CFomSelectionVM(_project);
            IUIWindowDialogService wdService = new WpfUIWindowDialogService();
            wdService.ShowDialog("Select FOM/SOM to Export", fomSelectVM);           
        }

        private bool canExportFdd
        {
            get { return !_projectRepository.IsEmpty() && _project.IsOmExist ; }
        }
        
        private CRelayCommand _generateCmd;
        public ICommand GenerateCode
        {
            get
            {
                if (_generateCmd == null)
                {
                    _generateCmd = new CRelayCommand(
                        param => this.generateCode(), param => this.canGenerate
                        );
                }
                return _generateCmd;
            }
        }
        /// <summary>
        /// Replaces all generated code views with new ones: closes the old viewers, generates code
        /// for each federate application into its own folder, opens a viewer for each success, and
        /// rebuilds the code explorer over the new viewers.
        /// </summary>
        private void generateCode()
        {
            // Each old viewer is closed first so its workspace leaves Workspaces; clearing
            // CodeViewers alone would leave those tabs open.
            foreach (CCodeGroupVM cgvm in CodeViewers) cgvm.Close.Execute(null);

            CodeViewers.Clear();

            if (this._project.Fam.FederateApplications.Count > 0)
            {
                // The stamp uses HH, the 24-hour clock, so each run gets a folder of its own.
                string dateTimeStamp = string.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
                foreach (CFederateApplication fed in _project.Fam.FederateApplications)
                {
                    // With SourceCodeFolder C:\Src and a federate named Chat the output goes to
                    // C:\Src\<stamp>\Chat, so federates of one run share a stamp folder but get
                    // separate subfolders.
                    _project.Settings.CodeGenSettings.Path = _project.Settings.SourceCodeFolder + "\\" + dateTimeStamp + "\\" + fed.Name;
                    if (this._project.GenerateCode(fed))
                    {
                        // The viewer is built from _project.CodeGen right after this federate's
                        // GenerateCode call, before the next federate is generated, so each viewer
                        // is created from its own federate's run.
                        codeGenWs = new CCodeGroupVM(_project.CodeGen);
                        CodeViewers.Add(codeGenWs);
                        Workspaces.Add(codeGenWs);
                        SetActiveWorkspace(codeGenWs);
                    }
                    else
                        MessageBox.Show("The code of " + fed.Name + " could not be generated in " + _project.Settings.CodeGenSettings.Path + ".", "SimGe Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            // The old code explorer is closed only if it is still listed; its replacement is built
            // over CodeViewers and so lists only this run's viewers.
            if (Explorers.Contains(codeExplorer)) codeExplorer.Close.Execute(null);
            codeExplorer = new CCodeExplorerVM(CodeViewers);
            Explorers.Add(codeExplorer);
            SetActiveExplorer(codeExplorer);
        }
        /// <summary>
        /// Generation needs an object model and at least one federate application in the FAM;
        /// _project.Fam is read only after the OM check passes.
        /// </summary>
        private bool canGenerate
        {
            get { return !_projectRepository.IsEmpty() && _project.IsOmExist && _project.Fam.FederateApplications.Count > 0; }
        }

        private CRelayCommand _setVisibilityFomCmd;
        public ICommand ViewFomExplorer
        {
            get
            {
                if (_setVisibilityFomCmd == null)
                {
                    // Enabled as soon as a FOM explorer has been built for some project, since the
                    // field is not cleared when its explorer closes.
                    _setVisibilityFomCmd = new CRelayCommand(
                        param => this.setVisibilityOfFomExplorer(), param => !( fomExplorer == null )
                        );
                }
                return _setVisibilityFomCmd;
            }
        }
        private void setVisibilityOfFomExplorer()
        {
            fomExplorer.View.Execute(null);
        }

        private CRelayCommand _ViewCodeExplorer;
        public ICommand ViewCodeExplorer
        {
            get
            {
                if (_ViewCodeExplorer == null)
                {
                    _ViewCodeExplorer = new CRelayCommand(
                        param => this.viewCodeExplorer(), param => !( codeExplorer == null )
                        );
                }
                return _ViewCodeExplorer;
            }
        }
        private void viewCodeExplorer()
        {
            codeExplorer.View.Execute(null);
        }

        private CRelayCommand _ViewFamExplorer;
        public ICommand ViewFamExplorer
        {
            get
            {
                if (_ViewFamExplorer == null)
                {
                    // Both FAM view commands depend on IsFamCreated, which OnFamCreated sets only
                    // after famWS and famExplorer exist, so the lambdas never run on a null field
                    // after a FAM is made.
                    _ViewFamExplorer = new CRelayCommand(
                        param => famExplorer.View.Execute(null), param => IsFamCreated
                        );
                }
                return _ViewFamExplorer;
            }
        }

        private CRelayCommand _setVisibilityOfFamWS;
        public ICommand ViewFamWS
        {
            get
            {
                if (_setVisibilityOfFamWS == null)
                {
                    _setVisibilityOfFamWS = new CRelayCommand(
                        param => famWS.View.Execute(null), param => IsFamCreated
                        );
                }
                return _setVisibilityOfFamWS;
            }
        }


        private CRelayCommand _setVisibilityOfFomWS;
        public ICommand ViewFomWS
        {
            get
            {
                if (_setVisibilityOfFomWS == null)
                {
                    _setVisibilityOfFomWS = new CRelayCommand(
                        param => this.setVisibilityOfFomWS(), param => !_projectRepository.IsEmpty() && _project.IsOmExist
                        );
                }
                return _setVisibilityOfFomWS;
            }
        }
        /// <summary>
        /// Shows every FOM workspace of the project again, including ones the user has closed.
        /// </summary>
        private void setVisibilityOfFomWS()
        {
            foreach (CFomVM fom in OMEs) fom.View.Execute(null);
        }

        private CRelayCommand _setVisibilityOfCodeGenWS;
        public ICommand ViewCodeGenWS
        {
            get
            {
                if (_setVisibilityOfCodeGenWS == null)
                {
            
                    _setVisibilityOfCodeGenWS = new CRelayCommand(
                        param => this.setVisibilityOfCodeGenWS(), param => CodeViewers.Count != 0 
                        );
                }
                return _setVisibilityOfCodeGenWS;
            }
        }
        private void setVisibilityOfCodeGenWS() 
        {
            foreach (CCodeGroupVM cg in CodeViewers) cg.View.Execute(null);
        }

        private CRelayCommand _ViewStartPageWS;
        public ICommand ViewStartPageWS
        {
            get
            {
                if (_ViewStartPageWS == null)
                {
                    // The start page is created in OnProjectAddedToRepository, so a non-empty
                    // repository means it has been built.
                    _ViewStartPageWS = new CRelayCommand(
                        param => viewStartPageWS(), param => !_projectRepository.IsEmpty()
                        );
                }
                return _ViewStartPageWS;
            }
        }
        private void viewStartPageWS()
        {
            startPageWorkspace.View.Execute(null);
        }

        private CRelayCommand _ViewReportWS;
        public ICommand ViewReportWS
        {
            get
            {
                if (_ViewReportWS == null)
                {
                    _ViewReportWS = new CRelayCommand(
                        param => viewReportWS(), param => reportWorkspace != null
                        );
                }
                return _ViewReportWS;
            }
        }
        private void viewReportWS()
        {
            reportWorkspace.View.Execute(null);
        }

        private CRelayCommand _ViewOptions;
        public ICommand ViewOptions
        {
            get
            {
                if (_ViewOptions == null)
                {
                    _ViewOptions = new CRelayCommand(
                        param => viewOptions(), param => {return true;}
                        );
                }
                return _ViewOptions;
            }
        }
        private void viewOptions()
        {
            optionsWS.View.Execute(null);
        }

        private CRelayCommand _ViewProjectSettings;
        public ICommand ViewProjectSettings
        {
            get
            {
                if (_ViewProjectSettings == null)
                {
                    // settingsWS is created together with the start page when the project enters
                    // the repository, so this guard matches ViewStartPageWS.
                    _ViewProjectSettings = new CRelayCommand(
                        param => viewSetting(), param => !_projectRepository.IsEmpty()
                        );
                }
                return _ViewProjectSettings;
            }
        }

        private void viewSetting()
        {
            settingsWS.View.Execute(null);
        }

        private CRelayCommand _ShowAboutBox;
        public ICommand ShowAboutBox
        {
            get
            {
                if ( _ShowAboutBox == null)
                {
                    _ShowAboutBox = new CRelayCommand(
                        param => this.showAboutBox(), param => { return true; }
                        );
                }
                return _ShowAboutBox;
            }
        }

        /// <summary>
        /// The same about box view model, built once in the constructor, is shown each time.
        /// </summary>
        private void showAboutBox()
        {
            IUIWindowDialogService wdService = new WpfUIWindowDialogService();
            wdService.ShowDialog(aboutBoxVM.Title, aboutBoxVM);
        }

        #endregion

        #region " Event Handler Method "

        /// <summary>
        /// Event handler of the workspaces changed event - used to attach and remove (child) workspaces close events
        /// </summary>
        private void OnWorkspacesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Hooks RequestClose and RequestView on each added workspace. On removal only
            // RequestClose is unhooked, so a closed workspace can still ask to be shown again, and
            // OnWorkspaceRequestView then adds it back.
            CWorkspaceVM workspace;
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (Object newWorkspace in e.NewItems)
                {
                    workspace = (CWorkspaceVM)newWorkspace;
                    workspace.RequestClose += this.OnWorkspaceRequestClose;
                    workspace.RequestView += this.OnWorkspaceRequestView;
                }
            }
            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (Object oldWorkspace in e.OldItems)
                {
                    workspace = (CWorkspaceVM)oldWorkspace;
                    workspace.RequestClose -= this.OnWorkspaceRequestClose;
                }
            }
        }

        /// <summary>
        /// Event handler for (child) workspace close requests
        /// </summary>
        private void OnWorkspaceRequestClose(object sender, EventArgs e)
        {
            // Runs when a workspace asks to close: it is disposed and then removed, and the
            // removal unhooks its close handler through OnWorkspacesChanged.
            CWorkspaceVM workspace = sender as CWorkspaceVM;
            workspace.Dispose();
            this.Workspaces.Remove(workspace);
        }

        /// <summary>
        /// Event handler for (child) workspace view requests
        /// </summary>
        private void OnWorkspaceRequestView(object sender, EventArgs e)
        {
            CWorkspaceVM workspace = sender as CWorkspaceVM;
            // Adds the workspace back first when it has been closed, because SetActiveWorkspace
            // requires it to be in Workspaces.
            if (!this.Workspaces.Contains(workspace)) this.Workspaces.Add(workspace);
            this.SetActiveWorkspace(workspace);
        }

        /// <summary>
        /// Event handler of the explorers changed event - used to attach and remove (child) explorers close events
        /// </summary>
        private void OnExplorersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Does for explorers what OnWorkspacesChanged does for workspaces: both events are
            // hooked on add, and only RequestClose is unhooked on removal.
            CExplorerVM explorer;
            if (e.NewItems != null && e.NewItems.Count != 0)
                foreach (Object newExplorer in e.NewItems)
                {
                    explorer = (CExplorerVM)newExplorer;
                    explorer.RequestClose += this.OnExplorerRequestClose;
                    explorer.RequestView += this.OnExplorerRequestView;
                }

            if (e.OldItems != null && e.OldItems.Count != 0)
                foreach (Object oldExplorer in e.OldItems)
                {
                    explorer = (CExplorerVM)oldExplorer;
                    explorer.RequestClose -= this.OnExplorerRequestClose;
                }
        }

        /// <summary>
        /// Event handler for (child) explorer close requests
        /// </summary>
        private void OnExplorerRequestClose(object sender, EventArgs e)
        {
            CExplorerVM explorer = sender as CExplorerVM;
            explorer.Dispose();
            this.Explorers.Remove(explorer);
        }

        /// <summary>
        /// Event handler for (child) explorer view requests
        /// </summary>
        private void OnExplorerRequestView(object sender, EventArgs e)
        {
            CExplorerVM explorer = sender as CExplorerVM;
            // A closed explorer asking to be shown is added back before it is made active.
            if (!this.Explorers.Contains(explorer))
            {
                this.Explorers.Add(explorer);
            }
            this.SetActiveExplorer(explorer);

        }

        /// <summary>
        /// Event handler for project repository - fires when project is added
        /// </summary>
        private void OnProjectAddedToRepository(object sender, ProjectEventArgs e)
        {
            // Reads _project.Settings below, so _project must already point at the added project;
            // loadProject assigns it before calling AddProject.
            startPageWorkspace = new CStartPageVM(_projectRepository);
            this.Workspaces.Add(startPageWorkspace);
            this.SetActiveWorkspace(startPageWorkspace);

            settingsWS = new CProjectSettingsVM(_project.Settings);
            this.Workspaces.Add(settingsWS);
            // The settings workspace is wired by being added, then closed right away, like the
            // options workspace, and ViewProjectSettings shows it on demand.
            settingsWS.Close.Execute(null);
            
        }

        /// <summary>
        /// Event handler for project repository - fires when project is removed
        /// </summary>
        private void OnProjectRemovedFromRepository(object sender, ProjectEventArgs e)
        {
            // Each workspace closes through its Close command, which is expected to remove it via
            // OnWorkspaceRequestClose; the loops repeat on the first item until both collections
            // are empty, so the options workspace also closes if it is open.
            this.SetActiveWorkspace(startPageWorkspace);

            while (this.Workspaces.Count != 0) this.Workspaces.First().Close.Execute(null);
            while (this.Explorers.Count != 0) this.Explorers.First().Close.Execute(null);
            // Turns off the FAM view commands and allows a FAM to be created for the next project.
            IsFamCreated = false;
        }

        /// <summary>
        /// Event handler for OM (on the FED Editor) - fires when an FOM is added
        /// </summary>
        private void OnFomAdded(object sender, FomEventArgs e)
        {
            // The FOM explorer is built once, for the first FOM, and lists the whole object model;
            // later FOMs only add their own workspace.
            if (OMEs.Count == 0 ) // First FOM 
            {
                this.fomExplorer = new CFomExplorerVM(_project.Om);
                this.Explorers.Add(fomExplorer);
                this.SetActiveExplorer(fomExplorer);
            }

            CFomVM fom = new CFomVM(_project,e.Fom);
            OMEs.Add(fom);

            this.Workspaces.Add(fom);
            this.SetActiveWorkspace(fom);
        }

        /// <summary>
        /// Event handler for OM (on the FED Editor) - fires when an FOM is removed
        /// </summary>
        private void OnFomRemoved(object sender, FomEventArgs e)
        {
            // The match is only remembered inside the loop and removed from OMEs after it, because
            // changing a collection during foreach over it throws.
            CFomVM omToRemove = null;
            foreach (CFomVM fom in OMEs)
                if (fom.Fom == e.Fom)
                {
                    omToRemove = fom;
                    fom.Close.Execute(null);
                }

            if (omToRemove != null) OMEs.Remove(omToRemove);
            // Removing the last FOM closes the FOM explorer as well.
            if (OMEs.Count == 0)
            {
                fomExplorer.Close.Execute(null);
            }
        }
        /// <summary>
        /// Reuses the code workspace while it is still open and builds a new one from
        /// _project.CodeGen only after it has been closed.
        /// </summary>
        private void OnCodeGenerated(object sender, EventArgs e)
        {
            if (!this.Workspaces.Contains(codeGenWs))
            {
                codeGenWs = new CCodeGroupVM(_project.CodeGen);
                this.Workspaces.Add(codeGenWs);
            }
            SetActiveWorkspace(codeGenWs);

        }
        /// <summary>
        /// Shared by the FamCreated event and loadFam, which passes null for e; e is never read.
        /// IsFamCreated is set last, after both FAM children exist.
        /// </summary>
        private void OnFamCreated(object sender, EventArgs e)
        {
            famWS = new CFamVM(_project.Fam, _project.Om);
            this.Workspaces.Add(famWS);
            this.SetActiveWorkspace(famWS);

            famExplorer = new CFamExplorerVM(_project);
            this.Explorers.Add(famExplorer);
            this.SetActiveExplorer(famExplorer);
            IsFamCreated = true;
        }

        private void OnReportCreated(object sender, FomEventArgs e)
        {
            // At most one report workspace stays open: the previous one is closed before a report
            // for the new FOM is built and refreshed.
            if (this.Workspaces.Contains(reportWorkspace)) 
            {
                reportWorkspace.Close.Execute(null);
            }

            reportWorkspace = new CReportVM(e.Fom);
            this.Workspaces.Add(reportWorkspace);
            this.SetActiveWorkspace(reportWorkspace);
            reportWorkspace.RefreshReport();
        }

        #endregion

        #region " Private Helper Methods "

        /// <summary>
        /// Set the active workspace
        /// </summary>
        private void SetActiveWorkspace(CWorkspaceVM workspace)
        {
            // The assertion runs only in debug builds; a release build moving to an item that is
            // not in the collection just does not change the current item.
            Debug.Assert(this.Workspaces.Contains(workspace));
            // GetDefaultView returns the view that bindings to this collection share by default,
            // so moving its current item changes which workspace is current for controls that
            // track it.
            ICollectionView collectionView = CollectionViewSource.GetDefaultView(this.Workspaces);
            if (collectionView != null)
            {
                collectionView.MoveCurrentTo(workspace);
            }
        }

        /// <summary>
        /// Same as SetActiveWorkspace, for the Explorers collection.
        /// </summary>
        private void SetActiveExplorer(CExplorerVM explorer)
        {
            Debug.Assert(this.Explorers.Contains(explorer));
            ICollectionView collectionView = CollectionViewSource.GetDefaultView(this.Explorers);
            if (collectionView != null)
            {
                collectionView.MoveCurrentTo(explorer);
            }

        }

        /// <summary>
        /// Deserialises the project from the XML file, stores it in _project and then adds it to
        /// the repository; this order matters because the ProjectAdded handler reads _project. A
        /// missing file shows a warning and returns false with no change to the repository.
        /// </summary>
        private bool loadProject(string project)
        {
            if (System.IO.File.Exists(project))
            {
                this._project = CSerializer.XmlToObject<CProject>(project);
                this._projectRepository.AddProject(_project);

                registerProjectEvents();
                registerOmEvents();
                return true;
            }
            else
            {
                MessageBox.Show("Project file (" + project + ") is not found . Please repair the installation of SimGe.",
                       "SimGe Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
        }

        private bool loadOm(string fom)
        {
            // After a successful load each FOM already in the model is passed to OnFomAdded, so
            // the workspaces and the FOM explorer appear as if the FOMs had just been added.
            if (this._project.LoadOm(fom))
            {
                foreach (SimGe.ObjectModel.COmt ome in _project.Om.Foms)
                    OnFomAdded(this, new FomEventArgs(ome));
                
                 // Hooks the events of _project.Om as it stands after loading, so later FOM
                 // additions, removals and reports on the loaded model reach this class.
                 registerOmEvents();
                 return true;
            }
            else 
            {
                return false; 
            }
        }

        /// <summary>
        /// On success the FAM workspace and explorer are built at once by calling OnFamCreated
        /// directly, without waiting for a FamCreated event.
        /// </summary>
        private bool loadFam(string fam)
        {
            if(this._project.LoadFam(fam))
            {
                OnFamCreated(this, null);
                return true;
            }
            else return false;
        }

        private void registerProjectEvents()
        {
            this._project.FamCreated += OnFamCreated;
        }

        /// <summary>
        /// Must run while _project is set, because it subscribes to the current project's object
        /// model; createProject, loadProject and loadOm each call it.
        /// </summary>
        private void registerOmEvents()
        {
            _project.Om.FomAdded += OnFomAdded;
            _project.Om.FomRemoved += OnFomRemoved;
            _project.Om.ReportCreated += OnReportCreated;
        }
        #endregion
    }
}

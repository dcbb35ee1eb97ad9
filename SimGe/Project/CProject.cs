using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using SimGe.CodeGenerator;
using SimGe.Events;
using SimGe.Fam;
using SimGe.Helpers;
using SimGe.ObjectModel;
using SimGe.Properties;

namespace SimGe.Project
{
    /// <summary>
    /// Simulation Model Development Project Manager
    /// </summary>
    /// <remarks>
    /// After a lot of debates, it is accepted that this class shall accept some notion of design in its structure.
    /// The design may be considered to be a simplified implementation of MVVM (Model-View, ViewModel) design
    /// pattern. The View and ViewModel parts are not implemented.
    /// </remarks>
    public class CProject : CViewModelBase, IDataErrorInfo
    {
        #region Properties and factories
        /// <summary>
        /// Shared by all CProject instances. It is saved into IdSeed on Save and restored from
        /// IdSeed in LoadOm, so ids keep increasing across sessions.
        /// </summary>
        private static int nextOmId = 0;

        /// <summary>
        /// Gets or sets the id seed.
        /// </summary>
        /// <value>The id seed.</value>
        public int IdSeed { get; set; }

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>The settings.</value>
        public ProjectSettings Settings { get; set; }

        /// <summary>
        /// Gets or sets the FAM.
        /// </summary>
        /// <value>The FAM.</value>
        [XmlIgnore]
        public CFam Fam { get; set; }
        /// <summary>
        /// Gets or sets the om.
        /// </summary>
        /// <value>The om.</value>
        [XmlIgnore]
        public SmgOm Om
        {
            get
            {
                return _om;
            }
            set
            {
                if (value != _om)
                {
                    _om = value;
                    this.OnPropertyChanged("Om");
                }
            }
        }
        SmgOm _om = null;

        /// <summary>
        /// Gets or sets the name of the FOM file.
        /// </summary>
        /// <value>The name of the FOM file.</value>
        public string FomFileName
        {
            get
            {
                return _FomFileName;
            }
            set
            {
                if (value != _FomFileName)
                {
                    _FomFileName = value;
                    this.OnPropertyChanged("FomFileName");
                }
            }
        }
        string _FomFileName = null;

        /// <summary>
        /// Gets or sets a value indicating whether is om exist.
        /// </summary>
        /// <value><c>true</c> if is om exist; otherwise, <c>false</c>.</value>
        public bool IsOmExist { get; set; }

        /// <summary>
        /// Gets or sets the name of the FAM file.
        /// </summary>
        /// <value>The name of the FAM file.</value>
        public string FamFileName
        {
            get
            {
                return _FamFileName;
            }
            set
            {
                if (value != _FamFileName)
                {
                    _FamFileName = value;
                    this.OnPropertyChanged("FamFileName");
                }
            }
        }
        string _FamFileName = null;

        /// <summary>
        /// Gets or sets a value indicating whether is fam created.
        /// </summary>
        /// <value><c>true</c> if is fam created; otherwise, <c>false</c>.</value>
        public bool IsFamCreated { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is save required].
        /// </summary>
        /// <value><c>true</c> if [is save required]; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool IsSaveRequired { get; set; }

        /// <summary>
        /// Factory for CProject
        /// </summary>
        /// <returns>Returns a newly created CProject </returns>
        public static CProject Create()
        {
            return new CProject();
        }

        /// <summary>
        /// Factory for the CProject
        /// </summary>
        /// <param name="prjName">Name of the PRJ.</param>
        /// <returns>Returns a newly created CProject object</returns>
        public static CProject Create(string prjName)
        {
            return new CProject(prjName);
        }
        #endregion

        #region Constructors
        public CProject()
        {
            // These will be used when creation FDD
            IdSeed = 0;
            // This default differs from the name Save assigns, which appends the FOM extension
            // after "OM".
            FomFileName = Strings.DefaultName_Project + "OM";
            FamFileName = Strings.DefaultName_Project;

            // IsSaveRequired is the status property of the project
            //      it reports to the user interface whether the control must be active or not
            //      by default, whenever necessary, the user interface will ask the project (this object) if the project must be saved
            //      that means any controller/manager/helper will set IsSaveRequired to true when it is necessary
            IsSaveRequired = true;
            // Initially there will not be a OM
            IsOmExist = false;
            // Initially there will not be a FAM
            IsFamCreated = false;
            // Create the Project Settings object
            this.Settings = new ProjectSettings();
            // Create the object model - which initially is empty
            _om = new SmgOm();
            // Create the FAM - which initially is empty
            this.Fam = new CFam();
            // The focal FOM is not set yet
            this.Fam.FedExec.FddPath = Settings.SourceCodeFolder;
            // Initially, neither OM nor FAM are created, therefore CProject registers the events on the creation of the OM.
            //  the OM is responsible to inform the CProject about modifications to its contents.
            //  anytime a new object is added or removed, an event is to be raised such that CProject is aware of any changes
            //  made to the OM or an object contained in the OM regardless of the depth.
            _om.Foms.CollectionChanged += this.OnFomsCollectionChanged;
            // These subscriptions belong to the object model created here. LoadOm replaces _om and
            // subscribes the new instance again.
            _om.FomAdded += this.OnFomAdded;
            _om.FomRemoved += this.OnFomRemoved;

            // This event is invoked when a new FAM is created
            FamCreated += OnFamCreated;
        }
        /// <summary>
        /// Constructor with parameter
        /// </summary>
        /// <param name="name">Name of the.</param>
        public CProject(string name)
            : this()
        {
            // Runs after the parameterless constructor, so the default settings already exist when
            // the name is set.
            Settings.ProjectName = name;
        }
        #endregion

        /// <summary>
        /// Called when [deserializing].
        /// </summary>
        /// <param name="ctx">The CTX.</param>
        [OnDeserializing]
        public void OnDeserializing(StreamingContext ctx)
        {
        }
        #region Project-level events

        /// <summary>
        /// Event that is raised when the FAM is created or loaded.
        /// </summary>
        public event EventHandler<System.EventArgs> FamCreated;
        /// <summary>
        /// Event raised when the OM is removed from the Project Manager's Foms collection
        /// </summary>
        public event EventHandler<System.EventArgs> OmRemoved;

        #endregion // Project-level events

        #region Event handlers

        /// <summary>
        /// Called when [foms collection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        void OnFomsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (COmt fom in e.NewItems)
                {
                    fom.ProjectFomChangeRequested += this.OnProjectFomChangeRequested;
                    fom.FomRemoveRequested += new EventHandler(fom_FomRemoveRequested);
                }
            }
            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (COmt fom in e.OldItems)
                {
                    fom.ProjectFomChangeRequested -= this.OnProjectFomChangeRequested;
                    fom.FomRemoveRequested -= new EventHandler(fom_FomRemoveRequested);
                }
            }
        }

        /// <summary>
        /// Handles the FomRemoveRequested event of the fom control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void fom_FomRemoveRequested(object sender, EventArgs e)
        {
            // Removing the FOM raises CollectionChanged and FomRemoved back into this class.
            this.Om.RemoveFom((COmt)sender);
        }

        /// <summary>
        /// Called when [fom added].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SimGe.Events.FomEventArgs"/> instance containing the event data.</param>
        void OnFomAdded(object sender, FomEventArgs e)
        {
            // Ids come from the static counter in the order FOMs are added, for example 0, 1, 2. A
            // removed id is never reused. LoadFam matches FomId and SomId against these ids.
            e.Fom.OmId = nextOmId++;
            IsOmExist = true;
        }

        /// <summary>
        /// Called when [fom removed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SimGe.Events.FomEventArgs"/> instance containing the event data.</param>
        void OnFomRemoved(object sender, FomEventArgs e)
        {
            // By the time FomRemoved is raised the item is already gone from the collection, so a
            // count of zero means the last FOM was removed.
            if (Om.Foms.Count == 0)
                IsOmExist = false;
        }

        /// <summary>
        /// The selected FOM instance from a FAM or in the OM context, the user requests FOM modifications
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnProjectFomChangeRequested(object sender, EventArgs e)
        {
            // Selecting a FOM makes it the FOM of the federation execution. LoadFam later restores
            // this link by matching FomId.
            Fam.FedExec.Fom = (COmt)sender;
            Fam.FedExec.FomId = Fam.FedExec.Fom.OmId;
        }

        /// <summary>
        /// Called when [fam created].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnFamCreated(object sender, EventArgs e)
        {
            IsFamCreated = true;
        }
        #endregion //  Event handlers

        #region Project methods
        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save()
        {
            // Save the id seed
            IdSeed = nextOmId;
            // Set the full file name
            string _projectFileFullName = Settings.ProjectHomeFolder + "\\" + Settings.ProjectName + Strings.Extension_Project;
            // Assign the file name to the FomFileName
            FomFileName = Settings.ProjectName + "OM" + Strings.Extension_Fom;
            // Persist the FOM
            if (IsOmExist)
            {
                // Returns right away. The object model file is written on a background worker, and
                // may not be finished when the project file below is written.
                _om.Save(this.Settings.FomFolder + "\\" + this.FomFileName);
            }
            // Presist the Project
            FileStream outFile = null;
            try
            {
                // Persist the FAM
                if (IsFamCreated)
                {
                    // The FAM file name follows the federation execution name, not the project name.
                    FamFileName = Fam.FedExec.FedExecName + Strings.Extension_Fam;
                    CDataContractSerializer.FamToXml(this.Fam, Settings.ProjectHomeFolder + "\\" + FamFileName);
                }

                // The project information that is not within a FOM or the FAM goes into the <ProjectName>.sgp file
                string projectXml = CSerializer.ObjectToXml<CProject>(this);
                // A read-only target is reported as UnauthorizedAccessException, which is shown to
                // the user here. Other IO errors, such as a missing folder, still reach the caller.
                outFile = new FileStream(_projectFileFullName, FileMode.Create, FileAccess.Write, FileShare.None);
                // The file is written as UTF-16, so it must be read back with a reader that
                // detects or expects that encoding.
                using (StreamWriter sw = new StreamWriter(outFile, Encoding.Unicode))
                {
                    sw.Write(projectXml);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show("The project could not be saved." + Environment.NewLine + ex.Message, "SimGe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves as.
        /// </summary>
        /// <param name="_projectFileFullName">Full name of the _project file.</param>
        public void SaveAs(string _projectFileFullName)
        {
            // Get the project name from file path
            Settings.ProjectName = System.IO.Path.GetFileNameWithoutExtension(_projectFileFullName);
            // The name and folder are set first because Save builds every file path from these
            // settings.
            Settings.ProjectHomeFolder = Path.GetDirectoryName(_projectFileFullName);
            // Save writes the OM into the FOM folder, which a new home folder does not hold yet.
            Directory.CreateDirectory(Settings.FomFolder);

            this.Save();
        }

        /// <summary>
        /// Projects Close operation
        /// </summary>
        public void Close()
        {
            // IsSaveRequired starts out true and is cleared when a load fails or a sample project
            // is opened. A new project is therefore saved on close.
            if (IsSaveRequired)
                Save();
        }

        /// <summary>
        /// Removes the object model from the project
        /// </summary>
        public void RemoveOm()
        {
            // RemoveFom goes through the collection, so FomRemoved fires for each FOM and
            // IsOmExist ends up false.
            while (this._om.Foms.Count != 0)
            {
                COmt fom = this._om.Foms.First();
                this._om.RemoveFom(fom);
            }
            if (OmRemoved != null)
                this.OmRemoved(this, null);
        }

        /// <summary>
        /// Loads the om from the specified file.
        /// </summary>
        /// <param name="_omFileFullName">Full name of the _om file.</param>
        /// <returns>True if the FOM file is loaded, false if not</returns>
        public bool LoadOm(string _omFileFullName)
        {
            try
            {
                if (!File.Exists(_omFileFullName))
                {
                    throw new FileNotFoundException();
                }
                // The handlers on the previous object model stay attached to it, but it is no
                // longer referenced by the project.
                _om = CDataContractSerializer.XmlToOm(_omFileFullName);
                foreach (COmt fom in _om.Foms)
                {
                    fom.ProjectFomChangeRequested += this.OnProjectFomChangeRequested;
                    fom.FomRemoveRequested += new EventHandler(fom_FomRemoveRequested);
                }
                // These must be attached to the new instance, because the constructor subscribed
                // only the original object model.
                _om.Foms.CollectionChanged += this.OnFomsCollectionChanged;
                _om.FomAdded += this.OnFomAdded;
                _om.FomRemoved += this.OnFomRemoved;
                //  if this were the first time we load the OM, then the change to the OmId seed has to be reflected
                nextOmId = IdSeed;
                Om.LoadObjectModel();
                IsOmExist = true;
                return true;
            }
            catch (FileNotFoundException)
            {
                // Clearing this flag stops Close from saving an empty project over the existing
                // files.
                IsSaveRequired = false;
                MessageBox.Show("OM file not found. Verify that the .fom file exists in " + Environment.NewLine + _omFileFullName, "SimGe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Import a FOM into the OM
        /// </summary>
        /// <param name="_fomFileFullName">Full name of the _FOM file.</param>
        public void ImportOm(string _fomFileFullName)
        {
            // Copy the Implementation to the Project Folder
            FomFileName = Path.GetFileName(_fomFileFullName);
            // When the source is already in the FOM folder, copying a file onto itself is skipped.
            // Otherwise an existing file of the same name is overwritten.
            if (_fomFileFullName != Settings.FomFolder + "\\" + FomFileName)
                File.Copy(_fomFileFullName, Settings.FomFolder + "\\" + FomFileName, true);
            // Load the initial FOM
            LoadOm(Settings.FomFolder + "\\" + FomFileName);
        }


        /// <summary>
        /// Create a new FOM by calling the Om.CreateFom
        /// </summary>
        public void CreateFom()
        {
            _om.CreateFom();
        }

        /// <summary>
        /// Import a FDD into a FOM, by specifying the FDD file
        /// </summary>
        /// <param name="_fedFileFullName">Full name of the _FED file.</param>
        /// <returns>Return the validation erros returned.</returns>
        /// <remarks>The FDD is subject to validation.  Invalid FDDs are rejected and can not be used to create FOMs in SimGe.</remarks>
        public string ImportFdd(string _fedFileFullName)
        {
            return _om.ImportFdd(_fedFileFullName);
        }

        /// <summary>
        /// Imports a FED file into the ObjectModel
        /// </summary>
        /// <param name="_fedFileFullName">Full name of the _FED file.</param>
        public void ImportFed(string _fedFileFullName)
        {
            _om.ImportFed(_fedFileFullName);
        }

        /// <summary>
        /// Exports the FED.
        /// </summary>
        /// <param name="fom">The fom.</param>
        /// <param name="_fedFileFullName">Full name of the _FED file.</param>
        public void ExportFed(COmt fom, string _fedFileFullName)
        {
            _om.ExportFed(fom, _fedFileFullName);
        }

        /// <summary>
        /// Exports the FDD.
        /// </summary>
        /// <param name="fom">The fom.</param>
        /// <param name="_fddFileFullName">Full name of the _FDD file.</param>
        /// <returns>Returns validation errors if FDD can not be exported.</returns>
        public string ExportFdd(COmt fom, string _fddFileFullName)
        {
            return _om.ExportFdd(fom, _fddFileFullName);
        }
        /// <summary>
        /// Validates the FDD.
        /// </summary>
        /// <param name="fom">The fom.</param>
        /// <returns>return any validation errors.</returns>
        public string ValidateFdd(COmt fom)
        {
            return _om.ValidateFdd(fom);
        }
        /// <summary>
        /// Create a new FAM by raising the FamCreated event
        /// </summary>
        public void CreateFam()
        {
            // Set here, as the constructor's value predates the name and folder of a new project.
            this.Fam.FedExec.FddPath = Settings.SourceCodeFolder;
            if (this.FamCreated != null)
                this.FamCreated(this, null);
        }

        /// <summary>
        /// Loads the FAM from the specified file.
        /// </summary>
        /// <param name="famFileFullName">Full name of the _fam file.</param>
        /// <returns>True if the FAM file is loaded, false if not</returns>
        public bool LoadFam(string famFileFullName)
        {
            try
            {
                if (!File.Exists(famFileFullName))
                {
                    throw new FileNotFoundException();
                }
                // The FAM refers to FOMs by id only. The loop below links them back to the loaded
                // FOM instances, so the object model must be loaded before the FAM.
                this.Fam = CDataContractSerializer.XmlToFam(famFileFullName);
                this.Fam.FedExec.FddPath = Settings.SourceCodeFolder;
                foreach (COmt fom in _om.Foms)
                {
                    // If no FOM matches FomId, Fom keeps whatever the deserialized FAM holds.
                    if (this.Fam.FedExec.FomId == fom.OmId)
                    {
                        this.Fam.FedExec.Fom = fom;
                    }
                    foreach (CFederateApplication fedApp in this.Fam.FederateApplications)
                    {
                        if(fedApp.SomId == fom.OmId)
                        {
                            fedApp.Som = fom;
                        }
                    }
                }
                IsFamCreated = true;
                return true;
            }
            catch (FileNotFoundException)
            {
                IsSaveRequired = false;
                MessageBox.Show("FAM file not found. Verify that the .fam file exists in " + Environment.NewLine + famFileFullName, "SimGe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Generates code for all federate applications
        /// </summary>
        /// <returns>True all go well</returns>
        public bool GenerateCodeForAll()
        {
            // With no federate applications, nothing is generated and false is returned. Otherwise
            // the method returns true whatever each GenerateCode call reports.
            if (this.Fam.FederateApplications.Count != 0)
            {
                foreach (CFederateApplication fd in this.Fam.FederateApplications)
                {
                    this.GenerateCode(fd);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the code gen.
        /// </summary>
        /// <value>The code gen.</value>
        [XmlIgnore]
        public CCodeGeneratorManager CodeGen { get; set; }

        /// <summary>
        /// Runs the code generator with FOM and FAM -based settings
        /// </summary>
        /// <returns>true if the code is generared, false if not</returns>
        /// <remarks>
        /// <para>
        /// CodeGen is one of the two code generator implementations.  
        /// CodeGen can generated federate application skeleton code for SimGe.NET or FIW.</para>
        /// <para>FAM determines the context and is also required to create the code.</para>
        /// </remarks>
        public bool GenerateCode(CFederateApplication fd)
        {
            Settings.CodeGenSettings.ProjectName = fd.Name;
            // The FDD path is changed to the code generation folder, and this persists after the
            // call.
            this.Fam.FedExec.FddPath = Settings.CodeGenSettings.Path;
            this.Fam.FedExec.IsFddGenerated = true;
            // A new generator is created for each federate application, and CodeGen holds only the
            // last one.
            CodeGen = new CCodeGeneratorManager(this.Settings);
            CodeGen.DisplayName = fd.Name;
            bool isCreated = CodeGen.Generate(this.Fam.FedExec, fd);
            if (this.Fam.FedExec.Fom != null)
            {
                // Create the FDD file
                this.ExportFed(this.Fam.FedExec.Fom, Settings.CodeGenSettings.Path + "\\" + this.Fam.FedExec.FddName);
            }
            return isCreated;
        }

#endregion //  Project methods

        #region Report related operations
        /// <summary>
        /// Exports the report.
        /// </summary>
        /// <param name="fom">The fom.</param>
        public void GenerateReport(COmt fom)
        {
            _om.GenerateReport(fom);
        }
        #endregion Report related operations

        /// <summary>
        /// Gets the FOM text.
        /// </summary>
        /// <returns>Returns the FOM contents as FED</returns>
        public string GetFomText()
        {
            return _om.FedFileContent;
        }
        #region Validators

        #region IDataErrorInfo Members

        string IDataErrorInfo.Error
        {
            // Null means the object as a whole reports no error. Errors are reported per property
            // through the indexer below.
            get { return null; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get { return this.GetValidationError(propertyName); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsValid
        {
            get
            {
                foreach (string property in ValidatedProperties)
                    if (this.GetValidationError(property) != null)
                        return false;

                return true;
            }
        }

        #endregion
        /// <summary>
        /// Only the names listed here are validated. Any other property name returns null from
        /// GetValidationError.
        /// </summary>
        private static readonly string[] ValidatedProperties = 
		{
			"ProjectName",
		};

        
        /// <summary>
        /// Gets the validation error.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns></returns>
        string GetValidationError(string propertyName)
        {
            if (Array.IndexOf(ValidatedProperties, propertyName) < 0)
                return null;

            string error = null;

            switch (propertyName)
            {
                case "ProjectName":
                    error = this.ValidateProjectName();
                    break;
            }

            return error;
        }

        /// <summary>
        /// Validates the name of the FED file.  The FED file name is hidden from the user.
        /// The FED file name is taken from the Project name, without a given name the Save operation fails.
        /// </summary>
        /// <returns>Returns a string that contains the error message</returns>
        string ValidateProjectName()
        {
            if (IsStringMissing(Settings.ProjectName))
                return Strings.Err_Project_FileNameMissing;

            return null;
        }
        #region Utility Validation Methods
        /// <summary>
        /// Determines whether [is string missing] [the specified value].
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if [is string missing] [the specified value]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsStringMissing(string value)
        {
            // The Trim check catches names made only of whitespace, such as "  ", which
            // IsNullOrEmpty lets through.
            return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
        }
        #endregion
        #endregion //  Validators
    }
}

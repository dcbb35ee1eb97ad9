using System;
using System.ComponentModel;
using SimGe.CodeGenerator;
using SimGe.Properties;

namespace SimGe.Project
{
    /// <summary>
    /// The names and folders of a project and its code generator settings. It is written into the
    /// project file with the project, so only the name, the home folder, a chosen source code
    /// folder and the code generator settings are stored; the other folders follow the home
    /// folder.
    /// </summary>
    public class ProjectSettings : INotifyPropertyChanged, IDataErrorInfo
    {
        #region Fields
        string _ProjectName;
        string _ProjectHomeFolder;
        /// <summary>
        /// Null until a source code folder is chosen; the folder then no longer follows the home
        /// folder.
        /// </summary>
        string _SourceCodeFolder;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the name of the project, which also names the project file.
        /// </summary>
        public string ProjectName
        {
            get { return _ProjectName; }
            set
            {
                if (value != _ProjectName)
                {
                    _ProjectName = value;
                    OnPropertyChanged("ProjectName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the folder that holds the project file and the project's folders.
        /// </summary>
        public string ProjectHomeFolder
        {
            get { return _ProjectHomeFolder; }
            set
            {
                if (value != _ProjectHomeFolder)
                {
                    _ProjectHomeFolder = value;
                    OnPropertyChanged("ProjectHomeFolder");
                    OnPropertyChanged("FomFolder");
                    OnPropertyChanged("SourceCodeFolder");
                    OnPropertyChanged("ResourcesFolder");
                }
            }
        }

        /// <summary>
        /// Gets the folder of the object model files, inside the home folder.
        /// </summary>
        public string FomFolder
        {
            get { return ProjectHomeFolder + Strings.DefaultPath_Fom; }
        }

        /// <summary>
        /// Gets or sets the folder that generated code goes to; inside the home folder unless one
        /// is chosen.
        /// </summary>
        public string SourceCodeFolder
        {
            get { return _SourceCodeFolder ?? ProjectHomeFolder + Strings.DefaultPath_SourceCode; }
            set
            {
                if (value != _SourceCodeFolder)
                {
                    _SourceCodeFolder = value;
                    OnPropertyChanged("SourceCodeFolder");
                }
            }
        }

        /// <summary>
        /// Gets the folder of the project's resources, inside the home folder.
        /// </summary>
        public string ResourcesFolder
        {
            get { return ProjectHomeFolder + Strings.DefaultPath_Resource; }
        }

        /// <summary>
        /// Gets or sets the code generator settings.
        /// </summary>
        public CodeGeneratorSettings CodeGenSettings { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// A project of the default name in the default projects folder of My Documents.
        /// </summary>
        public ProjectSettings()
        {
            _ProjectName = Strings.DefaultName_Project;
            _ProjectHomeFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Strings.DefaultPath_Project + "\\" + _ProjectName;
            CodeGenSettings = new CodeGeneratorSettings();
        }
        #endregion

        /// <summary>
        /// Tells the project file writer to store the source code folder only when one was chosen,
        /// so that a moved project keeps its folders together.
        /// </summary>
        public bool ShouldSerializeSourceCodeFolder()
        {
            return _SourceCodeFolder != null;
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region IDataErrorInfo Members
        /// <summary>
        /// The names checked by the indexer; "Namespace" is the code generator's NameSpace as the
        /// project settings view shows it.
        /// </summary>
        static readonly string[] ValidatedProperties = { "ProjectName", "Namespace" };

        /// <summary>
        /// Gets the errors of all checked properties joined by commas, or null when there is none.
        /// </summary>
        public string Error
        {
            get
            {
                string errors = "";
                foreach (string property in ValidatedProperties)
                {
                    string error = this[property];
                    if (error != string.Empty)
                        errors += (errors.Length != 0 ? ", " : "") + error;
                }
                return errors.Length != 0 ? errors : null;
            }
        }

        /// <summary>
        /// Gets the error of one property, or an empty string when it is valid or not checked.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string result = string.Empty;
                switch (propertyName)
                {
                    case "ProjectName":
                        if (string.IsNullOrWhiteSpace(ProjectName))
                            result = Strings.Err_Project_FileNameMissing;
                        break;
                    case "Namespace":
                        result = CodeGenSettings["NameSpace"];
                        break;
                }
                return result;
            }
        }
        #endregion
    }
}

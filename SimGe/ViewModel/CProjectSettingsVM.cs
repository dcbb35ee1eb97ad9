/*
 * Backs the project settings workspace by wrapping one ProjectSettings object and exposing its
 * code-generation switches and namespace as bindable properties. Each setter writes straight
 * through to Settings.CodeGenSettings, so edits change the model immediately, with no separate
 * apply step. Browse opens a folder picker for the generated-code folder. Validation is delegated
 * to the model's IDataErrorInfo, and every validation query also asks WPF to re-evaluate command
 * enablement.
 */
using System;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Forms;

using SimGe.Commands;
using SimGe.Project;
using SimGe.ObjectModel;
using SimGe.Properties;
using SimGe.Helpers;

namespace SimGe.ViewModel
{
    public class CProjectSettingsVM : CWorkspaceVM, IDataErrorInfo
    {
        #region Namespace, Browse

        CRelayCommand _Browse;

        /// <summary>
        /// The model passed to the constructor; it is never null and cannot be replaced from
        /// outside.
        /// </summary>
        public ProjectSettings Settings
        {
            get;
            private set;
        }

        public bool IsFMenabled
        {
            get { return Settings.CodeGenSettings.IsFMenabled; }
            set
            {
                // Comparing against the getter skips both the model write and the notification
                // when the value is unchanged; the other flag setters below follow the same
                // pattern.
                if(value == IsFMenabled)
                    return;
                Settings.CodeGenSettings.IsFMenabled = value;
                OnPropertyChanged("IsFMenabled");
            }
        }

        public bool IsDDMenabled
        {
            get { return Settings.CodeGenSettings.IsDDMenabled; }
            set
            {
                if(value == IsDDMenabled)
                    return;
                Settings.CodeGenSettings.IsDDMenabled = value;
                OnPropertyChanged("IsDDMenabled");
            }
        }

        public bool IsDMenabled
        {
            get { return Settings.CodeGenSettings.IsDMenabled; }
            set
            {
                if(value == IsDMenabled)
                    return;
                Settings.CodeGenSettings.IsDMenabled = value;
                OnPropertyChanged("IsDMenabled");
            }
        }

        public bool IsOMenabled
        {
            get { return Settings.CodeGenSettings.IsOMenabled; }
            set
            {
                if(value == IsOMenabled)
                    return;
                Settings.CodeGenSettings.IsOMenabled = value;
                OnPropertyChanged("IsOMenabled");
            }
        }

        public bool IsOwMenabled
        {
            get { return Settings.CodeGenSettings.IsOwMenabled; }
            set
            {
                if(value == IsOwMenabled)
                    return;
                Settings.CodeGenSettings.IsOwMenabled = value;
                OnPropertyChanged("IsOwMenabled");
            }
        }

        public bool IsTMenabled
        {
            get { return Settings.CodeGenSettings.IsTMenabled; }
            set
            {
                if(value == IsTMenabled)
                    return;
                Settings.CodeGenSettings.IsTMenabled = value;
                OnPropertyChanged("IsTMenabled");
            }
        }
        public string Namespace
        {
            get { return Settings.CodeGenSettings.NameSpace; }
            set
            {
                if(Settings.CodeGenSettings.NameSpace == value)
                    return;
                Settings.CodeGenSettings.NameSpace = value;
                OnPropertyChanged("Namespace");
            }
        }

        public ICommand Browse
        {
            get
            {
                if(_Browse == null)
                    _Browse = new CRelayCommand(param => browseSourceCodeFolder(), param => true);
                return _Browse;
            }
        }

        /// <summary>
        /// The picker opens on the current SourceCodeFolder. The setting changes only when the user
        /// confirms with OK, and this view model raises no property change for it.
        /// </summary>
        void browseSourceCodeFolder()
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;
            dlg.SelectedPath = Settings.SourceCodeFolder;
            dlg.Description = "Select the directory that you want to use as the location for generated code files.";
            if(dlg.ShowDialog() == DialogResult.OK)
            {
                Settings.SourceCodeFolder = dlg.SelectedPath;
            }
            dlg.Dispose();
        }

        #endregion // Namespace, Browse

        #region Constructors

        /// <summary>
        /// A null model is rejected here because every property reads through Settings.
        /// </summary>
        public CProjectSettingsVM(ProjectSettings model)
        {
            if(model == null)
                throw new ArgumentNullException("Null settings in CProjectSettingsVM()");

            this.Settings = model;
            DisplayName = Strings.WorkspaceTitle_ProjectSettings;
        }

        #endregion // Constructors

        #region IDataErrorInfo Members

        public string Error
        {
            // ProjectSettings implements IDataErrorInfo, so the cast always succeeds.
            get { return ((IDataErrorInfo)Settings).Error; }
        }

        /// <summary>
        /// Validation text for one property, taken straight from the model; an empty or null result
        /// means the property is valid.
        /// </summary>
        public string this[string propertyName]
        {
            get 
            {
                string result = ((IDataErrorInfo)Settings)[propertyName];

                // WPF asks for validation whenever a bound value changes, so calling this here
                // makes the commands re-check CanExecute against the new error state.
                CommandManager.InvalidateRequerySuggested();
                return result; 
            }
        }

        #endregion // IDataErrorInfo Members
    
    }
}

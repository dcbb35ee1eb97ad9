/*
 * Lets the user pick one FOM from the project's object model and export it as an HLA 1516 FDD
 * (.xml), an HLA 1.3 FED (.fed), or both. The view binds to Foms, Fom and the two check flags, and
 * these flags decide both whether ExportFdd can run and which branch export takes. export shows a
 * save dialog rooted at the project's FOM folder, hands the chosen path to the project's export
 * methods, and then raises RequestCloseDialog so the hosting window can close.
 */
using System;

using SimGe.Project;
using SimGe.ObjectModel;
using SimGe.Commands;
using System.Windows.Input;
using System.Collections.ObjectModel;

using Microsoft.Win32;

using SimGe.Properties;

using SimGe.View.Helpers;
using System.IO;

namespace SimGe.ViewModel
{
    public class CFomSelectionVM : CWorkspaceVM , IDialogResultVMHelper
    {
        /// <summary>
        /// Taken from the project once in the constructor; Foms always returns this object's
        /// collection.
        /// </summary>
        SmgOm _om;
        #region CProjectItemsVM Implementation

        CProject _prj; 

        COmt _Fom;

        /// <summary>
        /// The FOM to export; the setter raises a change notification only when the reference
        /// actually changes.
        /// </summary>
        public COmt Fom
        {
            get { return _Fom; }
            set
            {
                if(_Fom != value)
                {
                    _Fom = value;
                    OnPropertyChanged("Fom");
                }
            }
        }

        public ObservableCollection<COmt> Foms
        {
            get { return _om.Foms; }
        }

        bool _IsFedChecked;
        public bool IsFedChecked
        {
            get { return _IsFedChecked; }
            set
            {   if(_IsFedChecked != value)
                {
                    _IsFedChecked = value;
                    OnPropertyChanged("IsFedChecked");
                }
            }
        }

        bool _IsFddChecked;
        public bool IsFddChecked
        {
            get { return _IsFddChecked; }
            set
            {   if(_IsFddChecked != value)
                {
                    _IsFddChecked = value;
                    OnPropertyChanged("IsFddChecked");
                }
            }
        }

        public CFomSelectionVM(CProject prj)
            : base()
            {
                _prj = prj;
                _om = _prj.Om;
                _IsFedChecked = false;
                _IsFddChecked = false;
            }

        #endregion // CProjectItemsVM Implementation

        #region Commands
        /// <summary>
        /// Created on first access of ExportFdd and reused after that, so every binding shares one
        /// command.
        /// </summary>
        CRelayCommand _Export;
        public ICommand ExportFdd
        {
            get
            {
                if (_Export == null)
                    _Export = new CRelayCommand(param => export(param), 
                        param => this.canExport);
                return _Export;
            }
        }
        void export(object parameter)
        {
            string filter = null;
            string title = null;
            string defext = null;
            // With neither box ticked all three stay null, but canExport keeps the command
            // disabled in that state.
            if(this.IsFddChecked && this.IsFedChecked) {
                filter = "HLA 1516 FDD Files (.xml)|*.xml | HLA 1.3 FED Files (.fed)|*.fed";
                title = "Export as FDD and FED File";
                defext = ".xml | .fed";
            }
            else if(this.IsFddChecked) {
                filter = "HLA 1516 FDD Files (.xml)|*.xml";
                title = "Export FDD File";
                defext = ".xml";
            }
            else if(this.IsFedChecked){
                filter = "HLA 1.3 FED Files (.fed)|*.fed";
                title = "Export FED File";
                defext = ".fed";
            }
                
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = filter;
            dlg.Title = title;
            dlg.DefaultExt = defext;
            // GetFullPath turns a relative FomFolder into an absolute path against the process's
            // current directory.
            dlg.InitialDirectory = Path.GetFullPath(this._prj.Settings.FomFolder);
            // A single format adds its extension to a name typed without one; the two-format
            // branch sets both extensions itself.
            dlg.AddExtension = !(IsFddChecked && IsFedChecked);
            // Fom is non-null here because canExport requires it.
            dlg.FileName = Fom.Name;
            if(dlg.ShowDialog() == true)
            {
                if(dlg.FileName != "") {

                    string resFdd;
                    // Both formats share the chosen directory and base name: picking
                    // C:\out\Foo.fed writes C:\out\Foo.xml and C:\out\Foo.fed.
                    if(IsFddChecked && IsFedChecked) {
                        // export xml file
                        resFdd = _prj.ExportFdd(Fom, Path.GetDirectoryName(dlg.FileName) + "\\" + Path.GetFileNameWithoutExtension(dlg.FileName) + ".xml");
                        dlg.DefaultExt = ".fed";
                        // export fed file
                        _prj.ExportFed(Fom, Path.GetDirectoryName(dlg.FileName) + "\\" + Path.GetFileNameWithoutExtension(dlg.FileName) + ".fed");
                    }
                    else if(IsFddChecked) {
                        // Only this FDD-only branch shows the validation text returned by
                        // ExportFdd.
                        resFdd = _prj.ExportFdd(Fom, dlg.FileName);
                        CValidationResultsVM vm = new CValidationResultsVM(resFdd);
                        new WpfUIWindowDialogService().ShowDialog("Validation Results", vm);
                    }
                    else if(IsFedChecked) {
                        _prj.ExportFed(Fom, dlg.FileName);
                    }
                }
            }
            // Close the dialog window.
            if(RequestCloseDialog != null)
                RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// At least one format must be ticked and a FOM selected before the export command is
        /// enabled.
        /// </summary>
        bool canExport
        {
            get
            {
                return (this.Fom != null && (IsFddChecked || IsFedChecked));
            }
        }
        #endregion // Commands

        public event EventHandler<RequestCloseEventArgs> RequestCloseDialog;
    }
}

using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using SimGe.Commands;
using SimGe.Fam;
using SimGe.ObjectModel;
using SimGe.Properties;

namespace SimGe.ViewModel
{
    /// <summary>
    /// Editor of the federation architecture model: the federation execution, its FOM and its
    /// federate applications. Edits write straight through to the model.
    /// </summary>
    public class CFamVM : CWorkspaceVM
    {
        readonly CFam _fam;
        readonly SmgOm _om;

        #region Federation execution

        public string FedExecName
        {
            get { return _fam.FedExec.FedExecName; }
            set
            {
                if (_fam.FedExec.FedExecName != value)
                {
                    _fam.FedExec.FedExecName = value;
                    OnPropertyChanged("FedExecName");
                }
            }
        }

        public string FedNotes
        {
            get { return _fam.FedExec.Notes; }
            set
            {
                if (_fam.FedExec.Notes != value)
                {
                    _fam.FedExec.Notes = value;
                    OnPropertyChanged("FedNotes");
                }
            }
        }

        /// <summary>
        /// The FOMs of the object model to choose the federation's FOM from.
        /// </summary>
        public ObservableCollection<COmt> Foms
        {
            get { return _om.Foms; }
        }

        /// <summary>
        /// The FOM of the federation execution. Setting it also sets FomId, by which the FAM file
        /// refers to the FOM.
        /// </summary>
        public COmt Fom
        {
            get { return _fam.FedExec.Fom; }
            set
            {
                if (_fam.FedExec.Fom != value)
                {
                    _fam.FedExec.Fom = value;
                    if (value != null)
                        _fam.FedExec.FomId = value.OmId;
                    OnPropertyChanged("Fom");
                }
            }
        }

        /// <summary>
        /// The folder of the generated code: the source code folder, or the folder of the last
        /// generation.
        /// </summary>
        public string FddPath
        {
            get { return _fam.FedExec.FddPath; }
        }

        #endregion

        #region Federate applications

        /// <summary>
        /// The federate applications of the FAM; closing one removes it from the FAM.
        /// </summary>
        public ObservableCollection<CFdAppVM> FederateApplications { get; private set; }

        CRelayCommand _AddFederateApplication;
        public ICommand AddFederateApplication
        {
            get
            {
                if (_AddFederateApplication == null)
                    _AddFederateApplication = new CRelayCommand(param => addFederateApplication());
                return _AddFederateApplication;
            }
        }

        void addFederateApplication()
        {
            CFederateApplication fdApp = new CFederateApplication();
            _fam.FederateApplications.Add(fdApp);
            addFdAppVM(fdApp);
        }

        void addFdAppVM(CFederateApplication fdApp)
        {
            CFdAppVM fdAppVM = new CFdAppVM(fdApp, _om);
            fdAppVM.RequestClose += OnFdAppRequestClose;
            FederateApplications.Add(fdAppVM);
        }

        void OnFdAppRequestClose(object sender, EventArgs e)
        {
            CFdAppVM fdAppVM = (CFdAppVM)sender;
            fdAppVM.RequestClose -= OnFdAppRequestClose;
            FederateApplications.Remove(fdAppVM);
            _fam.FederateApplications.Remove(fdAppVM.Federate);
        }

        #endregion

        public CFamVM(CFam fam, SmgOm om)
        {
            _fam = fam;
            _om = om;
            DisplayName = Strings.WorkspaceTitle_FAM;
            FederateApplications = new ObservableCollection<CFdAppVM>();
            foreach (CFederateApplication fdApp in fam.FederateApplications)
                addFdAppVM(fdApp);
        }
    }
}

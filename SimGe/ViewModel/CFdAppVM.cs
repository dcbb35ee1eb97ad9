/*
 * Workspace view model for editing one federate application. Its name, notes and selected SOM are
 * read from and written straight to the wrapped object, and a change notification is raised only
 * when the new value differs. The list of selectable SOMs comes from the object model's FOM
 * collection. Closing goes through the base workspace's own Close command.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using SimGe.Fam;
using SimGe.Commands;
using SimGe.ObjectModel;

namespace SimGe.ViewModel
{
    public class CFdAppVM : CWorkspaceVM
    {
        #region editable properties
        private readonly CFederateApplication _fdApp;
        public CFederateApplication Federate { get { return _fdApp; } }

        public string FdName
        {
            get { return Federate.Name; }
            set
            {
                // The equality check stops redundant notifications; a rename also updates
                // DisplayName so the workspace title follows the federate name.
                if (Federate.Name != value)
                {
                    Federate.Name = value;
                    DisplayName = value;
                    OnPropertyChanged("FdName");
                }
            }
        }

        public string NotesFd
        {
            get { return Federate.Notes; }
            set
            {
                if (Federate.Notes != value)
                {
                    Federate.Notes = value;
                    OnPropertyChanged("NotesFd");
                }
            }
        }

        #endregion

        #region SOM

        private readonly ObservableCollection<COmt> _Soms;
        public ObservableCollection<COmt> Soms { get { return _Soms; } }
        public int SomId
        {
            get { return Federate.SomId; }
            set
            {
                if (Federate.SomId != value)
                {
                    Federate.SomId = value;
                    OnPropertyChanged("SomId");
                }
            }
        }
        public COmt Som
        {
            get { return Federate.Som; }
            set
            {
                if (Federate.Som != value)
                {
                    Federate.Som = value;
                    // Choosing a non-null SOM also syncs SomId to its OmId through the SomId
                    // setter, which raises its own notification. Setting null leaves the previous
                    // SomId in place.
                    if (value != null)
                        SomId = value.OmId;
                    OnPropertyChanged("Som");
                }
            }
        }

        #endregion

        #region constructors
        public CFdAppVM(CFederateApplication fdApp, SmgOm om)
        {
            // A null federate is rejected because every property dereferences it. A null om is
            // allowed and simply leaves Soms null.
            if (fdApp == null)
                throw new ArgumentNullException("fdApp is null in CFdAppVM ctor");

            _fdApp = fdApp;
            // Soms shares the object model's Foms collection instead of copying it, so changes to
            // that collection show up in the list.
            _Soms = (om != null) ? om.Foms : null;
            DisplayName = _fdApp.Name;
        }

        #endregion

        #region commands

        #region Close
        private CRelayCommand _closeCommand;
        /// <summary>
        /// Hides the inherited Close property; its can-execute always returns true.
        /// </summary>
        public ICommand Close
        {
            get
            {
                if (_closeCommand == null)
                    _closeCommand = new CRelayCommand(
                        param => close(param),
                        param => true);

                return _closeCommand;
            }
        }
        void close(object parameter)
        {
            // The parameter is ignored and the base class's Close command runs with null.
            base.Close.Execute(null);
        }

        #endregion

        #endregion
    }

}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using SimGe.Events;
using SimGe.Helpers;

/// The main namespace of SimGe Object Management
namespace SimGe.ObjectModel
{
    /// <summary>
    /// Document object model.
    /// A SimGe object model contains a list of FOMs, and it is the building block in a SimGe project.
    /// </summary>
    /// <remarks>
    /// <para>A SOM (Simulation OM) is a FOM with several extensions; in OMT, SOMs are called Local OMs.</para>
    /// <para>An active process or an active simlation component states its capability by displaying a FOM honoring its own SOM.</para>
    /// <para>A SOM is standard FOM with the following three additional characteristics.</para>
    /// <list type="">
    /// <item>A SOM template is an <term>extension of the standard FOM template</term> that indicates which object, interaction, data classes,
    /// and attributes, parameters, completion codes, or alternate interactions an implementation can publish
    /// and which ones it can subscribe.</item>
    /// <item>The SOM contains <term>summary information that characterizes an implementation's capabilities</term>as they relate.
    /// to the Federation Execution.</item>
    /// <item>The SOM contains a <term>Modifications and User-supplied Notes</term> section that documents that implementations
    /// modifications to the Object Model Template and provides analyst-supplied implementation information.
    /// little information to the specific SOM template.</item>
    /// </list>
    /// </remarks>
    [DataContract(IsReference = true)]
    public class SmgOm : CViewModelBase
    {
        //  User interface related objects
        #region User interface related objects
        string m_FedText;
        #endregion //  User interface related objects

        //  FOM related objects and services
        #region FOM related objects and services
        XDocument m_FddXDoc;
        CFedManager FedImporter;
        CFddManager FddImporter;
        #endregion //  FOM related objects and services

        //  Object Model Architecture related properties
        #region Object Model Architecture related properties
        /// <summary>
        /// Gets or sets the foms.
        /// </summary>
        /// <value>The foms.</value>
        [DataMember]
        public ObservableCollection<COmt> Foms
        {
            get
            {
                return m_Foms;
            }
            set
            {
                if (value != m_Foms)
                {
                    m_Foms = value;
                    OnPropertyChanged("Foms");
                }
            }
        }
        ObservableCollection<COmt> m_Foms;

        /// <summary>
        /// Gets or sets the MIM.
        /// </summary>
        /// <value>The MIM.</value>
        internal COmt Mim
        {
            get;
            set;
        }
        #endregion //  Object Model Architecture related properties

        #region FDD Related properties
        /// <summary>
        /// Returns the FDD of the selected FOM as FDD XDocument
        /// </summary>
        /// <value>The read-only <see cref="XDocument"/> that presents the FDD of the selected FOM.</value>
        public XDocument FddDocument
        {
            get
            {
                return m_FddXDoc;
            }
            set
            {
                if (m_FddXDoc != value)
                {
                    m_FddXDoc = value;
                    this.OnPropertyChanged("FddDocument");
                }
            }
        }
        #endregion //  FDD Related properties

        #region FED related properties
        public string FedFileContent
        {
            get
            {
                return m_FedText;
            }
            set
            {
                if (value != m_FedText)
                {
                    m_FedText = value;
                    this.OnPropertyChanged("FedFileContent");
                }
            }
        }
        #endregion //  FED related properties

        #region SOM and MIM related properties
        public bool IsMimIntegrated
        {
            get
            {
                return m_IsMimIntegrated;
            }
            set
            {
                if (value != m_IsMimIntegrated)
                {
                    m_IsMimIntegrated = value;
                    if (this.MimSuppressed != null)
                        this.MimSuppressed(this, new MimSuppressedEventArgs(this.m_IsMimIntegrated));
                    this.OnPropertyChanged("IsMimIntegrated");
                }
            }
        }
        bool m_IsMimIntegrated = false;
        #endregion  // SOM and MIM related properties

        #region Events
        //  OM related events
        #region OM related events
        /// <summary>
        /// Occurs when [fom added].
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<FomEventArgs> FomAdded;

        /// <summary>
        /// Occurs when [fom removed].
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<FomEventArgs> FomRemoved;
        #endregion //  OM related events

        // FOM related events
        #region FOM related events
        /// <summary>
        /// Occurs when [fom exported].
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<FomExportedEventArgs> FomExported;
        #endregion //  FOM related events

        // SOM related events
        #region SOM related events
        /// <summary>
        /// Occurs when [MIM suppressed].
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<MimSuppressedEventArgs> MimSuppressed;
        #endregion //  SOM related events

        #region Report related events
        /// <summary>
        /// Occurs when [report created].
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<FomEventArgs> ReportCreated;
        #endregion //  Report related events
        #endregion //  Events

        #region Constructors and initializations
        /// <summary>
        /// Initializes a new instance of the <see cref="SmgOm"/> class.
        /// </summary>
        public SmgOm()
        {
            constructorInitialization();
        }

        /// <summary>
        /// Constructor extension enabling deserialization
        /// </summary>
        void constructorInitialization()
        {
            // Deserialization does not run the constructor, so this method is also called from
            // OnDeserializing. It rebuilds the importers, the empty FOM collection, its change
            // handler and the MIM before the serializer fills the data members.
            this.FedImporter = new CFedManager();
            this.FddImporter = new CFddManager();
            // The backing field is set here rather than the Foms property, so no "Foms" change
            // notification is raised during construction.
            this.m_Foms = new ObservableCollection<COmt>();
            // If deserialization replaces Foms through its setter, this subscription stays on the
            // discarded collection. LoadObjectModel subscribes the handler again on the collection
            // that was actually loaded.
            this.Foms.CollectionChanged += this.OnFomsCollectionChanged;
            // The flag starts out false, so this assignment changes nothing and raises neither
            // MimSuppressed nor a property change.
            IsMimIntegrated = false;
            // The MIM is not a data member. It is rebuilt here every time and is never read back
            // from a saved file.
            this.Mim = new COmt();
            this.Mim.Initialize();
        }

        /// <summary>
        /// Called when [deserializing].
        /// </summary>
        /// <param name="ctx">The CTX.</param>
        [OnDeserializing]
        public void OnDeserializing(StreamingContext ctx)
        {
            // Runs before any data member is assigned. Without it the importers and the MIM would
            // stay null on a loaded object model.
            constructorInitialization();
        }
        #endregion //  Constructors and initializations

        #region OM event handlers
        /// <summary>
        /// Called when [foms collection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        void OnFomsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // One notification can carry several added items. Each one raises its own FomAdded, in
            // the order given.
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (COmt fom in e.NewItems)
                {
                    if (this.FomAdded != null)
                        this.FomAdded(this, new FomEventArgs(fom));
                }
            }
            // A Replace carries both NewItems and OldItems. In that case FomAdded is raised for
            // the new items before FomRemoved for the old ones.
            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (COmt fom in e.OldItems)
                {
                    if (this.FomRemoved != null)
                        this.FomRemoved(this, new FomEventArgs(fom));
                }
            }
        }

        /// <summary>
        /// Handles the property changes that of the state changes
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnSomChanged(object sender, System.EventArgs e)
        {
        }
        #endregion //  OM event handlers

        #region OM commands
        /// <summary>
        /// Creates the FOM.
        /// </summary>
        public void CreateFom()
        {
            COmt fom = new COmt();
            fom.Initialize();
            // A new FOM always starts in the separated state, matching IsMimIntegrated being false
            // after construction.
            fom.SeparateMom();
            Foms.Add(fom);
        }

        /// <summary>
        /// Removes the FOM.
        /// </summary>
        /// <param name="fom">The fom.</param>
        public void RemoveFom(COmt fom)
        {
            Foms.Remove(fom);
        }

        /// <summary>
        /// Imports a FDD file core SOM structure.
        /// </summary>
        /// <param name="_file">The _file.</param>
        /// <returns></returns>
        public string ImportFdd(string _file)
        {
            // The second argument turns on validation during the import. The FOM is still added to
            // the collection, and the caller learns of problems only through the returned error
            // text.
            COmt newFom = FddImporter.Import(_file, true);
            this.Foms.Add(newFom);
            return FddImporter.ValidationErrors;
        }

        /// <summary>
        /// Imports a FED file core object model.
        /// </summary>
        /// <param name="_file">The _file.</param>
        public void ImportFed(string _file)
        {
            COmt newFom = FedImporter.Import(_file);
            // FED imports are separated just like newly created FOMs, so every FOM in the
            // collection starts with the same MIM state.
            newFom.SeparateMom();
            Foms.Add(newFom);
        }

        /// <summary>
        /// Sets the registeration to the OM events so that any changes in the OM can be notified
        /// it also helps the project to know that it needs to be saved.  This newly introduced function was needed for the serialization to work.
        /// </summary>
        public void LoadObjectModel()
        {
            // Child RelationChanged subscriptions are not serialized, so they are re-attached here
            // for every loaded FOM.
            foreach (COmt fom in this.Foms)
            {
                restoreFomEventRegistrations(fom);
            }
            // This handler was already attached in constructorInitialization on the collection the
            // serializer created. If that same collection instance is still in place, it is now
            // attached twice, and FomAdded and FomRemoved fire twice for each change.
            Foms.CollectionChanged += this.OnFomsCollectionChanged;
        }

        /// <summary>
        /// Saves the OM to the file name provided
        /// </summary>
        /// <param name="_fullFomFileName">Full name of the _FOM file.</param>
        public void Save(string _fullFomFileName)
        {
            // While the MIM is integrated, each FOM is separated before the write, so only the
            // separated form is persisted. The flag is cleared once every FOM is separated.
            if (IsMimIntegrated)
            {
                foreach (COmt fom in Foms)
                {
                    fom.SeparateMom();
                }
                IsMimIntegrated = false;
            }

            // Create a background worker thread that ReportsProgress,
            // and hook up the DoWork and RunWorkerCompleted events.
            BackgroundWorker worker = new BackgroundWorker()
            {
                WorkerReportsProgress = true,
            };

            // The save runs on a worker thread while the object model can still be edited on the
            // UI thread. Nothing here locks the collection during serialization.
            worker.DoWork += this.runSaveThread;
            worker.RunWorkerCompleted += this.saveTaskCompleted;

            // Set on the UI thread before the worker starts. saveTaskCompleted resets it on every
            // outcome, including errors.
            Mouse.OverrideCursor = Cursors.Wait;

            // Kick off the worker thread to begin it's DoWork function.
            worker.RunWorkerAsync(_fullFomFileName);
        }

        /// <summary>
        /// Run the soft save thread.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void runSaveThread(object sender, DoWorkEventArgs e)
        {
            string _fullFomFileName = (string)e.Argument;
            // The path comes in as the RunWorkerAsync argument, so the handler holds no shared
            // state. An exception thrown here shows up as e.Error in saveTaskCompleted.
            CDataContractSerializer.OmToXml(this, _fullFomFileName);
        }

        /// <summary>
        /// Save task completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void saveTaskCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker never sets WorkerSupportsCancellation, so this branch is not expected to
            // run.
            if (e.Cancelled)
            {
                // Handle the case where the user canceled 
                // the operation.
                MessageBox.Show("Operation was canceled");
            }
            else if (e.Error != null)
            {
                // Only the message text is shown. The exception type and stack trace are not kept.
                string msg = String.Format("An error occurred: {0}", e.Error.Message);
                MessageBox.Show(msg);
            }
            else
            {
                // Finally, handle the case where the operation 
                // succeeded.
                string bResult = String.Format("Result = {0}", e.Result);
            }

            // Runs on every outcome so the wait cursor is never left on after a failed save.
            Mouse.OverrideCursor = null;
        }
        #endregion //  OM commands

        #region FDD User Interface commands

        /// <summary>
        /// Validates the FDD.
        /// </summary>
        /// <param name="fom">The fom.</param>
        /// <returns>
        /// returns a string containing FDD validation errors
        /// </returns>
        /// <remarks>
        /// <para>Note that the validation errors are recorded in a string variable provided by the class with a size limitation.</para>
        /// <para>For a full set of validation errors Export the FDD instead of Validate.</para>
        /// </remarks>
        public string ValidateFdd(COmt fom)
        {
            // Unlike ExportFdd, nothing is written to a file. The FomExported event is still
            // raised with the Fdd type.
            this.GenerateFdd(fom, true);
            if (this.FomExported != null)
                this.FomExported(this, new FomExportedEventArgs(FomExportedType.Fdd));
            // The errors come from the importer's most recent Export call, which is the one made
            // just above.
            return FddImporter.ValidationErrors;
        }

        /// <summary>
        /// Exports the FDD.
        /// </summary>
        /// <param name="fom">The fom.</param>
        /// <param name="_fullFomFileName">Full name of the _FOM file.</param>
        /// <returns>Returns a string containing the FDD validation errors.</returns>
        public string ExportFdd(COmt fom, string _fullFomFileName)
        {
            // Validation is forced on here, so an export always refreshes ValidationErrors.
            this.GenerateFdd(fom, true);

            // In case of exporting the FDD, the validation is always made.
            FddImporter.Save(_fullFomFileName);
            if (this.FomExported != null)
                this.FomExported(this, new FomExportedEventArgs(FomExportedType.Fdd));
            return FddImporter.ValidationErrors;
        }

        /// <summary>
        /// Generates the FDD document from the FOM
        /// 
        /// can also be called from the SOM class to enable internal objects to access the generated FDD
        /// </summary>
        /// <param name="fom">The fom.</param>
        /// <param name="validate">if set to <c>true</c> [validate].</param>
        public void GenerateFdd(COmt fom, bool validate)
        {
            // Setting FddDocument raises a change notification only when the returned document is
            // a different instance.
            this.FddDocument = FddImporter.Export(fom, validate);
        }
        #endregion //  FDD User Interface related helpers

        #region FED User Interface related commands
        /// <summary>
        /// Exports the FED.
        /// </summary>
        /// <param name="fom">The fom.</param>
        /// <param name="_fullFomFileName">Full name of the _FOM file.</param>
        public void ExportFed(COmt fom, string _fullFomFileName)
        {
            GenerateFed(fom);
            // FileMode.Create truncates an existing file. FileShare.None makes the open fail if
            // another process has the file open.
            FileStream fs = new FileStream(_fullFomFileName, FileMode.Create, FileAccess.Write, FileShare.None);
            using (StreamWriter tw = new StreamWriter(fs))
            {
                // The text written is whatever GenerateFed stored a line above. An empty FOM
                // export writes an empty string, not an error.
                tw.Write(m_FedText);
                tw.Flush();
                tw.Close();
            }
            // The using block already closed the writer and, with it, this stream. This second
            // close has no further effect.
            fs.Close();

            if (this.FomExported != null)
                this.FomExported(this, new FomExportedEventArgs(FomExportedType.Fed));
        }

        /// <summary>
        /// Generates the FED.
        /// </summary>
        /// <param name="fom">The fom.</param>
        public void GenerateFed(COmt fom)
        {
            FedFileContent = FedImporter.Export(fom);
        }
        #endregion //  FED related commands

        #region SOM UI and working methods
        /// <summary>
        /// Special method to enable commands from the user interface to integrate the MIM into the FOM
        /// or revert the FOM to the basic set regardless of it being integrated to the MIM or not
        /// </summary>
        /// <param name="fom">The fom.</param>
        public void IntegrateMim(COmt fom, bool _integrate)
        {
            if (_integrate)
            {
                // Merge and separate act on the given FOM only. The IsMimIntegrated flag set below
                // is shared by every FOM in the collection.
                fom.MergeWith(Mim);
            }
            else
            {
                fom.SeparateMom();
            }
            // Assigned after the FOM has changed, so MimSuppressed handlers see the new structure.
            this.IsMimIntegrated = _integrate;
        }

        /// <summary>
        /// Mutability determines whether the objecs in the FOM can be modified directly or not
        /// FOM parts that are based on the MOM cannot be changed because they are copies of the original MOM
        /// therefore, the automatically generated MOM parts will be based on this mutability property
        /// </summary>
        /// <param name="fom">The fom.</param>
        /// <param name="_readOnly">if set to <c>true</c> [_read only].</param>
        public void SetMomWritability(COmt fom, bool _readOnly)
        {
            if (_readOnly)
            {
                // The action is applied to each element in depth-first order. Only elements of
                // type Mom are affected, and every other element keeps its flag.
                fom.TraverseDepthFirst(fom, setReadOnlyMom);
            }
            else
            {
                fom.TraverseDepthFirst(fom, setWritableMom);
            }
        }

        /// <summary>
        /// Sets the writable mom.
        /// </summary>
        /// <param name="_element">The _element.</param>
        void setWritableMom(COmtElement _element)
        {
            if (_element.ElementType == OmtElementTypes.Mom)
            {
                _element.IsReadOnly = false;
            }
        }

        /// <summary>
        /// Sets the read only mom.
        /// </summary>
        /// <param name="_element">The _element.</param>
        void setReadOnlyMom(COmtElement _element)
        {
            if (_element.ElementType == OmtElementTypes.Mom)
            {
                _element.IsReadOnly = true;
            }
        }
        #endregion //  SOM UI and working methods

        #region Report related commands
        /// <summary>
        /// Exports the report.
        /// </summary>
        public void GenerateReport(COmt fom)
        {
            // This only notifies subscribers. Without a subscriber no report is produced.
            if (ReportCreated != null)
                this.ReportCreated(this, new FomEventArgs(fom));
        }
        #endregion //  Report related commands

        #region Restore Events

        /// <summary>
        /// Restores the FOM event registrations.
        /// </summary>
        /// <param name="fom">The file OM.</param>
        void restoreFomEventRegistrations(COmt fom)
        {
            // An explicit stack is used instead of recursion, so deep hierarchies cannot overflow
            // the call stack. Children are visited in reverse order, which does not matter for
            // subscriptions.
            Stack fStack = new Stack();
            fStack.Push(fom);
            while (fStack.Count != 0)
            {
                COmtElement fFom = (COmtElement)fStack.Pop();
                foreach (COmtElement fChild in fFom.Children)
                {
                    // Each child reports relation changes to its parent. The root FOM itself gets
                    // no subscription because it has no parent here.
                    fChild.RelationChanged += fFom.OnRelationChanged;
                    fStack.Push(fChild);
                }
            }
        }

        /// <summary>
        /// Restores the component element event registration.
        /// </summary>
        /// <param name="_element">The element.</param>
        void restoreOmtElementEventRegistration(COmtElement _element)
        {
            // Subscribes an element to its own event, unlike the parent-child wiring used above.
            _element.RelationChanged += _element.OnRelationChanged;
        }
        #endregion //  Restore Events

    }
}

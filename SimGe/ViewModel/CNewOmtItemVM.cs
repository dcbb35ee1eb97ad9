/*
 * A wizard-dialog view model that builds one new OMT element of the node type passed to its
 * constructor. The constructor clears every section-visibility flag and then, for each node type
 * its switch handles, shows that one section, creates the element, points its ProspectiveParent at
 * the matching FOM node and builds a CreateItem command enabled only while the element's Error is
 * null or empty. Running the command adds the element to the matching CFomVM collection, clears
 * ProspectiveParent and raises RequestCloseDialog with true. For interaction classes and
 * attributes, AddDimension moves SelectedDimension into the element's Dimensions list, skipping
 * duplicates.
 */
using System;
using System.Linq;
using System.Windows.Input;
using SimGe.Commands;
using SimGe.View.Helpers;
using SimGe.ObjectModel;

namespace SimGe.ViewModel
{
    /// <summary>
    /// Hosting dialogs learn that the wizard is finished through RequestCloseDialog; each create
    /// method raises it with a true result after the new element has been added to the FOM view
    /// model.
    /// </summary>
    public class CNewOmtItemVM : CViewModelBase, IDialogResultVMHelper
    {
        #region Fields

        /// <summary>
        /// Assigned once in the constructor and bound to the element type chosen there; for a node
        /// type that falls to the default branch it stays null, so CreateItem returns null.
        /// </summary>
        private CRelayCommand _CreateItem;
        /// <summary>
        /// Assigned only for the interactionClass and attribute cases, each bound to a different
        /// Dimensions list; for all other types AddDimension returns null.
        /// </summary>
        private CRelayCommand _AddDimension;

        #endregion // Fields

        #region Properties

        /// <summary>
        /// Copied from fomVM.Om in the constructor; nothing else in this class reads or changes it.
        /// </summary>
        public SmgOm Om { get; set; }
        /// <summary>
        /// Supplies both sides of the creation: the parent nodes come from FomVM.Fom, and the
        /// finished element is added to one of FomVM's collections.
        /// </summary>
        public CFomVM FomVM { get; set; }
        
        public bool HasErrors { get; set; }

        public string Title
        {
            get { return "Create New OMT Element Wizard"; }
        }

        #region OMT Types

        #region OmtDimension

        /// <summary>
        /// Each element property below holds the object the wizard is editing. The constructor
        /// assigns only the one for its node type, so the others stay null and the matching create
        /// method is the only one wired to CreateItem.
        /// </summary>
        private COmtDimension _Dimension;

        public COmtDimension Dimension
        {
            get { return _Dimension; }
            set { _Dimension = value; }
        }

        #endregion

        #region OmtSync

        private COmtSync _Sync;

        public COmtSync Sync
        {
            get { return _Sync; }
            set { _Sync = value; }
        }

        #endregion

        #region OmtOc

        private COmtOC _Oc;

        public COmtOC Oc
        {
            get { return _Oc; }
            set { _Oc = value; }
        }

        #endregion

        #region OmtIC

        private COmtIC _Ic;

        public COmtIC Ic
        {
            get { return _Ic; }
            set { _Ic = value; }
        }

        #endregion

        #region OmtAttribute

        private COmtAttribute _Attribute;

        public COmtAttribute Attribute
        {
            get { return _Attribute; }
            set { _Attribute = value; }
        }

        #endregion

        #region OmtParameter

        private COmtParameter _Parameter;

        public COmtParameter Parameter
        {
            get { return _Parameter; }
            set { _Parameter = value; }
        }

        #endregion

        #region OmtTransportation

        private COmtTransportation _Transportation;

        public COmtTransportation Transportation
        {
            get { return _Transportation; }
            set { _Transportation = value; }
        }

        #endregion

        #region OmtUpdateRate

        private COmtUpdateRate _UpdateRate;

        public COmtUpdateRate UpdateRate
        {
            get { return _UpdateRate; }
            set { _UpdateRate = value; }
        }

        #endregion

        #region OmtDataRep

        /// <summary>
        /// Backs the basicDataRepresentation node type; its finished element goes to
        /// FomVM.DataRepresentations.
        /// </summary>
        private COmtBasicDataRepresentation _DataRep;

        public COmtBasicDataRepresentation DataRep
        {
            get { return _DataRep; }
            set { _DataRep = value; }
        }        

        #endregion

        #region OmtNote

        private COmtNote _Note;

        public COmtNote Note
        {
            get { return _Note; }
            set { _Note = value; }
        }

        #endregion

        #region OmtSimple

        private COmtSimpleDataType _Simple;

        public COmtSimpleDataType Simple
        {
            get { return _Simple; }
            set { _Simple = value; }
        }        

        #endregion

        #region OmtEnumerated

        private COmtEnumeratedDataType _Enumerated;

        public COmtEnumeratedDataType Enumerated
        {
            get { return _Enumerated; }
            set { _Enumerated = value; }
        }

        #endregion

        #region OmtArray

        private COmtArrayDataType _Array;

        public COmtArrayDataType Array
        {
            get { return _Array; }
            set { _Array = value; }
        }

        #endregion

        #region OmtFixedRecord

        private COmtFixedRecDataType _FixedRecord;

        public COmtFixedRecDataType FixedRecord
        {
            get { return _FixedRecord; }
            set { _FixedRecord = value; }
        }

        #endregion

        #region OmtVariantRecord

        private COmtVariantRecDataType _VariantRecord;

        public COmtVariantRecDataType VariantRecord
        {
            get { return _VariantRecord; }
            set { _VariantRecord = value; }
        }

        #endregion

        #endregion

        #endregion // Properties

        #region Commands

        /// <summary>
        /// The dimension picked in the view for the dimension commands. It starts as null, and the
        /// add methods reset it to null after a successful add, which disables AddDimension until
        /// another dimension is chosen.
        /// </summary>
        private COmtDimension _SelectedDimension;
        public COmtDimension SelectedDimension
        {
            get { return _SelectedDimension; }
            set { _SelectedDimension = value; }
        }

        /// <summary>
        /// Returns the command that creates a new OMT entity based on the given type.
        /// </summary>
        public ICommand CreateItem
        {
            get
            {
                return _CreateItem;
            }
        }

        /// <summary>
        /// The same property serves both interaction classes and attributes; which Dimensions list
        /// it edits depends on the node type given to the constructor.
        /// </summary>
        public ICommand AddDimension
        {
            get
            {
                return _AddDimension;
            }
        }

        /// <summary>
        /// The visibility flags are reset first, and Om and FomVM are stored before the switch
        /// because every case reads FomVM.Fom. Each case then follows the same four steps: show its
        /// section, create the element, set its prospective parent and build CreateItem around the
        /// matching create method.
        /// </summary>
        public CNewOmtItemVM(OmtNodeTypes type, CFomVM fomVM)
        {
            IsVisible_Dimension = false;
            IsVisible_Sync = false;
            IsVisible_OC = false;
            IsVisible_IC = false;
            IsVisible_Attribute = false;
            IsVisible_Parameter = false;
            IsVisible_Transportation = false;
            IsVisible_UpdateRate = false;
            IsVisible_Note = false;
            IsVisible_DataRep = false;
            IsVisible_Simple = false;
            IsVisible_Enumerated = false;
            IsVisible_Array = false;
            IsVisible_FixedRecord = false;
            IsVisible_VariantRecord = false;
            
            // fomVM is dereferenced here with no null check, so the caller must pass a non-null
            // view model whose Fom is also set.
            Om = fomVM.Om;
            FomVM = fomVM;
            SelectedDimension = null;
            switch (type)
            {
                case OmtNodeTypes.objectClass:
                    IsVisible_OC = true;
                    Oc = new COmtOC();
                    // Object classes start under the child named "HLAobjectRoot" of the Objects
                    // node, found by name lookup rather than held as a fixed node.
                    Oc.ProspectiveParent = FomVM.Fom.ObjectsNode.GetChildByName("HLAobjectRoot");
                    // The CanExecute lambda reads this.Oc.Error each time it is evaluated, so the
                    // create button follows validation live; any non-empty error string disables
                    // it.
                    this._CreateItem = new CRelayCommand(param => this.createNewOC(), param => String.IsNullOrEmpty(this.Oc.Error));
                    break;
                case OmtNodeTypes.interactionClass:
                    IsVisible_IC = true;
                    Ic = new COmtIC();
                    Ic.ProspectiveParent = FomVM.Fom.InteractionsNode.GetChildByName("HLAinteractionRoot");
                    this._CreateItem = new CRelayCommand(param => this.createNewIC(), param => String.IsNullOrEmpty(this.Ic.Error));
                    // Only interaction classes and attributes get an AddDimension command; here it
                    // targets Ic.Dimensions through addDimension and canAddDimension.
                    this._AddDimension = new CRelayCommand(param => this.addDimension(), param => this.canAddDimension);
                    break;
                case OmtNodeTypes.attribute:
                    IsVisible_Attribute = true;
                    Attribute = new COmtAttribute();
                    // Attributes use the same default parent as object classes, the
                    // "HLAobjectRoot" child of the Objects node.
                    Attribute.ProspectiveParent = FomVM.Fom.ObjectsNode.GetChildByName("HLAobjectRoot");
                    this._CreateItem = new CRelayCommand(param => this.createNewAttribute(), param => String.IsNullOrEmpty(this.Attribute.Error));
                    // Unlike the interaction-class case, this command edits Attribute.Dimensions
                    // through addAttributeDimension and canAddAttributeDimension.
                    this._AddDimension = new CRelayCommand(param => this.addAttributeDimension(), param => this.canAddAttributeDimension);
                    break;
                case OmtNodeTypes.parameter:
                    IsVisible_Parameter = true;
                    Parameter = new COmtParameter();
                    // Parameters share the interaction-class default parent, the
                    // "HLAinteractionRoot" child of the Interactions node.
                    Parameter.ProspectiveParent = FomVM.Fom.InteractionsNode.GetChildByName("HLAinteractionRoot");
                    this._CreateItem = new CRelayCommand(param => this.createNewParameter(), param => String.IsNullOrEmpty(this.Parameter.Error));
                    break;
                case OmtNodeTypes.Transportation:
                    IsVisible_Transportation = true;
                    Transportation = new COmtTransportation();
                    // From here on each element type uses a fixed section node of the FOM directly
                    // as its parent instead of a lookup by name.
                    Transportation.ProspectiveParent = FomVM.Fom.TransportationNode;
                    this._CreateItem = new CRelayCommand(param => this.createNewTransportation(), param => String.IsNullOrEmpty(this.Transportation.Error));
                    break;
                case OmtNodeTypes.DIMENSION:
                    IsVisible_Dimension = true;
                    Dimension = new COmtDimension();
                    Dimension.ProspectiveParent = FomVM.Fom.DimensionsNode;
                    this._CreateItem = new CRelayCommand(param => this.createNewDimension(), param => String.IsNullOrEmpty(this.Dimension.Error));
                    break;
                case OmtNodeTypes.Sync:
                    IsVisible_Sync = true;
                    Sync = new COmtSync();
                    Sync.ProspectiveParent = FomVM.Fom.SyncNode;
                    this._CreateItem = new CRelayCommand(param => this.createNewSync(), param => String.IsNullOrEmpty(this.Sync.Error));
                    break;
                case OmtNodeTypes.UpdateRate:
                    IsVisible_UpdateRate = true;
                    UpdateRate = new COmtUpdateRate();
                    UpdateRate.ProspectiveParent = FomVM.Fom.UpdateRateNode;
                    this._CreateItem = new CRelayCommand(param => this.createNewUpdateRate(), param => String.IsNullOrEmpty(this.UpdateRate.Error));
                    break;
                case OmtNodeTypes.Note:
                    IsVisible_Note = true;
                    Note = new COmtNote();
                    Note.ProspectiveParent = FomVM.Fom.NotesNode;
                    this._CreateItem = new CRelayCommand(param => this.createNewNote(), param => String.IsNullOrEmpty(this.Note.Error));
                    break;
                case OmtNodeTypes.basicDataRepresentation:
                    IsVisible_DataRep = true;
                    DataRep = new COmtBasicDataRepresentation();
                    DataRep.ProspectiveParent = FomVM.Fom.BasicDataRepresentationsNode;
                    this._CreateItem = new CRelayCommand(param => this.createNewDataRep(), param => String.IsNullOrEmpty(this.DataRep.Error));
                    break;
                case OmtNodeTypes.Simple:
                    IsVisible_Simple = true;
                    Simple = new COmtSimpleDataType();
                    Simple.ProspectiveParent = FomVM.Fom.SimpleDataTypesNode;
                    this._CreateItem = new CRelayCommand(param => this.createNewSimple(), param => String.IsNullOrEmpty(this.Simple.Error));
                    break;
                case OmtNodeTypes.Enumerated:
                    IsVisible_Enumerated = true;
                    Enumerated = new COmtEnumeratedDataType();
                    Enumerated.ProspectiveParent = FomVM.Fom.EnumeratedDataTypesNode;
                    this._CreateItem = new CRelayCommand(param => this.createNewEnumerated(), param => String.IsNullOrEmpty(this.Enumerated.Error));
                    break;
                case OmtNodeTypes.Array:
                    IsVisible_Array = true;
                    Array = new COmtArrayDataType();
                    Array.ProspectiveParent = FomVM.Fom.ArrayDataTypesNode;
                    this._CreateItem = new CRelayCommand(param => this.createNewArray(), param => String.IsNullOrEmpty(this.Array.Error));
                    break;
                case OmtNodeTypes.FixedRecord:
                    IsVisible_FixedRecord = true;
                    FixedRecord = new COmtFixedRecDataType();
                    FixedRecord.ProspectiveParent = FomVM.Fom.FixedRecordDataTypesNode;
                    this._CreateItem = new CRelayCommand(param => this.createNewFixedRecord(), param => String.IsNullOrEmpty(this.FixedRecord.Error));
                    break;
                case OmtNodeTypes.VariantRecord:
                    IsVisible_VariantRecord = true;
                    VariantRecord = new COmtVariantRecDataType();
                    VariantRecord.ProspectiveParent = FomVM.Fom.VariantRecordDataTypesNode;
                    this._CreateItem = new CRelayCommand(param => this.createNewVariantRecord(), param => String.IsNullOrEmpty(this.VariantRecord.Error));
                    break;
                // An unhandled node type leaves every section hidden, every element null and both
                // commands null.
                default:
                    break;
            }
        }
        #endregion // Commands

        #region Visibility

        /// <summary>
        /// These flags are plain auto-properties that raise no change notification of their own.
        /// They are set only in the constructor, before any view binds to them.
        /// </summary>
        public bool IsVisible_Dimension { get; set; }

        public bool IsVisible_Sync { get; set; }

        public bool IsVisible_OC { get; set; }

        public bool IsVisible_IC { get; set; }

        public bool IsVisible_Attribute { get; set; }

        public bool IsVisible_Parameter { get; set; }

        public bool IsVisible_Transportation { get; set; }

        public bool IsVisible_UpdateRate { get; set; }

        public bool IsVisible_Note { get; set; }

        public bool IsVisible_DataRep { get; set; }

        public bool IsVisible_Simple { get; set; }

        public bool IsVisible_Enumerated { get; set; }

        public bool IsVisible_Array { get; set; }

        public bool IsVisible_FixedRecord { get; set; }

        public bool IsVisible_VariantRecord { get; set; }

        #endregion

        #region Create New OMT Instance

        /// <summary>
        /// The element is added to FomVM.ObjectClasses before ProspectiveParent is cleared, so the
        /// chosen parent is still set on the element while Add runs.
        /// </summary>
        private void createNewOC()
        {
            this.FomVM.ObjectClasses.Add(Oc);
            Oc.ProspectiveParent = null;
            // The null check covers the case where no dialog has subscribed. The true argument
            // reports a successful result to the subscriber.
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same add, clear and close sequence as createNewOC, targeting
        /// FomVM.InteractionClasses; dimensions already added through AddDimension travel with Ic.
        /// </summary>
        private void createNewIC()
        {
            this.FomVM.InteractionClasses.Add(Ic);
            Ic.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same sequence for attributes, adding to FomVM.Attributes together with any
        /// dimensions collected in Attribute.Dimensions.
        /// </summary>
        private void createNewAttribute()
        {
            this.FomVM.Attributes.Add(Attribute);
            Attribute.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same sequence for parameters, adding to FomVM.Parameters.
        /// </summary>
        private void createNewParameter()
        {
            this.FomVM.Parameters.Add(Parameter);
            Parameter.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same sequence for transportation types, adding to FomVM.Transportations.
        /// </summary>
        private void createNewTransportation()
        {
            this.FomVM.Transportations.Add(Transportation);
            Transportation.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same sequence for dimensions, adding to FomVM.Dimensions.
        /// </summary>
        private void createNewDimension()
        {
            this.FomVM.Dimensions.Add(Dimension);
            Dimension.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same sequence for synchronization points, adding to FomVM.Syncs.
        /// </summary>
        private void createNewSync()
        {
            this.FomVM.Syncs.Add(Sync);
            Sync.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same sequence for update rates, adding to FomVM.UpdateRates.
        /// </summary>
        private void createNewUpdateRate()
        {
            this.FomVM.UpdateRates.Add(UpdateRate);
            UpdateRate.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same sequence for notes, adding to FomVM.Notes.
        /// </summary>
        private void createNewNote()
        {
            this.FomVM.Notes.Add(Note);
            Note.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same sequence for basic data representations, adding to FomVM.DataRepresentations.
        /// </summary>
        private void createNewDataRep()
        {
            this.FomVM.DataRepresentations.Add(DataRep);
            DataRep.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same sequence for simple data types, adding to FomVM.SimpleDataTypes.
        /// </summary>
        private void createNewSimple()
        {
            this.FomVM.SimpleDataTypes.Add(Simple);
            Simple.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same sequence for enumerated data types, adding to FomVM.EnumeratedDataTypes.
        /// </summary>
        private void createNewEnumerated()
        {
            this.FomVM.EnumeratedDataTypes.Add(Enumerated);
            Enumerated.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same sequence for array data types, adding to FomVM.ArrayDataTypes.
        /// </summary>
        private void createNewArray()
        {
            this.FomVM.ArrayDataTypes.Add(Array);
            Array.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same sequence for fixed record data types, adding to FomVM.FixedRecordDataTypes.
        /// </summary>
        private void createNewFixedRecord()
        {
            this.FomVM.FixedRecordDataTypes.Add(FixedRecord);
            FixedRecord.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// The same sequence for variant record data types, adding to FomVM.VariantRecordDataTypes.
        /// </summary>
        private void createNewVariantRecord()
        {
            this.FomVM.VariantRecordDataTypes.Add(VariantRecord);
            VariantRecord.ProspectiveParent = null;
            if (this.RequestCloseDialog != null)
                this.RequestCloseDialog(this, new RequestCloseEventArgs(true));
        }

        /// <summary>
        /// This method repeats the CanExecute guard, so a direct call also cannot add null or a
        /// duplicate. For example, if dimension D is selected, Dimensions becomes [D] and
        /// SelectedDimension becomes null; choosing D again makes Contains true, and nothing is
        /// added.
        /// </summary>
        private void addAttributeDimension()
        {
            if (SelectedDimension != null && !this.Attribute.Dimensions.Contains(SelectedDimension))
            {
                this.Attribute.Dimensions.Add(SelectedDimension);
                this.SelectedDimension = null;
            }
        }

        /// <summary>
        /// The CanExecute predicate for AddDimension in attribute mode. It is true only when a
        /// dimension is selected and Attribute.Dimensions does not already hold it.
        /// </summary>
        private bool canAddAttributeDimension
        {
            get
            {
                if (SelectedDimension != null && !this.Attribute.Dimensions.Contains(SelectedDimension))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// The interaction-class counterpart of addAttributeDimension, with the same guard and the
        /// same reset of SelectedDimension, but acting on Ic.Dimensions.
        /// </summary>
        private void addDimension()
        {
            if (SelectedDimension != null && !this.Ic.Dimensions.Contains(SelectedDimension))
            {
                this.Ic.Dimensions.Add(SelectedDimension);
                this.SelectedDimension = null;
            }
        }

        /// <summary>
        /// The CanExecute predicate for AddDimension in interaction-class mode. It is true only
        /// when a dimension is selected and Ic.Dimensions does not already hold it.
        /// </summary>
        private bool canAddDimension
        {
            get
            {
                if (SelectedDimension != null && !this.Ic.Dimensions.Contains(SelectedDimension))
                    return true;
                else
                    return false;
            }
        }
        #endregion

        #region RequestClose [event]

        /// <summary>
        /// Raised when this dialog needs to be closed.
        /// </summary>
        public event EventHandler<RequestCloseEventArgs> RequestCloseDialog;

        #endregion // RequestClose [event]
    }
}

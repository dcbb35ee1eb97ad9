/*
 * Builds and maintains the root of an object model tree: the identification fields, plus
 * references to category nodes (objects, interactions, data types and the rest) that hang under
 * the root. Initialize creates those category nodes and imports the MIM template into them, then
 * calls PostProcess. PostProcess marks the imported data types, and everything under HLAmanager,
 * as BuiltIn or Mom, and locks certain services as read-only. MergeWith appends another model's
 * category contents into this model, and SeparateMom removes every subtree whose root is marked
 * Mom. The node properties must already be assigned before MergeWith, PostProcess or a Type change
 * is used, because each of them reads those nodes directly.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using SimGe.Helpers;
using SimGe.Properties;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmt class is an OMT element that includes the FED model (FOM, SOM, MIM or MOM file content).
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmt : COmtElement    
    {
        #region Class Variables

        /// <summary>
        /// Glyph class variable.
        /// </summary>
        private COmtGlyph _Glyph;

        /// <summary>
        /// Type class variable, the type could be MOM, MIM, FOM or SOM.
        /// </summary>
        private OmtType _Type;

        #endregion Class Variables
        #region .NET Class Properties (OMT Table: Object Model Identification)

        /// <summary>
        /// OmId property.
        /// </summary>
        [DataMember]
        public int OmId { get; set; }

        /// <summary>
        /// ServicesNode property.
        /// </summary>
        [DataMember]
        public COmtElement ServicesNode { get; set; }

        /// <summary>
        /// ObjectsNode property.
        /// </summary>
        [DataMember]
        public COmtElement ObjectsNode { get; set; }

        /// <summary>
        /// InteractionsNode property.
        /// </summary>
        [DataMember]
        public COmtElement InteractionsNode { get; set; }

        /// <summary>
        /// TagsNode property.
        /// </summary>
        [DataMember]
        public COmtElement TagsNode { get; set; }

        /// <summary>
        /// TimesNode property.
        /// </summary>
        [DataMember]
        public COmtElement TimesNode { get; set; }

        /// <summary>
        /// DimensionsNode property.
        /// </summary>
        [DataMember]
        public COmtElement DimensionsNode { get; set; }

        /// <summary>
        /// SpacesNode property.
        /// </summary>
        [DataMember]
        public COmtElement SpacesNode { get; set; }

        /// <summary>
        /// SyncNode property.
        /// </summary>
        [DataMember]
        public COmtElement SyncNode { get; set; }

        /// <summary>
        /// TransportationNode property.
        /// </summary>
        [DataMember]
        public COmtElement TransportationNode { get; set; }

        /// <summary>
        /// UpdateRateNode property.
        /// </summary>
        [DataMember]
        public COmtElement UpdateRateNode { get; set; }

        /// <summary>
        /// SwitchNode property.
        /// </summary>
        [DataMember]
        public COmtElement SwitchNode { get; set; }

        /// <summary>
        /// NotesNode property.
        /// </summary>
        [DataMember]
        public COmtElement NotesNode { get; set; }

        /// <summary>
        /// DataTypesNode property.
        /// </summary>
        [DataMember]
        public COmtElement DataTypesNode { get; set; }

        /// <summary>
        /// BasicDataRepresentationsNode property.
        /// </summary>
        [DataMember]
        public COmtElement BasicDataRepresentationsNode { get; set; }

        /// <summary>
        /// SimpleDataTypesNode property.
        /// </summary>
        [DataMember]
        public COmtElement SimpleDataTypesNode { get; set; }

        /// <summary>
        /// EnumeratedDataTypesNode property.
        /// </summary>
        [DataMember]
        public COmtElement EnumeratedDataTypesNode { get; set; }

        /// <summary>
        /// ArrayDataTypesNode property.
        /// </summary>
        [DataMember]
        public COmtElement ArrayDataTypesNode { get; set; }

        /// <summary>
        /// FixedRecordDataTypesNode property.
        /// </summary>
        [DataMember]
        public COmtElement FixedRecordDataTypesNode { get; set; }

        /// <summary>
        /// VariantRecordDataTypesNode property.
        /// </summary>
        [DataMember]
        public COmtElement VariantRecordDataTypesNode { get; set; }

        /// <summary>
        /// Switch property.
        /// </summary>
        [DataMember]
        public COmtSwitch Switch { get; set; }

        /// <summary>
        /// Type property.
        /// </summary>        
        [DataMember]
        public OmtType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                // Assigning the current value does nothing: the read-only flags are not reapplied
                // and PropertyChanged is not raised.
                if (value != _Type)
                {
                    _Type = value;

                    // Set services as read-only based on the Type (FOM or SOM).
                    switch (Type)
                    {
                        // Under FOM, the four federation execution services are locked. Every
                        // other service keeps whatever flag it already had, so switching from SOM
                        // to FOM leaves the other services as they were.
                        case OmtType.FOM:
                            // ServicesNode must already be assigned (by Initialize or by
                            // deserialization); otherwise reading its Children here throws.
                            foreach (COmtElement service in ServicesNode.Children)
                            {
                                if (service.Name == "createFederationExecution" ||
                                    service.Name == "destroyFederationExecution" ||
                                    service.Name == "joinFederationExecution" ||
                                    service.Name == "resignFederationExecution")
                                {
                                    service.IsReadOnly = true;
                                }
                            }
                            break;

                        // Under SOM, only join and resign stay locked and every other service is
                        // explicitly unlocked, so switching from FOM to SOM makes create and
                        // destroy editable again. Other Type values change no flags.
                        case OmtType.SOM:
                            foreach (COmtElement service in ServicesNode.Children)
                            {
                                if (service.Name == "joinFederationExecution" ||
                                    service.Name == "resignFederationExecution")
                                {
                                    service.IsReadOnly = true;
                                }
                                else
                                {
                                    service.IsReadOnly = false;
                                }
                            }
                            break;
                    }

                    // The notification is raised after the flags are updated, so listeners
                    // reacting to it see the service states that match the new Type.
                    OnPropertyChanged("Type");
                }
            }
        }

        #endregion
        #region .NET Class Properties

        /// <summary>
        /// Version property.
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// ModificationDate property.
        /// </summary>
        [DataMember]
        public DateTime ModificationDate { get; set; }

        /// <summary>
        /// SecurityClassification property.
        /// </summary>
        [DataMember]
        public string SecurityClassification { get; set; }

        /// <summary>
        /// Purpose property.
        /// </summary>
        [DataMember]
        public string Purpose { get; set; }

        /// <summary>
        /// ApplicationDomain property.
        /// </summary>
        [DataMember]
        public string ApplicationDomain { get; set; }
        
        /// <summary>
        /// Description property.
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// UseLimitation property.
        /// </summary>
        [DataMember]
        public string UseLimitation { get; set; }

        /// <summary>
        /// ReleaseRestrictions property.
        /// </summary>
        [DataMember]
        public ObservableCollection<CStringEntry> ReleaseRestrictions { get; set; }

        /// <summary>
        /// History property.
        /// </summary>
        [DataMember]
        public ObservableCollection<CStringEntry> History { get; set; }

        /// <summary>
        /// Keywords property.
        /// </summary>
        [DataMember]
        public ObservableCollection<COmtKeyword> Keywords { get; set; }

        /// <summary>
        /// Pocs property.
        /// </summary>
        [DataMember]
        public ObservableCollection<COmtPoc> Pocs { get; set; }

        /// <summary>
        /// References property.
        /// </summary>
        [DataMember]
        public ObservableCollection<CReference> References { get; set; }

        /// <summary>
        /// Other property.
        /// </summary>
        [DataMember]
        public string Other { get; set; }

        /// <summary>
        /// Glyph property.
        /// </summary>        
        [DataMember]
        public COmtGlyph Glyph 
        { 
            get { return _Glyph; }
            set
            {
                // Notification fires only when a different reference is assigned; setting the same
                // glyph object again is silent.
                if (value != _Glyph)
                {
                    _Glyph = value;
                    OnPropertyChanged("Glyph");
                }
            }
        }
        
        /// <summary>
        /// Sponsor property.
        /// </summary>
        [DataMember]
        public string Sponsor { get; set; }
       
        #endregion
        #region Constructor

        /// <summary>
        /// COmt class constructor.
        /// </summary>
        public COmt()
            : base()
        {
            // Initialize variables.
            Name = Strings.DefaultName_Fom;
            // Marks this element as the identification root of the tree, with a MIM element type
            // and the root icon.
            NodeType = OmtNodeTypes.IDENTIFICATION;
            ElementType = OmtElementTypes.Mim;
            Image = "/SimGe;component/Resources/OmtRoot16.png";

            // This goes through the Type setter rather than the field, so the change check, the
            // service loop and PropertyChanged all apply to this first assignment too.
            Type = OmtType.FOM;            
            SecurityClassification = "Unclassified";
            // Only the date part is kept; the time of day is set to midnight.
            ModificationDate = DateTime.Now.Date;
            Pocs = new ObservableCollection<COmtPoc>();
            Keywords = new ObservableCollection<COmtKeyword>();
            Version = "";
            Purpose = "";           
            Sponsor = "";
            Description = "";
            ReleaseRestrictions = new ObservableCollection<CStringEntry>();            
            UseLimitation = "NA";
            References = new ObservableCollection<CReference>();            
            // Unlike ModificationDate, this text keeps the full current time, formatted with the
            // current culture.
            Other = "Created by SimGe at " + DateTime.Now;
            // Assigned through the Glyph setter, so a PropertyChanged notification may be raised
            // during construction.
            Glyph = new COmtGlyph();
            History = new ObservableCollection<CStringEntry>();
            // The switch object is created here and placed under SwitchNode later by Initialize,
            // so Initialize relies on the constructor having run first.
            Switch = new COmtSwitch();
        }

        #endregion
        #region Public Methods

        #region Merge and Separate

        /// <summary>
        /// Mergs all data in this COmt object (potentially representing the SIMple data of a single federate),
        /// with the data from another COmt object (representing the data of another federate)
        /// </summary>
        /// <param name="_target"> target COmt </param>
        public void MergeWith(COmt _target)
        {
            if (_target == null)
            {
                throw new ArgumentNullException("COmt - MergeWith() parameter (_target) is null.");
            }

            // Iterate over objects in the specified model and append them to this COmt element tree
            COmtOC objectClassRoot;
            // Only the direct children of the target's HLAobjectRoot are appended under this
            // model's HLAobjectRoot; the root elements themselves are not added again. The cast
            // requires the element found by name to be a COmtOC, otherwise an InvalidCastException
            // is thrown.
            foreach (COmtElement target_object_class in _target.GetChildByName("HLAobjectRoot").Children)
            {
                objectClassRoot = (COmtOC)this.GetChildByName("HLAobjectRoot");
                objectClassRoot.AppendChild(target_object_class);
            }
      
            COmtIC interactionClassRoot;
            // Interaction classes follow the same rule under HLAinteractionRoot, which must be a
            // COmtIC.
            foreach (COmtElement targetInteractionClass in _target.GetChildByName("HLAinteractionRoot").Children)
            {
                interactionClassRoot = (COmtIC)this.GetChildByName("HLAinteractionRoot");
                interactionClassRoot.AppendChild(targetInteractionClass);
            }

            // Each loop declares a concrete element type, so foreach casts every child; a child of
            // any other type in that category throws InvalidCastException partway through the
            // merge, leaving the earlier categories already appended.
            foreach (COmtDimension dimension in _target.DimensionsNode.Children)
            {
                DimensionsNode.AppendChild(dimension);
            } 
            
            foreach (COmtNote note in _target.NotesNode.Children)
            {
                this.NotesNode.AppendChild(note);                
            }

            foreach (COmtTransportation transport in _target.TransportationNode.Children)
            {
                TransportationNode.AppendChild(transport);
            }
            
            // The target's switch elements are appended too, so SwitchNode can hold more than one
            // switch afterwards, while this model's Switch property still refers to its own
            // switch.
            foreach (COmtSwitch switchElement in _target.SwitchNode.Children)
            {
                SwitchNode.AppendChild(switchElement);
            }
                    
            foreach (COmtTimeRepresentation timeRepresentation in _target.TimesNode.Children)
            {
                TimesNode.AppendChild(timeRepresentation);
            }
            
            foreach (COmtTag tag in _target.TagsNode.Children)
            {
                this.TagsNode.AppendChild(tag);
            }
            
            foreach (COmtBasicDataRepresentation basicDataRepresentation in _target.BasicDataRepresentationsNode.Children)
            {
                this.BasicDataRepresentationsNode.AppendChild(basicDataRepresentation);
            }

            foreach (COmtSimpleDataType simpleDataType in _target.SimpleDataTypesNode.Children)
            {
                this.SimpleDataTypesNode.AppendChild(simpleDataType);
            }

            foreach (COmtEnumeratedDataType enumeratedDataType in _target.EnumeratedDataTypesNode.Children)
            {
                this.EnumeratedDataTypesNode.AppendChild(enumeratedDataType);
            }

            foreach (COmtArrayDataType arrayDataType in _target.ArrayDataTypesNode.Children)
            {
                this.ArrayDataTypesNode.AppendChild(arrayDataType);
            }

            foreach (COmtFixedRecDataType fixedRecordDataType in _target.FixedRecordDataTypesNode.Children)
            {
                this.FixedRecordDataTypesNode.AppendChild(fixedRecordDataType);
            }

            foreach (COmtVariantRecDataType variantRecordDataType in _target.VariantRecordDataTypesNode.Children)
            {
                this.VariantRecordDataTypesNode.AppendChild(variantRecordDataType);
            }

            // Spaces are the last category handled. ServicesNode, SyncNode and UpdateRateNode are
            // not touched by the merge.
            foreach (COmtRoutingSpace space in _target.SpacesNode.Children)
            {
                this.SpacesNode.AppendChild(space);
            }
        }

        /// <summary>
        /// Separates the MOM objects from the COmt object.
        /// </summary>
        public void SeparateMom()
        {
            // An explicit stack gives an iterative depth-first walk from the root, so deep trees
            // do not grow the call stack.
            Stack excursion = new Stack();
            excursion.Push(this);

            while (excursion.Count != 0)
            {
                COmtElement current = (COmtElement)excursion.Pop();
                // A Mom element is removed together with its subtree, and its children are never
                // pushed, so nothing below it is visited.
                if (current.ElementType == OmtElementTypes.Mom)
                {
                    current.RemoveSelf();
                }
                else
                {
                    // Children are pushed only after their parent's loop has finished, and a
                    // removal happens later when a child is popped. This means no loop here sees
                    // its own collection change.
                    foreach (COmtElement child in current.Children)
                    {
                        excursion.Push(child);
                    }
                }
            }
        }
        
        #endregion

        #region Initialization

        /// <summary>
        /// Initializes a new FOM.
        /// </summary>
        public void Initialize()
        {
            // The category nodes are appended in this fixed order, which becomes their order under
            // the root. Each one is marked BuiltIn.
            ObjectsNode = new COmtElement();
            ObjectsNode.Name = "Objects";
            ObjectsNode.ElementType = OmtElementTypes.BuiltIn;
            AppendChild(ObjectsNode);

            InteractionsNode = new COmtElement();
            InteractionsNode.Name = "Interactions";
            InteractionsNode.ElementType = OmtElementTypes.BuiltIn;
            AppendChild(InteractionsNode);

            DimensionsNode = new COmtElement();
            DimensionsNode.Name = "Dimensions";
            DimensionsNode.ElementType = OmtElementTypes.BuiltIn;
            AppendChild(DimensionsNode);

            TimesNode = new COmtElement();
            TimesNode.Name = "TimeRepresentations";
            TimesNode.ElementType = OmtElementTypes.BuiltIn;
            AppendChild(TimesNode);

            TagsNode = new COmtElement();
            TagsNode.Name = "Tags";
            TagsNode.ElementType = OmtElementTypes.BuiltIn;
            AppendChild(TagsNode);

            SyncNode = new COmtElement();
            SyncNode.Name = "Synchronizations";
            SyncNode.ElementType = OmtElementTypes.BuiltIn;
            AppendChild(SyncNode);

            TransportationNode = new COmtElement();
            TransportationNode.Name = "Transportations";
            TransportationNode.ElementType = OmtElementTypes.BuiltIn;
            AppendChild(TransportationNode);

            SwitchNode = new COmtElement();
            SwitchNode.Name = "Switches";
            SwitchNode.ElementType = OmtElementTypes.BuiltIn;
            // The switch created by the constructor is placed under SwitchNode before SwitchNode
            // itself is attached to the root.
            SwitchNode.AppendChild(Switch);
            AppendChild(SwitchNode);

            UpdateRateNode = new COmtElement();
            UpdateRateNode.Name = "UpdateRates";
            UpdateRateNode.ElementType = OmtElementTypes.BuiltIn;
            AppendChild(UpdateRateNode);

            DataTypesNode = new COmtElement();
            DataTypesNode.Name = "DataTypes";
            DataTypesNode.ElementType = OmtElementTypes.BuiltIn;
            AppendChild(DataTypesNode);

            BasicDataRepresentationsNode = new COmtElement();
            BasicDataRepresentationsNode.Name = "BasicDataRepresentations";
            BasicDataRepresentationsNode.ElementType = OmtElementTypes.BuiltIn;
            // The six data type category nodes go under DataTypesNode rather than directly under
            // the root.
            DataTypesNode.AppendChild(BasicDataRepresentationsNode);

            SimpleDataTypesNode = new COmtElement();
            SimpleDataTypesNode.Name = "SimpleDataTypes";
            SimpleDataTypesNode.ElementType = OmtElementTypes.BuiltIn;
            DataTypesNode.AppendChild(SimpleDataTypesNode);

            EnumeratedDataTypesNode = new COmtElement();
            EnumeratedDataTypesNode.Name = "EnumeratedDataTypes";
            EnumeratedDataTypesNode.ElementType = OmtElementTypes.BuiltIn;
            DataTypesNode.AppendChild(EnumeratedDataTypesNode);

            ArrayDataTypesNode = new COmtElement();
            ArrayDataTypesNode.Name = "ArrayDataTypes";
            ArrayDataTypesNode.ElementType = OmtElementTypes.BuiltIn;
            DataTypesNode.AppendChild(ArrayDataTypesNode);

            FixedRecordDataTypesNode = new COmtElement();
            FixedRecordDataTypesNode.Name = "FixedRecordDataTypes";
            FixedRecordDataTypesNode.ElementType = OmtElementTypes.BuiltIn;
            DataTypesNode.AppendChild(FixedRecordDataTypesNode);

            VariantRecordDataTypesNode = new COmtElement();
            VariantRecordDataTypesNode.Name = "VariantRecordDataTypes";
            VariantRecordDataTypesNode.ElementType = OmtElementTypes.BuiltIn;
            DataTypesNode.AppendChild(VariantRecordDataTypesNode);

            NotesNode = new COmtElement();
            NotesNode.Name = "Notes";
            NotesNode.ElementType = OmtElementTypes.BuiltIn;
            AppendChild(NotesNode);

            ServicesNode = new COmtElement();
            ServicesNode.Name = "Services";
            ServicesNode.ElementType = OmtElementTypes.BuiltIn;
            AppendChild(ServicesNode);

            SpacesNode = new COmtElement();
            SpacesNode.Name = "Spaces";
            SpacesNode.ElementType = OmtElementTypes.BuiltIn;
            AppendChild(SpacesNode);
            
            // Read the MIM.
            CFddManager fddManager = new CFddManager();

            try
            {
                // The template path is the executable's own folder plus Strings.TemplateFileMIM.
                // All the category nodes above must exist first, because the import fills them.
                fddManager.Import(this, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + Strings.TemplateFileMIM, false);
            }
            catch (FileNotFoundException ex)
            {
                // Only a missing file is caught and reported; any other exception from the import
                // propagates out of Initialize.
                SimGeMessageBox.Show(Environment.NewLine + "The template file (" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + Strings.TemplateFileMIM +
                    ") is not found in the SimGe templates folder." + Environment.NewLine + Environment.NewLine + ex.Message, MessageBoxImage.Error, "SimGe");
            }

            // PostProcess still runs when the template is missing, and then works over the empty
            // category nodes.
            PostProcess();
        }

        /// <summary>
        /// Determines whether MOM elements or regular OMT elements.
        /// </summary>
        public void PostProcess()
        {
            // Every basic data representation is marked BuiltIn and given the MIM icon, whatever
            // its name.
            foreach (COmtBasicDataRepresentation basicDataRepresentation in BasicDataRepresentationsNode.Children)
            {
                basicDataRepresentation.ElementType = OmtElementTypes.BuiltIn;
                basicDataRepresentation.Image = "/SimGe;component/Resources/OmtChildMim16.png";
            }

            foreach (COmtSimpleDataType simpleDataType in SimpleDataTypesNode.Children)
            {
                // PostProcess classifies every child present when it runs. Only these five simple
                // types become BuiltIn; any other, including one the user added before the call,
                // is marked Mom.
                if (simpleDataType.Name == "HLAASCIIchar" ||
                    simpleDataType.Name == "HLAunicodeChar" ||
                    simpleDataType.Name == "HLAbyte" ||
                    simpleDataType.Name == "HLAinteger64Time" ||
                    simpleDataType.Name == "HLAfloat64Time")
                {
                    simpleDataType.ElementType = OmtElementTypes.BuiltIn;
                }
                else
                {
                    simpleDataType.ElementType = OmtElementTypes.Mom;
                }

                simpleDataType.Image = "/SimGe;component/Resources/OmtChildMim16.png";
            }

            foreach (COmtEnumeratedDataType enumeratedDataType in EnumeratedDataTypesNode.Children)
            {
                // Only HLAboolean is BuiltIn; every other enumerated type is marked Mom.
                if (enumeratedDataType.Name == "HLAboolean")
                {
                    enumeratedDataType.ElementType = OmtElementTypes.BuiltIn;
                }
                else
                {
                    enumeratedDataType.ElementType = OmtElementTypes.Mom;
                }

                enumeratedDataType.Image = "/SimGe;component/Resources/OmtChildMim16.png";
            }

            foreach (COmtArrayDataType arrayDataType in ArrayDataTypesNode.Children)
            {
                // These four array types are BuiltIn; every other array type becomes Mom.
                if (arrayDataType.Name == "HLAASCIIstring" ||
                    arrayDataType.Name == "HLAunicodeString" ||
                    arrayDataType.Name == "HLAopaqueData" ||
                    arrayDataType.Name == "HLAtoken")
                {
                    arrayDataType.ElementType = OmtElementTypes.BuiltIn;
                }
                else
                {
                    arrayDataType.ElementType = OmtElementTypes.Mom;
                }

                arrayDataType.Image = "/SimGe;component/Resources/OmtChildMim16.png";
            }

            // Only the listed fixed records are marked MOM; the others keep their current element
            // type, unlike the other kinds, where unlisted types are marked MOM.
            foreach (COmtFixedRecDataType fixedRecordDataType in FixedRecordDataTypesNode.Children)
            {
                if (fixedRecordDataType.Name == "HLAinteractionSubscription" ||
                    fixedRecordDataType.Name == "HLAobjectClassBasedCount" ||
                    fixedRecordDataType.Name == "HLAinteractionCount" ||
                    fixedRecordDataType.Name == "HLAsynchPointFederate")
                {
                    fixedRecordDataType.ElementType = OmtElementTypes.Mom;
                }

                // Every fixed record gets the MIM icon, whether or not its element type changed.
                fixedRecordDataType.Image = "/SimGe;component/Resources/OmtChildMim16.png";
            }

            // Find Manager Element and set elements inside as MOM.
            Stack excursion = new Stack();
            // This is the same stack walk as in SeparateMom. Every element named HLAmanager is
            // handed to TraverseDepthFirst with setAsMomElement as the visitor.
            excursion.Push(this);

            while (excursion.Count != 0)
            {
                COmtElement current = (COmtElement)excursion.Pop();
                if (current.Name == "HLAmanager")
                {
                    // The found element is passed as the start of the traversal, and its children
                    // are not pushed here, so the visitor alone handles that subtree.
                    current.TraverseDepthFirst(current, new COmtElement.TreeVisitor(setAsMomElement));
                }
                else
                {
                    foreach (COmtElement child in current.Children)
                    {
                        excursion.Push(child);
                    }
                }
            }

            // Set services as read-only based on the Type (FOM or SOM).
            switch (Type)
            {
                // This repeats the Type setter's locking, but here SOM only locks join and resign
                // without unlocking the other services. For Type values other than FOM and SOM, no
                // flags change.
                case OmtType.FOM:
                    foreach (COmtElement service in ServicesNode.Children)
                    {
                        if (service.Name == "createFederationExecution" ||
                            service.Name == "destroyFederationExecution" ||
                            service.Name == "joinFederationExecution" ||
                            service.Name == "resignFederationExecution")
                        {
                            service.IsReadOnly = true;
                        }
                    }
                    break;

                case OmtType.SOM:
                    foreach (COmtElement service in ServicesNode.Children)
                    {
                        if (service.Name == "joinFederationExecution" ||
                            service.Name == "resignFederationExecution")
                        {
                            service.IsReadOnly = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets an element as MOM element.
        /// </summary>
        /// <param name="_element"> The element which is going to be set as MOM. </param>
        private void setAsMomElement(COmtElement _element)
        {
            // Class and attribute or parameter nodes are cast to COmtClass or COmtProperty before
            // ElementType is set, so an element with one of those node types but a different class
            // throws InvalidCastException. All other node types are set through COmtElement.
            switch (_element.NodeType)
            {
                case OmtNodeTypes.objectClass:
                case OmtNodeTypes.interactionClass:
                    ((COmtClass)_element).ElementType = OmtElementTypes.Mom;
                    break;

                case OmtNodeTypes.attribute:
                case OmtNodeTypes.parameter:
                    ((COmtProperty)_element).ElementType = OmtElementTypes.Mom;
                    break;

                default:
                    _element.ElementType = OmtElementTypes.Mom;
                    break;
            }
        }

        #endregion

        #endregion
    }
}

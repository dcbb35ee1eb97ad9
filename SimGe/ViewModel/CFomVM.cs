/*
 * A WPF view model for editing one object model, a COmt, in a workspace. It copies the model's
 * tree into flat observable collections that the editor tables bind to, and writes table edits
 * back into the tree. populateCollections rebuilds every list from the tree's category nodes and a
 * depth-first walk, with the write-through CollectionChanged handlers detached while it runs and
 * attached again at the end. Those handlers append added items to the matching tree node and
 * remove deleted ones. Relay commands wrap the glyph, new-item, export, validation, MOM and report
 * actions, which delegate to CProject and SmgOm. Selecting an element in the tree moves
 * TableEditorTabIndex, and a relation change in the model triggers a full rebuild.
 */
namespace SimGe.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;

    using Microsoft.Win32;

    using SimGe.Commands;
    using SimGe.Events;
    using SimGe.Global;
    using SimGe.ObjectModel;
    using SimGe.Project;
    using SimGe.View;
    using SimGe.View.Helpers;
    

    /// <summary>
    /// There is one instance per COmt given to the constructor. It builds on CWorkspaceVM, using
    /// that class's DisplayName and Close command, and it has no state beyond the fields declared
    /// below.
    /// </summary>
    public class CFomVM : CWorkspaceVM
    {
        #region Data Members

        /// <summary>
        /// The owning project. It supplies the Om and the settings folders used by the file
        /// dialogs, performs export, validation and report generation, and its IsOmExist flag
        /// decides whether several commands are enabled.
        /// </summary>
        private readonly CProject _project;
        /// <summary>
        /// The view sets these four selections through the properties below. Only the dimension
        /// commands read them, and null means nothing is selected, which disables those commands.
        /// </summary>
        private COmtIC _currentIC = null;
        private COmtAttribute _CurrentAttribute = null;
        private COmtDimension _currentDimension = null;
        private COmtRoutingSpace _currentSpace = null;
        private readonly ObservableCollection<COmtDimension> _AvailableDimensions = new ObservableCollection<COmtDimension>();
        /// <summary>
        /// This is the backing field of OmeTabIndex. It starts at the default of 0, so the
        /// constructor's first OmeTabIndex assignment finds no change to make.
        /// </summary>
        private int _CurrentTab;
        /// <summary>
        /// The string choice lists are filled with fixed entries in the constructor. Their getters
        /// also create an empty list on first read, so a binding never receives null.
        /// </summary>
        private ObservableCollection<string> _ReferenceTypeList;
        private ObservableCollection<string> _PocTypeList;
        private ObservableCollection<string> _VariantRecordEncodings;
        private ObservableCollection<string> _FixedRecordEncodings;
        private ObservableCollection<string> _ArrayEncodings;
        /// <summary>
        /// The constructor creates these collections once, and populateCollections only clears and
        /// refills them in place. followCollections binds its handlers to the instance a property
        /// returns at that moment, so any replacement through a setter should fall between a detach
        /// and an attach.
        /// </summary>
        private ObservableCollection<COmtDimension> _Dimensions;
        private ObservableCollection<COmtService> _Services;
        private ObservableCollection<COmtOC> _ObjectClasses;
        private ObservableCollection<COmtIC> _InteractionClasses;
        private ObservableCollection<COmtAttribute> _Attributes;
        private ObservableCollection<COmtParameter> _Parameters;
        private ObservableCollection<COmtRoutingSpace> _RoutingSpaces;
        private ObservableCollection<COmtTimeRepresentation> _TimeRepresentations;
        private ObservableCollection<COmtTag> _Tags;
        private ObservableCollection<COmtSync> _Syncs;
        private ObservableCollection<COmtTransportation> _Transportations;
        private ObservableCollection<COmtUpdateRate> _UpdateRates;
        private ObservableCollection<COmtSwitch> _Switches;
        private ObservableCollection<COmtNote> _Notes;
        private ObservableCollection<COmtBasicDataRepresentation> _DataRepresentations;
        private ObservableCollection<COmtSimpleDataType> _SimpleDataTypes;
        private ObservableCollection<COmtEnumeratedDataType> _EnumeratedDataTypes;
        private ObservableCollection<COmtArrayDataType> _ArrayDataTypes;
        private ObservableCollection<COmtFixedRecDataType> _FixedRecordDataTypes;
        private ObservableCollection<COmtVariantRecDataType> _VariantRecordDataTypes;
        /// <summary>
        /// This is taken from the project's Om during construction and is never reassigned. Events
        /// are subscribed on it and FED/FDD generation runs through it.
        /// </summary>
        private readonly SmgOm _om;
        /// <summary>
        /// The object model being edited. Every collection below is filled from its category nodes
        /// and written back to them.
        /// </summary>
        private readonly COmt _fom;
        /// <summary>
        /// This is the backing field of TableEditorTabIndex, which OnSelectedItemChanged sets from
        /// the node type of the selected element.
        /// </summary>
        private int _OmtTabIndex;
        /// <summary>
        /// Starts false. OnMimSuppressed and the view's binding set it, and showMom and
        /// canSetMomMode read it.
        /// </summary>
        private bool _IsMimIntegrated;
        /// <summary>
        /// Starts true. Only setMomMode reads it, passing it to SmgOm.SetMomWritability.
        /// </summary>
        private bool _IsMomReadOnly;
        #endregion

        #region Public Properties

        /// <summary>
        /// Like the other selection properties, the setter raises a change notification only when a
        /// different reference is assigned. Assigning the same object again is silent.
        /// </summary>
        public COmtIC CurrentIC
        {
            get { return _currentIC; }
            set
            {
                if (value != _currentIC)
                {
                    _currentIC = value;
                    OnPropertyChanged("CurrentIC");
                }
            }
        }

        public COmtAttribute CurrentAttribute
        {
            get { return _CurrentAttribute; }
            set
            {
                if (value != _CurrentAttribute)
                {
                    _CurrentAttribute = value;
                    OnPropertyChanged("CurrentAttribute");
                }
            }
        }

        public COmtDimension CurrentDimension
        {
            get { return _currentDimension; }
            set
            {
                if (value != _currentDimension)
                {
                    _currentDimension = value;
                    OnPropertyChanged("CurrentDimension");
                }
            }
        }

        public COmtRoutingSpace CurrentSpace
        {
            get { return _currentSpace; }
            set
            {
                if (value != _currentSpace)
                {
                    _currentSpace = value;
                    OnPropertyChanged("CurrentSpace");
                }
            }
        }

        /// <summary>
        /// Each read creates a new read-only wrapper around RoutingSpaces. A wrapper, not a copy,
        /// so later changes to the list show through it.
        /// </summary>
        public ReadOnlyCollection<COmtRoutingSpace> AvailableSpaces
        {
            get
            {
                return new ReadOnlyCollection<COmtRoutingSpace>(RoutingSpaces);
            }
        }

        public ReadOnlyCollection<COmtTransportation> AvailableTransportations
        {
            get
            {
                return new ReadOnlyCollection<COmtTransportation>(Transportations);
            }
        }

        /// <summary>
        /// Returns the Dimensions collection itself rather than a wrapper, so a binding to it sees
        /// additions and removals directly.
        /// </summary>
        public ObservableCollection<COmtDimension> AvailableDimensions
        {
            get
            {
                return Dimensions;
            }
        }

        /// <summary>
        /// Each read builds a new list by concatenating the five data-type collections in a fixed
        /// order: simple, enumerated, array, fixed record, variant record. With two simple types
        /// and one enumerated type the result holds three entries, the two simple ones first.
        /// ToList makes a copy, so a change made after the read only appears on the next read.
        /// </summary>
        public ReadOnlyCollection<COmtDataType> AvailableDataTypes
        {
            get
            {
                return new ReadOnlyCollection<COmtDataType>(SimpleDataTypes.Concat<COmtDataType>(EnumeratedDataTypes).Concat<COmtDataType>(ArrayDataTypes).Concat<COmtDataType>(FixedRecordDataTypes).Concat<COmtDataType>(VariantRecordDataTypes).ToList<COmtDataType>());
            }
        }

        /// <summary>
        /// Only simple and enumerated data types are offered here. They are copied into a new list
        /// on every read, simple types first.
        /// </summary>
        public ReadOnlyCollection<COmtDataType> AvailableTypesForDimensions
        {
            get
            {
                List<COmtDataType> list = new List<COmtDataType>();
                foreach (COmtSimpleDataType st in SimpleDataTypes)
                    list.Add(st);

                foreach (COmtEnumeratedDataType et in EnumeratedDataTypes)
                    list.Add(et);

                return new ReadOnlyCollection<COmtDataType>(list);
            }
        }

        /// <summary>
        /// These wrappers over EnumeratedDataTypes, InteractionClasses, ObjectClasses and
        /// DataRepresentations are live views rebuilt on every read, like AvailableSpaces.
        /// </summary>
        public ReadOnlyCollection<COmtEnumeratedDataType> AvailableEnumeratedDataTypes
        {
            get
            {
                return new ReadOnlyCollection<COmtEnumeratedDataType>(EnumeratedDataTypes);
            }
        }

        public ReadOnlyCollection<COmtIC> AvailableICs
        {
            get
            {
                return new ReadOnlyCollection<COmtIC>(InteractionClasses);
            }
        }

        public ReadOnlyCollection<COmtOC> AvailableOCs
        {
            get
            {
                return new ReadOnlyCollection<COmtOC>(ObjectClasses);
            }
        }

        public ReadOnlyCollection<COmtBasicDataRepresentation> AvailableDataRepresentations
        {
            get
            {
                return new ReadOnlyCollection<COmtBasicDataRepresentation>(DataRepresentations);
            }
        } 

        /// <summary>
        /// This lazy getter pattern, repeated for the four lists below, returns an empty list
        /// instead of null. The setter raises a change notification only when a different instance
        /// is assigned.
        /// </summary>
        public ObservableCollection<string> ReferenceTypeList
        {
            get
            {
                if (_ReferenceTypeList == null)
                    _ReferenceTypeList = new ObservableCollection<string>();
                return _ReferenceTypeList;
            }
            set
            {
                if (value != _ReferenceTypeList)
                {
                    _ReferenceTypeList = value;
                    OnPropertyChanged("ReferenceTypeList");
                }
            }
        }  

        public ObservableCollection<string> PocTypeList
        {
            get
            {
                if (_PocTypeList == null)
                    _PocTypeList = new ObservableCollection<string>();
                return _PocTypeList;
            }
            set
            {
                if (value != _PocTypeList)
                {
                    _PocTypeList = value;
                    OnPropertyChanged("PocTypeList");
                }
            }
        } 

        public ObservableCollection<string> VariantRecordEncodings
        {
            get
            {
                if (_VariantRecordEncodings == null)
                    _VariantRecordEncodings = new ObservableCollection<string>();
                return _VariantRecordEncodings;
            }
            set
            {
                if (value != _VariantRecordEncodings)
                {
                    _VariantRecordEncodings = value;
                    OnPropertyChanged("VariantRecordEncodings");
                }
            }
        } 

        public ObservableCollection<string> FixedRecordEncodings
        {
            get
            {
                if (_FixedRecordEncodings == null)
                    _FixedRecordEncodings = new ObservableCollection<string>();
                return _FixedRecordEncodings;
            }
            set
            {
                if (value != _FixedRecordEncodings)
                {
                    _FixedRecordEncodings = value;
                    OnPropertyChanged("FixedRecordEncodings");
                }
            }
        } 

        public ObservableCollection<string> ArrayEncodings
        {
            get
            {
                if (_ArrayEncodings == null)
                    _ArrayEncodings = new ObservableCollection<string>();
                return _ArrayEncodings;
            }
            set
            {
                if (value != _ArrayEncodings)
                {
                    _ArrayEncodings = value;
                    OnPropertyChanged("ArrayEncodings");
                }
            }
        } 

        /// <summary>
        /// This list and the one below are static and give no change notification. Every
        /// constructor call assigns freshly filled lists with the same entries, so a binding that
        /// already read the old instance keeps using it.
        /// </summary>
        public static ObservableCollection<string> ApplicationDomainList { get; set; }

        public static ObservableCollection<string> SecurityClassificationList { get; set; }

        /// <summary>
        /// The collection properties from here on share one shape. The getter returns the field
        /// created by the constructor, and the setter notifies only when a different instance is
        /// assigned.
        /// </summary>
        public ObservableCollection<COmtDimension> Dimensions
        {
            get
            {
                return _Dimensions;
            }
            set
            {
                if (value != _Dimensions)
                {
                    _Dimensions = value;
                    OnPropertyChanged("Dimensions");
                }
            }
        }

        public ObservableCollection<COmtService> Services
        {
            get
            {
                return _Services;
            }
            set
            {
                if (value != _Services)
                {
                    _Services = value;
                    OnPropertyChanged("Services");
                }
            }
        }

        /// <summary>
        /// Filled by the depth-first traversal in populateCollections. It therefore holds object
        /// classes from every nesting level in one flat list, not just the top-level ones.
        /// </summary>
        public ObservableCollection<COmtOC> ObjectClasses
        {
            get
            {
                return _ObjectClasses;
            }
            set
            {
                if (value != _ObjectClasses)
                {
                    _ObjectClasses = value;
                    OnPropertyChanged("ObjectClasses");
                }
            }
        }

        public ObservableCollection<COmtIC> InteractionClasses
        {
            get
            {
                return _InteractionClasses;
            }
            set
            {
                if (value != _InteractionClasses)
                {
                    _InteractionClasses = value;
                    OnPropertyChanged("InteractionClasses");
                }
            }
        }

        /// <summary>
        /// Holds the attributes of all object classes in a single list, collected during the same
        /// traversal as the classes. Parameters below are gathered the same way.
        /// </summary>
        public ObservableCollection<COmtAttribute> Attributes
        {
            get
            {
                return _Attributes;
            }
            set
            {
                if (value != _Attributes)
                {
                    _Attributes = value;
                    OnPropertyChanged("Attributes");
                }
            }
        }

        public ObservableCollection<COmtParameter> Parameters
        {
            get
            {
                return _Parameters;
            }
            set
            {
                if (value != _Parameters)
                {
                    _Parameters = value;
                    OnPropertyChanged("Parameters");
                }
            }
        }

        /// <summary>
        /// Unlike the other collections, this one is written back by the general
        /// OnCollectionChanged handler, which appends only ROUTINGSPACE elements.
        /// </summary>
        public ObservableCollection<COmtRoutingSpace> RoutingSpaces
        {
            get
            {
                return _RoutingSpaces;
            }
            set
            {
                if (value != _RoutingSpaces)
                {
                    _RoutingSpaces = value;
                    OnPropertyChanged("RoutingSpaces");
                }
            }
        }

        public ObservableCollection<COmtTimeRepresentation> TimeRepresentations
        {
            get
            {
                return _TimeRepresentations;
            }
            set
            {
                if (value != _TimeRepresentations)
                {
                    _TimeRepresentations = value;
                    OnPropertyChanged("TimeRepresentations");
                }
            }
        }

        public ObservableCollection<COmtTag> Tags
        {
            get
            {
                return _Tags;
            }
            set
            {
                if (value != _Tags)
                {
                    _Tags = value;
                    OnPropertyChanged("Tags");
                }
            }
        }

        public ObservableCollection<COmtSync> Syncs
        {
            get
            {
                return _Syncs;
            }
            set
            {
                if (value != _Syncs)
                {
                    _Syncs = value;
                    OnPropertyChanged("Syncs");
                }
            }
        }

        public ObservableCollection<COmtTransportation> Transportations
        {
            get
            {
                return _Transportations;
            }
            set
            {
                if (value != _Transportations)
                {
                    _Transportations = value;
                    OnPropertyChanged("Transportations");
                }
            }
        }

        public ObservableCollection<COmtUpdateRate> UpdateRates
        {
            get
            {
                return _UpdateRates;
            }
            set
            {
                if (value != _UpdateRates)
                {
                    _UpdateRates = value;
                    OnPropertyChanged("UpdateRates");
                }
            }
        }

        public ObservableCollection<COmtSwitch> Switches
        {
            get
            {
                return _Switches;
            }
            set
            {
                if (value != _Switches)
                {
                    _Switches = value;
                    OnPropertyChanged("Switches");
                }
            }
        }

        public ObservableCollection<COmtNote> Notes
        {
            get
            {
                return _Notes;
            }
            set
            {
                if (value != _Notes)
                {
                    _Notes = value;
                    OnPropertyChanged("Notes");
                }
            }
        }

        /// <summary>
        /// Bound to the basic data representations node. AvailableDataRepresentations wraps this
        /// same instance.
        /// </summary>
        public ObservableCollection<COmtBasicDataRepresentation> DataRepresentations
        {
            get
            {
                return _DataRepresentations;
            }
            set
            {
                if (value != _DataRepresentations)
                {
                    _DataRepresentations = value;
                    OnPropertyChanged("DataRepresentations");
                }
            }
        }

        public ObservableCollection<COmtSimpleDataType> SimpleDataTypes
        {
            get
            {
                return _SimpleDataTypes;
            }
            set
            {
                if (value != _SimpleDataTypes)
                {
                    _SimpleDataTypes = value;
                    OnPropertyChanged("SimpleDataTypes");
                }
            }
        }

        public ObservableCollection<COmtEnumeratedDataType> EnumeratedDataTypes
        {
            get
            {
                return _EnumeratedDataTypes;
            }
            set
            {
                if (value != _EnumeratedDataTypes)
                {
                    _EnumeratedDataTypes = value;
                    OnPropertyChanged("EnumeratedDataTypes");
                }
            }
        }

        public ObservableCollection<COmtArrayDataType> ArrayDataTypes
        {
            get
            {
                return _ArrayDataTypes;
            }
            set
            {
                if (value != _ArrayDataTypes)
                {
                    _ArrayDataTypes = value;
                    OnPropertyChanged("ArrayDataTypes");
                }
            }
        }

        public ObservableCollection<COmtFixedRecDataType> FixedRecordDataTypes
        {
            get
            {
                return _FixedRecordDataTypes;
            }
            set
            {
                if (value != _FixedRecordDataTypes)
                {
                    _FixedRecordDataTypes = value;
                    OnPropertyChanged("FixedRecordDataTypes");
                }
            }
        }

        public ObservableCollection<COmtVariantRecDataType> VariantRecordDataTypes
        {
            get
            {
                return _VariantRecordDataTypes;
            }
            set
            {
                if (value != _VariantRecordDataTypes)
                {
                    _VariantRecordDataTypes = value;
                    OnPropertyChanged("VariantRecordDataTypes");
                }
            }
        }

        /// <summary>
        /// Exposes the SmgOm taken from the project, for bindings and for the dialogs that receive
        /// this view model.
        /// </summary>
        public SmgOm Om { get { return _om; } }

        public COmt Fom { get { return _fom; } }

        /// <summary>
        /// Reads and writes the name directly on the COmt, so the constructor must be given a
        /// non-null model before DisplayName is built from this property.
        /// </summary>
        public string FomName
        {
            get
            {
                return _fom.Name;
            }
            set
            {
                if (value != _fom.Name)
                {
                    _fom.Name = value;
                    // The workspace title follows the name. For a name Radar the title becomes the
                    // editor title string followed by " (Radar)".
                    DisplayName = SimGe.Properties.Strings.WorkspaceTitle_OMEditor + " (" + value + ")";
                    OnPropertyChanged("FomName");
                }
            }
        }

        /// <summary>
        /// OmtToolbox tab index
        /// </summary>
        public int TableEditorTabIndex
        {
            // Set by OnSelectedItemChanged whenever a tree selection maps to a table. A value
            // equal to the current one raises no notification.
            get { return _OmtTabIndex; }
            set
            {
                if (value != _OmtTabIndex)
                {
                    _OmtTabIndex = value;
                    OnPropertyChanged("TableEditorTabIndex");
                }
            }
        }  


        /// <summary>
        /// OmeTabControl tab index
        /// </summary>
        public int OmeTabIndex
        {
            // The getter only returns the field. The setter has the side effect of regenerating
            // FED or FDD output when one of those tabs is entered.
            get { return _CurrentTab; }
            set
            {
                // Output is generated only when the tab actually changes. Setting the FED tab
                // again while it is already shown does nothing, including after an export.
                if (value != _CurrentTab)
                {
                    _CurrentTab = value;
                    // Only the FED and FDD tabs trigger generation, each from the current Fom. Any
                    // other tab just records the index.
                    if (_CurrentTab == (int) OMEditorTabs.FED_TAB)
                        Om.GenerateFed(Fom);
                    else if (_CurrentTab == (int) OMEditorTabs.FDD_TAB)
                        Om.GenerateFdd(Fom, false);

                    OnPropertyChanged("OmeTabIndex");
                }
            }
        } 

        /// <summary>
        /// Changing this flag does not integrate anything by itself. The IntegrateMom command reads
        /// it when executed, and canSetMomMode requires it to be true.
        /// </summary>
        public bool IsMimIntegrated
        {
            get { return _IsMimIntegrated; }
            set
            {
                if (value != _IsMimIntegrated)
                {
                    _IsMimIntegrated = value;
                    OnPropertyChanged("IsMimIntegrated");
                }
            }
        } 

        /// <summary>
        /// Changing this flag alone has no effect on the model. SetMomModeCmd passes its current
        /// value to SmgOm when executed.
        /// </summary>
        public bool IsMomReadOnly
        {
            get { return _IsMomReadOnly; }
            set
            {
                if (value != _IsMomReadOnly)
                {
                    _IsMomReadOnly = value;
                    OnPropertyChanged("IsMomReadOnly");
                }
            }
        } 
        #endregion

        #region Commands
        
        /// <summary>
        /// Every command in this region follows the same pattern. The CRelayCommand is created on
        /// the first read of the property and stored in its field, so later reads return the same
        /// instance.
        /// </summary>
        private CRelayCommand _SetGlyph;
        /// <summary>
        /// Returns a command that sets the glyph for a FOM
        /// </summary>
        public ICommand SetGlyph
        {
            get
            {
                if (_SetGlyph == null)
                    _SetGlyph = new CRelayCommand(
                        param => this.setGlyph(),
                        param => this.canSetGlyph);
                return _SetGlyph;
            }
        }

        /// <summary>
        /// Set a glyph for the Object Model.
        /// </summary>
        private void setGlyph()
        {
            // The dialog opens in the project home folder, and its filter limits the choice to the
            // listed image extensions.
            OpenFileDialog openFileDlg = new OpenFileDialog();

            openFileDlg.Filter = "Picture Files|*.bmp;*.jpg;*.gif;*.png;*.tiff";
            openFileDlg.RestoreDirectory = true;
            openFileDlg.InitialDirectory = _project.Settings.ProjectHomeFolder;

            bool? result = openFileDlg.ShowDialog();

            // ShowDialog returns a nullable bool, and only true continues. Cancelling or closing
            // the dialog leaves the existing glyph untouched.
            if (result == true)
            {
                // BeginInit and EndInit bracket the UriSource assignment so the image loads from
                // that path once EndInit runs. The size properties are read after that.
                BitmapImage bi = new BitmapImage();

                bi.BeginInit();
                bi.UriSource = new Uri(openFileDlg.FileName, UriKind.RelativeOrAbsolute);
                bi.EndInit();

                Fom.Glyph.ImageSource = bi;
                // BitmapImage.Height and Width are in device-independent units. They match pixels
                // for a 96 DPI image, and the short casts drop any fraction.
                Fom.Glyph.Height = (short)bi.Height;
                Fom.Glyph.Width = (short)bi.Width;
                // The type is the extension in upper case without its dot, and Href keeps only the
                // file name. A chosen file logo.png gives Type PNG and Href logo.png, and the
                // folder is not stored.
                Fom.Glyph.Type = Path.GetExtension(openFileDlg.FileName).TrimStart(new char[] { '.' }).ToUpper();
                Fom.Glyph.Href = Path.GetFileName(openFileDlg.FileName);
            }
        }

        /// <summary>
        /// Always enabled, so a glyph can be chosen at any time.
        /// </summary>
        private bool canSetGlyph
        {
            get { return true;}
        }

        private CRelayCommand _AddICDimension;

        /// <summary>
        /// Returns a command that adds the current dimension to the current interaction class.
        /// </summary>
        public ICommand AddICDimension
        {
            get
            {
                if (_AddICDimension == null)
                    _AddICDimension = new CRelayCommand(
                        param => this.addDimension(),
                        param => this.canAddDimension);
                return _AddICDimension;
            }
        }

        /// <summary>
        /// The containment check is repeated here so that executing the command twice does not add
        /// the same dimension to the interaction class twice.
        /// </summary>
        private void addDimension()
        {
            if (CurrentIC != null && !CurrentIC.Dimensions.Contains(CurrentDimension))
                CurrentIC.Dimensions.Add(CurrentDimension);
        }

        /// <summary>
        /// Enabled only when both an interaction class and a dimension are selected and the class
        /// does not already list that dimension.
        /// </summary>
        private bool canAddDimension
        {
            get
            {
                return CurrentIC != null && CurrentDimension != null && !CurrentIC.Dimensions.Contains(CurrentDimension);
            }
        }
        
        private CRelayCommand _AddAttributeDimension;

        /// <summary>
        /// Returns a command that adds the current dimension to the current attribute.
        /// </summary>
        public ICommand AddAttributeDimension
        {
            get
            {
                if (_AddAttributeDimension == null)
                    _AddAttributeDimension = new CRelayCommand(
                        param => this.addAttributeDimension(),
                        param => this.canAddAttributeDimension);
                return _AddAttributeDimension;
            }
        }

        /// <summary>
        /// Same steps as addDimension, applied to the selected attribute's dimension list.
        /// </summary>
        private void addAttributeDimension()
        {
            if (CurrentAttribute != null && !CurrentAttribute.Dimensions.Contains(CurrentDimension))
                CurrentAttribute.Dimensions.Add(CurrentDimension);
        }

        /// <summary>
        /// Requires a selected attribute and dimension, and requires that the attribute does not
        /// already hold the dimension.
        /// </summary>
        private bool canAddAttributeDimension
        {
            get
            {
                return CurrentAttribute != null && CurrentDimension != null && !CurrentAttribute.Dimensions.Contains(CurrentDimension);
            }
        } 

        private CRelayCommand _AddRoutingSpaceDimension;

        /// <summary>
        /// Returns a command that adds the current dimension to the current routing space.
        /// </summary>
        public ICommand AddRoutingSpaceDimension
        {
            get
            {
                if (_AddRoutingSpaceDimension == null)
                    _AddRoutingSpaceDimension = new CRelayCommand(
                        param => this.addRoutingSpaceDimension(),
                        param => this.canAddRoutingSpaceDimension);
                return _AddRoutingSpaceDimension;
            }
        }

        /// <summary>
        /// Adds the selected dimension to the selected routing space, skipping it if the space
        /// already lists it.
        /// </summary>
        private void addRoutingSpaceDimension()
        {
            if (CurrentSpace != null && !CurrentSpace.Dimensions.Contains(CurrentDimension))
                CurrentSpace.Dimensions.Add(CurrentDimension);
        }

        /// <summary>
        /// The routing-space version of the same rule: both selections present, and no duplicate.
        /// </summary>
        private bool canAddRoutingSpaceDimension
        {
            get
            {
                return CurrentSpace != null && CurrentDimension != null && !CurrentSpace.Dimensions.Contains(CurrentDimension);
            }
        }

        private CRelayCommand _AddNewOmtItem;

        /// <summary>
        /// Returns a command that opens the dialog for a new object model item.
        /// </summary>
        public ICommand AddNewOmtItem
        {
            get
            {
                if (_AddNewOmtItem == null)
                    _AddNewOmtItem = new CRelayCommand(
                        param => this.addNewOmtItem(param),
                        param => this.canAddNewOmtItem);
                return _AddNewOmtItem;
            }
        }

        /// <summary>
        /// The command parameter must be a string naming an OmtNodeTypes member. The match ignores
        /// case, so "objectclass" selects objectClass. A name that matches no member makes
        /// Enum.Parse throw before any dialog opens.
        /// </summary>
        private void addNewOmtItem(object parameter)
        {
            OmtNodeTypes nodeType = (OmtNodeTypes)Enum.Parse(typeof(OmtNodeTypes), (string)parameter, true);
            // The new-item dialog's view model receives this instance, so it can reach the bound
            // collections whose handlers write additions into the tree.
            CNewOmtItemVM omtItemVM = new CNewOmtItemVM(nodeType, this);
            IUIWindowDialogService windowService = new WpfUIWindowDialogService();
            windowService.ShowDialog(omtItemVM.Title, omtItemVM);
        }

        private bool canAddNewOmtItem
        {
            get { return true; }
        } 
        
        private CRelayCommand _closeCommand;

        /// <summary>
        /// Returns the command that, when invoked, attempts
        /// to remove this workspace from the user interface.
        /// </summary>
        public ICommand Close
        {
            // This property hides the base Close command, so bindings to this type receive the
            // command that also detaches events. close still runs the base command first.
            get
            {
                if (_closeCommand == null)
                    _closeCommand = new CRelayCommand(param => close(param),
                                                      param => true);
                return _closeCommand;
            }
        }

        /// <summary>
        /// The workspace is closed first, and the FOM is then removed from the Om. The handlers
        /// the constructor attached are detached, so the closed view model hears no more events.
        /// </summary>
        private void close(object parameter)
        {
            // The order matters. The workspace closes first, then the four model and Om handlers
            // are detached, and only then is the FOM removed from Om. Any event raised from this
            // point, including during RemoveFom, no longer reaches this instance.
            base.Close.Execute(null);
            Om.FomExported -= OnFomExported;
            Om.MimSuppressed -= OnMimSuppressed;
            Fom.SelectedItemChanged -= OnSelectedItemChanged;
            Fom.RelationChanged -= OnSomChanged;
            Om.RemoveFom(Fom);
        }
        
        private CRelayCommand _Export;

        /// <summary>
        /// Returns a command that handle file export
        /// </summary>
        public ICommand ExportFdd
        {
            get
            {
                if (_Export == null)
                    _Export = new CRelayCommand(
                        param => this.export(param),
                        param => this.canExport);
                return _Export;
            }
        }

        private void export(object parameter)
        {
            // The dialog opens in the full path of the project's FOM folder and proposes the FOM
            // name as the file name.
            SaveFileDialog exportDlg = new SaveFileDialog();
            exportDlg.Filter = "HLA 1516 FDD Files (.xml)|*.xml";
            exportDlg.Title  = "Export FDD File";
            exportDlg.DefaultExt = ".xml";
            exportDlg.InitialDirectory = Path.GetFullPath(_project.Settings.FomFolder);
            // With AddExtension false, the dialog uses the name exactly as typed. A name without
            // .xml is saved without that extension, and DefaultExt is not applied.
            exportDlg.AddExtension = false;
            exportDlg.FileName = Fom.Name;

            bool? result = exportDlg.ShowDialog();

            if (result == true)
            {
                // Only a non-empty file name leads to an export, and a cancelled dialog never
                // reaches this check.
                if (exportDlg.FileName != "")
                {
                    // ExportFdd returns a text that is shown as validation results. Switching to
                    // the FDD tab afterwards regenerates that view through the OmeTabIndex setter,
                    // unless the tab was already showing.
                    string    results  = _project.ExportFdd(Fom, exportDlg.FileName);
                    CValidationResultsVM viewModel = new CValidationResultsVM(results);
                    new WpfUIWindowDialogService().ShowDialog("Validation Results", viewModel);
                    OmeTabIndex = (int) OMEditorTabs.FDD_TAB;
                }
            }
        }

        private bool canExport
        {
            get { return true; }
        }

        private CRelayCommand _ExportFed;
        /// <summary>
        /// Returns a command that exports the object model as a FED file
        /// </summary>
        public ICommand ExportFed
        {
            get
            {
                if (_ExportFed == null)
                    _ExportFed = new CRelayCommand(
                        param => this.exportFed(param),
                        param => this.canExport);
                return _ExportFed;
            }
        }

        private void exportFed(object parameter)
        {
            // Mirrors export but writes a FED file. No results dialog follows, and the editor
            // switches to the FED tab.
            SaveFileDialog exportDlg = new SaveFileDialog();
            exportDlg.Filter = "HLA 1.3 FED Files (.fed)|*.fed";
            exportDlg.Title = "Export FED File";
            exportDlg.DefaultExt = ".fed";
            exportDlg.InitialDirectory = Path.GetFullPath(_project.Settings.FomFolder);
            exportDlg.AddExtension = false;
            exportDlg.FileName = Fom.Name;

            bool? result = exportDlg.ShowDialog();

            if (result == true)
            {
                if (exportDlg.FileName != "")
                {
                    _project.ExportFed(Fom, exportDlg.FileName);
                    // Entering the FED tab runs Om.GenerateFed through the OmeTabIndex setter. If
                    // the FED tab was already selected, no regeneration happens.
                    OmeTabIndex = (int) OMEditorTabs.FED_TAB;
                }
            }
        }

        private CRelayCommand _ValidateFdd;

        /// <summary>
        /// Returns a command that validates the FDD
        /// </summary>
        public ICommand ValidateFdd
        {
            get
            {
                if (_ValidateFdd == null)
                    _ValidateFdd = new CRelayCommand(
                        param => this.validateFdd(),
                        param => this.canValidateFdd);
                return _ValidateFdd;
            }
        }

        /// <summary>
        /// Validates the FDD and shows the results.
        /// </summary>
        private void validateFdd()
        {
            // The project returns the validation output as a single string, and a results dialog
            // presents it.
            string result = _project.ValidateFdd(Fom);
            CValidationResultsVM viewModel = new CValidationResultsVM(result);
            IUIWindowDialogService dialogService = new WpfUIWindowDialogService();
            dialogService.ShowDialog("Validation Results", viewModel);
        }

        /// <summary>
        /// Returns true if an object model exists.
        /// </summary>
        private bool canValidateFdd
        {
            // Validation is offered only while the project reports that an object model exists.
            get { return _project.IsOmExist; }
        }

        private CRelayCommand _ShowMomCmd;

        /// <summary>
        /// Returns a command that integrates the MOM
        /// </summary>
        public ICommand IntegrateMom
        {
            get
            {
                if (_ShowMomCmd == null)
                    _ShowMomCmd = new CRelayCommand(
                        param => this.showMom(),
                        param => this.canShowMom);
                return _ShowMomCmd;
            }
        }

        private void showMom()
        {
            // The current IsMimIntegrated value goes to Om, which decides from it how to integrate
            // the MIM into this FOM.
            Om.IntegrateMim(Fom, IsMimIntegrated);
            // MIM integration changes the tree, so every collection is rebuilt to make the tables
            // show those changes.
            populateCollections();
        }

        /// <summary>
        /// Returns true if an object model exists.
        /// </summary>
        private bool canShowMom
        {
            get { return _project.IsOmExist; }
        }
        
        private CRelayCommand _ReadOnlyMomCmd;

        /// <summary>
        /// Returns a command that sets the writability of the MOM
        /// </summary>
        public ICommand SetMomModeCmd
        {
            get
            {
                if (_ReadOnlyMomCmd == null)
                    _ReadOnlyMomCmd = new CRelayCommand(
                        param => this.setMomMode(),
                        param => this.canSetMomMode);
                return _ReadOnlyMomCmd;
            }
        }

        private void setMomMode()
        {
            // Passes the current read-only flag to Om for this FOM. The flag is not toggled here.
            Om.SetMomWritability(Fom, IsMomReadOnly);
        }

        /// <summary>
        /// Returns true if an object model exists and the MIM is integrated.
        /// </summary>
        private bool canSetMomMode
        {
            // The MOM writability can be changed only while the MIM is integrated and an object
            // model exists.
            get { return _project.IsOmExist && IsMimIntegrated; }
        } 

        private CRelayCommand _GenerateReportCmd;
        /// <summary>
        /// Returns a command that generates a report
        /// </summary>
        public ICommand GenerateReport
        {
            get
            {
                if (_GenerateReportCmd == null)
                    _GenerateReportCmd = new CRelayCommand(
                        param => this.generateReport(),
                        param => this.canGenerateReport);
                return _GenerateReportCmd;
            }
        }

        private void generateReport()
        {
            // The project generates the report for this FOM, and nothing is returned to the view
            // model.
            _project.GenerateReport(Fom);
        }

        /// <summary>
        /// Returns true if an object model exists.
        /// </summary>
        private bool canGenerateReport
        {
            get 
            { 
                return _project.IsOmExist; 
            }
        }
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructs an instance of the wrapper using the business object
        /// and initialises any data
        /// </summary>
        /// <param name="prj"></param>
        /// <param name="fom"></param>
        public CFomVM(CProject prj, COmt fom)
        {
            #region nochanges

            // Both values equal the field defaults of 0, so the setters return without any effect.
            // In particular OmeTabIndex does not reach Om, which is still unassigned at this
            // point.
            OmeTabIndex = 0;
            TableEditorTabIndex = 0;

            // Only prj is checked. A null fom fails at the FomName read just below, when _fom.Name
            // is dereferenced.
            if (prj == null)
                throw new ArgumentNullException("FomVM - Constructor parameter (prj) is null.");
            
            _project = prj;
            _om = prj.Om;
            _fom = fom;

            // The title is built through FomName, so _fom must already be assigned at this point.
            DisplayName = SimGe.Properties.Strings.WorkspaceTitle_OMEditor + " (" + FomName + ")";
            // These flags are written to the fields directly, so no change notifications are
            // raised during construction.
            _IsMomReadOnly = true;
            _IsMimIntegrated = false;
            
            // All collections must exist before populateCollections, which clears them and
            // subscribes handlers on each of them.
            _Dimensions = new ObservableCollection<COmtDimension>();
            _Services = new ObservableCollection<COmtService>();
            _ObjectClasses = new ObservableCollection<COmtOC>();
            _InteractionClasses = new ObservableCollection<COmtIC>();
            _Attributes = new ObservableCollection<COmtAttribute>();
            _Parameters = new ObservableCollection<COmtParameter>();
            _RoutingSpaces = new ObservableCollection<COmtRoutingSpace>();
            _DataRepresentations = new ObservableCollection<COmtBasicDataRepresentation>();
            _TimeRepresentations = new ObservableCollection<COmtTimeRepresentation>();
            _Tags = new ObservableCollection<COmtTag>();
            _Syncs = new ObservableCollection<COmtSync>();
            _Transportations = new ObservableCollection<COmtTransportation>();
            _UpdateRates = new ObservableCollection<COmtUpdateRate>();
            _Switches = new ObservableCollection<COmtSwitch>();
            _Notes = new ObservableCollection<COmtNote>();
            _SimpleDataTypes = new ObservableCollection<COmtSimpleDataType>();
            _EnumeratedDataTypes = new ObservableCollection<COmtEnumeratedDataType>();
            _ArrayDataTypes = new ObservableCollection<COmtArrayDataType>();
            _FixedRecordDataTypes = new ObservableCollection<COmtFixedRecDataType>();
            _VariantRecordDataTypes = new ObservableCollection<COmtVariantRecDataType>();
            
            // This fills the collections from the tree and, as its last step, attaches the
            // write-through handlers. Edits made after construction therefore reach the model.
            populateCollections();
            
            // The static lists are replaced on every construction with the same five domains and
            // four classification levels.
            ApplicationDomainList = new ObservableCollection<string>();
            ApplicationDomainList.Add("Analysis");
            ApplicationDomainList.Add("Training");
            ApplicationDomainList.Add("Test and Evaluation");
            ApplicationDomainList.Add("Engineering");
            ApplicationDomainList.Add("Acquisition");

            SecurityClassificationList = new ObservableCollection<string>();
            SecurityClassificationList.Add("Unclassified");
            SecurityClassificationList.Add("Confidential");
            SecurityClassificationList.Add("Secret");
            SecurityClassificationList.Add("Top Secret");
            
            // Assigning through the property raises PocTypeList, and later Add calls on the new
            // list raise collection notifications.
            PocTypeList = new ObservableCollection<string>();
            PocTypeList.Add("Primary author");
            PocTypeList.Add("Contributor");
            PocTypeList.Add("Proponent");
            PocTypeList.Add("Sponsor");
            PocTypeList.Add("Release authority");
            PocTypeList.Add("Technical POC");

            ReferenceTypeList = new ObservableCollection<string>();
            ReferenceTypeList.Add("Standalone");
            ReferenceTypeList.Add("Dependency");
            ReferenceTypeList.Add("Composed From");

            // The encoding lists each hold the fixed encoding names offered for their data-type
            // kind, two for arrays and one for each record kind.
            VariantRecordEncodings = new ObservableCollection<string>();
            VariantRecordEncodings.Add("HLAvariantRecord");

            FixedRecordEncodings = new ObservableCollection<string>();
            FixedRecordEncodings.Add("HLAfixedRecord");

            ArrayEncodings = new ObservableCollection<string>();
            ArrayEncodings.Add("HLAfixedArray");
            ArrayEncodings.Add("HLAvariableArray");

            #endregion

            // These subscriptions keep this view model reachable from Om and Fom until close
            // detaches them.
            Om.FomExported  += new EventHandler<FomExportedEventArgs>(OnFomExported);
            // The handlers are attached after the collections are filled, so the initial
            // population raises none of these events.
            Om.MimSuppressed += new EventHandler<MimSuppressedEventArgs>(OnMimSuppressed);
            Fom.SelectedItemChanged += new EventHandler(OnSelectedItemChanged);
            Fom.RelationChanged     += new EventHandler(OnSomChanged);
        }

        /// <summary>
        /// Copies the event's MimSuppressed value into IsMimIntegrated. The property setter raises
        /// a notification only when the value changes.
        /// </summary>
        private void OnMimSuppressed(object sender, MimSuppressedEventArgs e)
        {
            IsMimIntegrated = e.MimSuppressed;
        }

        private void OnFomExported(object sender, FomExportedEventArgs args)
        {
        }

        /// <summary>
        /// Maps the node type of the selected tree element to the matching table tab. Node types
        /// that are not listed leave the current tab unchanged.
        /// </summary>
        private void OnSelectedItemChanged(object sender, EventArgs e)
        {
            // The sender must be a COmtElement. Any other sender makes this cast throw an
            // InvalidCastException.
            COmtElement element = (COmtElement ) sender;
            
            switch (element.NodeType)
            {
                case OmtNodeTypes.IDENTIFICATION:
                    TableEditorTabIndex = (int) OMTTabs.FEDERATION_TAB;
                    break;
                case OmtNodeTypes.objectClass:
                    TableEditorTabIndex = (int) OMTTabs.OBJECT_CLASSES_TAB;
                    break;
                case OmtNodeTypes.interactionClass:
                    TableEditorTabIndex = (int) OMTTabs.INTERACTION_CLASSES_TAB;
                    break;
                case OmtNodeTypes.attribute:
                    TableEditorTabIndex = (int) OMTTabs.ATTRIBUTES_TAB;
                    break;
                case OmtNodeTypes.parameter:
                    TableEditorTabIndex = (int) OMTTabs.PARAMETERS_TAB;
                    break;
                case OmtNodeTypes.DIMENSION:
                    TableEditorTabIndex = (int)OMTTabs.DIMENSIONS_TAB;
                    break;
                case OmtNodeTypes.TIMEREPRESENTATION:
                    TableEditorTabIndex = (int) OMTTabs.TIMES_TAB;
                    break;
                case OmtNodeTypes.Tag:
                    TableEditorTabIndex = (int) OMTTabs.TAGS_TAB;
                    break;
                case OmtNodeTypes.Sync:
                    TableEditorTabIndex = (int) OMTTabs.SYNCS_TAB;
                    break;
                case OmtNodeTypes.Transportation:
                    TableEditorTabIndex = (int) OMTTabs.TRANS_TAB;
                    break;
                case OmtNodeTypes.Switch:
                    TableEditorTabIndex = (int) OMTTabs.SWITCHES_TAB;
                    break;
                case OmtNodeTypes.UpdateRate:
                    TableEditorTabIndex = (int) OMTTabs.UPDATES_TAB;
                    break;
                case OmtNodeTypes.DataType:
                    // Only enumerated and fixed record data types switch to the data types tab.
                    // Selecting a simple, array or variant record type keeps the current tab.
                    if (((COmtDataType) element).Kind == DataTypeKind.Enumerated || ((COmtDataType) element).Kind == DataTypeKind.FixedRecord)
                        TableEditorTabIndex = (int) OMTTabs.DATA_TYPES_TAB;
                    break;
                case OmtNodeTypes.Note:
                    TableEditorTabIndex = (int) OMTTabs.NOTES_TAB;
                    break;
                case OmtNodeTypes.Service:
                    TableEditorTabIndex = (int) OMTTabs.SERVICES_TAB;
                    break;
                case OmtNodeTypes.ROUTINGSPACE:
                    TableEditorTabIndex = (int) OMTTabs.SPACES_TAB;
                    break;
                case OmtNodeTypes.METADATA:
                    // Category nodes are matched by substrings of their names in this order, and
                    // the first match wins. A node named DataTypes fails every earlier test and
                    // selects the data types tab. A name containing none of the substrings leaves
                    // the tab as it was.
                    if (element.Name.Contains("Objects"))
                        TableEditorTabIndex = (int) OMTTabs.OBJECT_CLASSES_TAB;
                    else if (element.Name.Contains("Interactions"))
                        TableEditorTabIndex = (int) OMTTabs.INTERACTION_CLASSES_TAB;
                    else if (element.Name.Contains("Dimensions"))
                        TableEditorTabIndex = (int) OMTTabs.DIMENSIONS_TAB;
                    else if (element.Name.Contains("TimeRepresentations"))
                        TableEditorTabIndex = (int) OMTTabs.TIMES_TAB;
                    else if (element.Name.Contains("Tags"))
                        TableEditorTabIndex = (int) OMTTabs.TAGS_TAB;
                    else if (element.Name.Contains("Synchronizations"))
                        TableEditorTabIndex = (int) OMTTabs.SYNCS_TAB;
                    else if (element.Name.Contains("Transportations"))
                        TableEditorTabIndex = (int) OMTTabs.TRANS_TAB;
                    else if (element.Name.Contains("Switches"))
                        TableEditorTabIndex = (int) OMTTabs.SWITCHES_TAB;
                    else if (element.Name.Contains("UpdateRates"))
                        TableEditorTabIndex = (int) OMTTabs.UPDATES_TAB;
                    else if (element.Name.Contains("DataTypes"))
                        TableEditorTabIndex = (int) OMTTabs.DATA_TYPES_TAB;
                    else if (element.Name.Contains("Notes"))
                        TableEditorTabIndex = (int) OMTTabs.NOTES_TAB;
                    else if (element.Name.Contains("Services"))
                        TableEditorTabIndex = (int) OMTTabs.SERVICES_TAB;
                    else if (element.Name.Contains("Spaces"))
                        TableEditorTabIndex = (int) OMTTabs.SPACES_TAB;
                    break;
            }
        }

        /// <summary>
        /// Any relation change reported by the model rebuilds all collections from the tree,
        /// discarding the previous contents.
        /// </summary>
        private void OnSomChanged(object sender, EventArgs e)
        {
            populateCollections();
        }
        #endregion

        #region Events for Collection Changed

        /// <summary>
        /// This handler is attached only to RoutingSpaces. An added item is appended under the
        /// child named "Spaces" only when its node type is ROUTINGSPACE. Any removed item detaches
        /// itself from wherever it sits in the tree.
        /// </summary>
        private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Clear raises a Reset with no NewItems or OldItems, so clearing this collection
            // leaves the tree untouched. A Replace carries both lists, so the new item is appended
            // and the old one detached.
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    // Every added item must be a COmtElement. The cast throws for anything else,
                    // before the node type is checked.
                    COmtElement elm = (COmtElement) newItem;
                    if (elm.NodeType == OmtNodeTypes.ROUTINGSPACE)
                        Fom.GetChildByName("Spaces").AppendChild(elm);
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    COmtElement elm = (COmtElement) oldItem;
                    elm.RemoveSelf();
                }
            }
        }

        /// <summary>
        /// ObjectClasses and InteractionClasses share this handler. An added class goes under its
        /// ProspectiveParent. If that is null, the class stays in the collection but is not placed
        /// in the tree. A removed class detaches itself from its parent.
        /// </summary>
        private void OnClassCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    COmtClass classElm = (COmtClass) newItem;

                    if (classElm.ProspectiveParent != null)
                        classElm.ProspectiveParent.AppendChild(classElm);
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    COmtClass classElm = (COmtClass) oldItem;
                    classElm.RemoveSelf();
                }
            }
        }

        /// <summary>
        /// Attributes and Parameters share this handler. The typed foreach casts each item, so an
        /// added item that is not a COmtProperty throws. A property without a ProspectiveParent
        /// stays out of the tree.
        /// </summary>
        private void OnPropertiesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (COmtProperty elm in e.NewItems)
                {
                    if (elm.ProspectiveParent != null)
                        elm.ProspectiveParent.AppendChild(elm);
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (COmtElement elm in e.OldItems)
                    elm.RemoveSelf();
            }
        }

        /// <summary>
        /// Services always go directly under the FOM's services node. Removal calls RemoveChild on
        /// that same node rather than RemoveSelf.
        /// </summary>
        private void OnServicesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    COmtService elm = (COmtService) newItem;
                    Fom.ServicesNode.AppendChild(elm);
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    COmtService elm = (COmtService) oldItem;
                    Fom.ServicesNode.RemoveChild(elm);
                }
            }
        }

        /// <summary>
        /// Time representations are kept as direct children of the times node, added and removed
        /// there one by one.
        /// </summary>
        private void OnTimeRepresentationsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    COmtTimeRepresentation elm = (COmtTimeRepresentation) newItem;
                    Fom.TimesNode.AppendChild(elm);
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    COmtTimeRepresentation elm = (COmtTimeRepresentation) oldItem;
                    Fom.TimesNode.RemoveChild(elm);
                }
            }
        }

        /// <summary>
        /// Tags are appended to the tags node on add and removed from that node on delete.
        /// </summary>
        private void OnTagsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    COmtTag elm = (COmtTag) newItem;
                    Fom.TagsNode.AppendChild(elm);
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    COmtTag elm = (COmtTag) oldItem;
                    Fom.TagsNode.RemoveChild(elm);
                }
            }
        }

        /// <summary>
        /// Synchronization points are written to the sync node in the same append/remove pattern.
        /// </summary>
        private void OnSyncsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    COmtSync elm = (COmtSync) newItem;
                    Fom.SyncNode.AppendChild(elm);
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    COmtSync elm = (COmtSync) oldItem;
                    Fom.SyncNode.RemoveChild(elm);
                }
            }
        }

        /// <summary>
        /// Transportations live under the transportation node. AvailableTransportations wraps the
        /// same collection this handler serves.
        /// </summary>
        private void OnTransportationsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    COmtTransportation elm = (COmtTransportation) newItem;
                    Fom.TransportationNode.AppendChild(elm);
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    COmtTransportation elm = (COmtTransportation) oldItem;
                    Fom.TransportationNode.RemoveChild(elm);
                }
            }
        }

        /// <summary>
        /// Basic data representations are appended to, and removed from, the basic data
        /// representations node.
        /// </summary>
        private void OnDataRepresentationsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    COmtBasicDataRepresentation elm = (COmtBasicDataRepresentation)newItem;
                    Fom.BasicDataRepresentationsNode.AppendChild(elm);
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    COmtBasicDataRepresentation elm = (COmtBasicDataRepresentation)oldItem;
                    Fom.BasicDataRepresentationsNode.RemoveChild(elm);
                }
            }
        }

        /// <summary>
        /// All five data-type collections share this handler. It routes each item by its Kind, not
        /// by the collection that raised the event. An enumerated type placed in SimpleDataTypes
        /// would therefore go to the enumerated node. Kinds not listed are ignored.
        /// </summary>
        private void OnDataTypesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    COmtDataType elm = (COmtDataType) newItem;

                    switch (elm.Kind)
                    {
                        case DataTypeKind.Simple:
                            Fom.SimpleDataTypesNode.AppendChild(elm);
                            break;

                        case DataTypeKind.Enumerated:
                            Fom.EnumeratedDataTypesNode.AppendChild(elm);
                            break;

                        case DataTypeKind.Array:
                            Fom.ArrayDataTypesNode.AppendChild(elm);
                            break;

                        case DataTypeKind.FixedRecord:
                            Fom.FixedRecordDataTypesNode.AppendChild(elm);
                            break;

                        case DataTypeKind.VariantRecord:
                            Fom.VariantRecordDataTypesNode.AppendChild(elm);
                            break;
                    }
                }
            }

            // Removal uses the same Kind-based routing, so an item is removed from the node that
            // matches its Kind.
            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    COmtDataType elm = (COmtDataType) oldItem;

                    switch (elm.Kind)
                    {
                        case DataTypeKind.Simple:
                            Fom.SimpleDataTypesNode.RemoveChild(elm);
                            break;

                        case DataTypeKind.Enumerated:
                            Fom.EnumeratedDataTypesNode.RemoveChild(elm);
                            break;

                        case DataTypeKind.Array:
                            Fom.ArrayDataTypesNode.RemoveChild(elm);
                            break;

                        case DataTypeKind.FixedRecord:
                            Fom.FixedRecordDataTypesNode.RemoveChild(elm);
                            break;

                        case DataTypeKind.VariantRecord:
                            Fom.VariantRecordDataTypesNode.RemoveChild(elm);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Update rates are appended to and removed from the update rate node.
        /// </summary>
        private void OnUpdateRatesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    COmtUpdateRate elm = (COmtUpdateRate) newItem;
                    Fom.UpdateRateNode.AppendChild(elm);
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    COmtUpdateRate elm = (COmtUpdateRate) oldItem;
                    Fom.UpdateRateNode.RemoveChild(elm);
                }
            }
        }

        /// <summary>
        /// Switch elements are appended to and removed from the switch node.
        /// </summary>
        private void OnSwitchCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    COmtSwitch elm = (COmtSwitch) newItem;
                    Fom.SwitchNode.AppendChild(elm);
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    COmtSwitch elm = (COmtSwitch) oldItem;
                    Fom.SwitchNode.RemoveChild(elm);
                }
            }
        }

        /// <summary>
        /// Notes are appended to the notes node on add. A removal also scrubs every reference to
        /// the note elsewhere in the model.
        /// </summary>
        private void OnNotesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    COmtNote elm = (COmtNote) newItem;
                    Fom.NotesNode.AppendChild(elm);
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    COmtNote elm = (COmtNote) oldItem;
                    Fom.NotesNode.RemoveChild(elm);
                    // This runs after the note leaves the notes node. It clears the note from each
                    // element's note lists and from the identification entries.
                    removeNoteFromTree(elm);
                }
            }    
        }

        /// <summary>
        /// Dimensions are written to the dimensions node. A Dimensions notification follows every
        /// change, so bindings read the property again even though the instance is unchanged.
        /// </summary>
        private void OnDimensionsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (object newItem in e.NewItems)
                {
                    COmtDimension elm = (COmtDimension) newItem;
                    Fom.DimensionsNode.AppendChild(elm);
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    COmtDimension elm = (COmtDimension) oldItem;
                    Fom.DimensionsNode.RemoveChild(elm);
                }
            }

            OnPropertyChanged("Dimensions"); 
        }
        #endregion

        #region General Methods

        /// <summary>
        /// Rebuilds every bound collection from the current tree. The handlers must be detached
        /// first, otherwise each Add below would raise an event that appends the element to its
        /// node again.
        /// </summary>
        private void populateCollections()
        {
            // This must pair with the attach at the end, because followCollections expects attach
            // and detach calls to alternate.
            followCollections(false);

            // With the handlers detached, clearing removes items from the lists only, never from
            // the tree.
            _Dimensions.Clear();
            _Services.Clear();
            _ObjectClasses.Clear();
            _InteractionClasses.Clear();
            _Attributes.Clear();
            _Parameters.Clear();
            _RoutingSpaces.Clear();
            _TimeRepresentations.Clear();
            _Tags.Clear();
            _Syncs.Clear();
            _Transportations.Clear();
            _DataRepresentations.Clear();
            _UpdateRates.Clear();
            _Switches.Clear();
            _Notes.Clear();
            _SimpleDataTypes.Clear();
            _EnumeratedDataTypes.Clear();
            _ArrayDataTypes.Clear();
            _FixedRecordDataTypes.Clear();
            _VariantRecordDataTypes.Clear();
            
            // Only the direct children of each category node are read. The typed foreach casts
            // each child, so a child of another type throws.
            foreach (COmtDimension dim in Fom.DimensionsNode.Children)
                _Dimensions.Add(dim);

            foreach (COmtService service in Fom.ServicesNode.Children)
                _Services.Add(service);

            foreach (COmtTimeRepresentation time in Fom.TimesNode.Children)
                _TimeRepresentations.Add(time);

            foreach (COmtTag tag in Fom.TagsNode.Children)
                _Tags.Add(tag);

            foreach (COmtSync sync in Fom.SyncNode.Children)
                _Syncs.Add(sync);

            foreach (COmtTransportation trans in Fom.TransportationNode.Children)
                _Transportations.Add(trans);

            foreach (COmtUpdateRate rate in Fom.UpdateRateNode.Children)
                _UpdateRates.Add(rate);

            foreach (COmtSwitch swit in Fom.SwitchNode.Children)
                _Switches.Add(swit);

            foreach (COmtNote note in Fom.NotesNode.Children)
                _Notes.Add(note);

            // Routing spaces are read from SpacesNode here, while OnCollectionChanged finds its
            // target by the child name "Spaces".
            foreach (COmtElement elm in Fom.SpacesNode.Children)
            {
                COmtRoutingSpace routing = (COmtRoutingSpace) elm;

                _RoutingSpaces.Add(routing);
            }

            foreach (COmtBasicDataRepresentation rep in Fom.BasicDataRepresentationsNode.Children)
                _DataRepresentations.Add(rep); 
            
            foreach (COmtSimpleDataType dt in Fom.SimpleDataTypesNode.Children)
                _SimpleDataTypes.Add(dt);

            foreach (COmtEnumeratedDataType dt in Fom.EnumeratedDataTypesNode.Children)
                _EnumeratedDataTypes.Add(dt);

            foreach (COmtArrayDataType dt in Fom.ArrayDataTypesNode.Children)
                _ArrayDataTypes.Add(dt);

            foreach (COmtFixedRecDataType dt in Fom.FixedRecordDataTypesNode.Children)
                _FixedRecordDataTypes.Add(dt);

            foreach (COmtVariantRecDataType dt in Fom.VariantRecordDataTypesNode.Children)
                _VariantRecordDataTypes.Add(dt);

            // The depth-first walk from the root collects object classes, interaction classes,
            // attributes and parameters at any depth into the flat lists, in the order the walk
            // visits them.
            Fom.TraverseDepthFirst(Fom, addItemToCollection); 

            // The handlers are attached again only after the lists are complete, so later user
            // edits write through to the tree.
            followCollections(true);
        }

        /// <summary>
        /// Only the four class and property node types are collected here. Every other type is
        /// skipped because it was already read from its category node above.
        /// </summary>
        private void addItemToCollection(COmtElement element)
        {
            switch(element.NodeType)
            {
                case OmtNodeTypes.objectClass:
                    _ObjectClasses.Add((COmtOC) element);
                    break;
                case OmtNodeTypes.interactionClass:
                    _InteractionClasses.Add((COmtIC) element);
                    break;
                case OmtNodeTypes.attribute:
                    _Attributes.Add((COmtAttribute) element);
                    break;
                case OmtNodeTypes.parameter:
                    _Parameters.Add((COmtParameter) element);
                    break;
            }
        }

        /// <summary>
        /// Attaches the tree write-through handlers when attach is true, and detaches them when it
        /// is false. Calls must alternate. Attaching twice would run each handler twice per change,
        /// and the element would be appended twice.
        /// </summary>
        private void followCollections(bool attach)
        {
            if (attach)
            {
                Dimensions.CollectionChanged                += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDimensionsCollectionChanged);
                Services.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnServicesCollectionChanged);
                ObjectClasses.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnClassCollectionChanged);
                // Both class collections use OnClassCollectionChanged, and both property
                // collections use OnPropertiesCollectionChanged.
                InteractionClasses.CollectionChanged    +=  new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnClassCollectionChanged);
                Attributes.CollectionChanged            +=  new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnPropertiesCollectionChanged);
                Parameters.CollectionChanged            +=  new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnPropertiesCollectionChanged);
                RoutingSpaces.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnCollectionChanged);
                TimeRepresentations.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnTimeRepresentationsCollectionChanged);
                Tags.CollectionChanged                  += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnTagsCollectionChanged);
                Syncs.CollectionChanged                 += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnSyncsCollectionChanged);
                Transportations.CollectionChanged       += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnTransportationsCollectionChanged);
                DataRepresentations.CollectionChanged   += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDataRepresentationsCollectionChanged);
                UpdateRates.CollectionChanged           += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnUpdateRatesCollectionChanged);
                Switches.CollectionChanged              += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnSwitchCollectionChanged);
                Notes.CollectionChanged                 += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnNotesCollectionChanged);
                SimpleDataTypes.CollectionChanged       += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDataTypesCollectionChanged);
                EnumeratedDataTypes.CollectionChanged   += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDataTypesCollectionChanged);
                ArrayDataTypes.CollectionChanged        += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDataTypesCollectionChanged);
                FixedRecordDataTypes.CollectionChanged  += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDataTypesCollectionChanged);
                VariantRecordDataTypes.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDataTypesCollectionChanged);
            }
            else
            {
                // Removing a newly created delegate works because delegate equality compares the
                // target object and the method, not the delegate instance.
                Dimensions.CollectionChanged                -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDimensionsCollectionChanged);
                Services.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnServicesCollectionChanged);
                ObjectClasses.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnClassCollectionChanged);
                InteractionClasses.CollectionChanged    -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnClassCollectionChanged);
                Attributes.CollectionChanged            -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnPropertiesCollectionChanged);
                Parameters.CollectionChanged            -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnPropertiesCollectionChanged);
                RoutingSpaces.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnCollectionChanged);
                TimeRepresentations.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnTimeRepresentationsCollectionChanged);
                Tags.CollectionChanged                  -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnTagsCollectionChanged);
                Syncs.CollectionChanged                 -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnSyncsCollectionChanged);
                Transportations.CollectionChanged       -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnTransportationsCollectionChanged);
                DataRepresentations.CollectionChanged   -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDataRepresentationsCollectionChanged);
                UpdateRates.CollectionChanged           -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnUpdateRatesCollectionChanged);
                Switches.CollectionChanged              -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnSwitchCollectionChanged);
                Notes.CollectionChanged                 -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnNotesCollectionChanged);
                SimpleDataTypes.CollectionChanged       -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDataTypesCollectionChanged);
                EnumeratedDataTypes.CollectionChanged   -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDataTypesCollectionChanged);
                ArrayDataTypes.CollectionChanged        -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDataTypesCollectionChanged);
                FixedRecordDataTypes.CollectionChanged  -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDataTypesCollectionChanged);
                VariantRecordDataTypes.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDataTypesCollectionChanged);
            }
        }

        /// <summary>
        /// Removes all references to a note from the object model.
        /// </summary>
        /// <param name="node"></param>
        private void removeNoteFromTree(COmtNote node)
        {
            // An explicit stack walks the tree from the root. Each popped element pushes its
            // children and then loses the note from its own lists, so every element reachable
            // through Children is visited once.
            System.Collections.Stack stack = new System.Collections.Stack();
            stack.Push(Fom);

            while (stack.Count != 0)
            {
                COmtElement    elm = (COmtElement) stack.Pop();

                foreach (COmtElement child in elm.Children)
                    stack.Push(child);

                // Each note list on the element is scanned, and every entry that is the same note
                // under == is removed.
                foreach (KeyValuePair<string, BindingList<COmtNote>> kvp in elm.Notes)
                {
                    // Decrementing i after RemoveAt makes the next pass re-check the slot the
                    // following entry moved into. For a list [n, n, x] both copies of n are
                    // removed and x is kept.
                    for (int i = 0; i < kvp.Value.Count; i++)
                        if (kvp.Value[i] == node)
                            kvp.Value.RemoveAt(i--);
                }

                // Only attributes and interaction classes are checked for dimension-keyed note
                // lists. A dimension mapped to a null list is skipped.
                if (elm.NodeType == OmtNodeTypes.attribute)
                {
                    foreach (KeyValuePair<COmtDimension, BindingList<COmtNote>> kvp in ((COmtAttribute) elm).NotesForDimensions)
                    {
                        if (kvp.Value != null)
                        {
                            for (int i = 0; i < kvp.Value.Count; i++)
                                if (kvp.Value[i] == node)
                                    kvp.Value.RemoveAt(i--);
                        }
                    }
                }
                else if (elm.NodeType == OmtNodeTypes.interactionClass)
                {
                    foreach (KeyValuePair<COmtDimension, BindingList<COmtNote>> kvp in ((COmtIC) elm).NotesForDimensions)
                    {
                        if (kvp.Value != null)
                        {
                            for (int i = 0; i < kvp.Value.Count; i++)
                                if (kvp.Value[i] == node)
                                    kvp.Value.RemoveAt(i--);
                        }
                    }
                }
            }

            // After the tree walk, the note is also removed from places held outside Children.
            // This starts with the switch's notes.
            foreach (KeyValuePair<string, BindingList<COmtNote>> kvp in Fom.Switch.Notes)
            {
                for (int i = 0; i < kvp.Value.Count; i++)
                    if (kvp.Value[i] == node)
                        kvp.Value.RemoveAt(i--);
            }

            // Release restriction entries and history entries keep their own note lists. Entries
            // whose list is null are skipped.
            foreach (CStringEntry entry in Fom.ReleaseRestrictions)
            {
                if (entry.Notes != null)
                {
                    for (int i = 0; i < entry.Notes.Count; i++)
                        if (entry.Notes[i] == node)
                            entry.Notes.RemoveAt(i--);
                }
            }

            foreach (CStringEntry entry in Fom.History)
            {
                if (entry.Notes != null)
                {
                    for (int i = 0; i < entry.Notes.Count; i++)
                        if (entry.Notes[i] == node)
                            entry.Notes.RemoveAt(i--);
                }
            }

            // Keywords and points of contact hold their note lists outside the tree. For points of
            // contact, each phone and email entry is scanned as well.
            foreach (COmtKeyword keyword in Fom.Keywords)
            {
                foreach (KeyValuePair<string, BindingList<COmtNote>> kvp in keyword.Notes)
                {
                    for (int i = 0; i < kvp.Value.Count; i++)
                        if (kvp.Value[i] == node)
                            kvp.Value.RemoveAt(i--);
                }
            }

            foreach (COmtPoc poc in Fom.Pocs)
            {
                foreach (KeyValuePair<string, BindingList<COmtNote>> kvp in poc.Notes)
                {
                    for (int i = 0; i < kvp.Value.Count; i++)
                        if (kvp.Value[i] == node)
                            kvp.Value.RemoveAt(i--);
                }

                // Phone and email entries with a null note list are skipped.
                foreach (CPhone phone in poc.Phones)
                {
                    if (phone.Notes != null)
                    {
                        for (int i = 0; i < phone.Notes.Count; i++)
                            if (phone.Notes[i] == node)
                                phone.Notes.RemoveAt(i--);
                    }
                }

                foreach (CEmail email in poc.Emails)
                {
                    if (email.Notes != null)
                    {
                        for (int i = 0; i < email.Notes.Count; i++)
                            if (email.Notes[i] == node)
                                email.Notes.RemoveAt(i--);
                    }
                }
            }

            // Each reference's note lists are scanned like the keyword lists.
            foreach (CReference reference in Fom.References)
            {
                foreach (KeyValuePair<string, BindingList<COmtNote>> kvp in reference.Notes)
                {
                    for (int i = 0; i < kvp.Value.Count; i++)
                        if (kvp.Value[i] == node)
                            kvp.Value.RemoveAt(i--);
                }
            }

            // Enumerators are not tree elements, so each one's Notes and NotesForValues lists are
            // scanned here. Null lists are skipped.
            foreach (COmtEnumeratedDataType dataType in Fom.EnumeratedDataTypesNode.Children)
            {
                foreach (Enumerator enumerator in dataType.Enumerations)
                {
                    foreach (KeyValuePair<string, BindingList<COmtNote>> kvp in enumerator.Notes)
                    {
                        if (kvp.Value != null)
                        {
                            for (int i = 0; i < kvp.Value.Count; i++)
                                if (kvp.Value[i] == node)
                                    kvp.Value.RemoveAt(i--);
                        }
                    }

                    foreach (KeyValuePair<string, BindingList<COmtNote>> kvp in enumerator.NotesForValues)
                    {
                        if (kvp.Value != null)
                        {
                            for (int i = 0; i < kvp.Value.Count; i++)
                                if (kvp.Value[i] == node)
                                    kvp.Value.RemoveAt(i--);
                        }
                    }
                }
            }

            // Fixed record fields carry their own note lists, which are scanned here with null
            // lists skipped.
            foreach (COmtFixedRecDataType dataType in Fom.FixedRecordDataTypesNode.Children)
            {
                foreach (RecordField field in dataType.Fields)
                {
                    foreach (KeyValuePair<string, BindingList<COmtNote>> kvp in field.Notes)
                    {
                        if (kvp.Value != null)
                        {
                            for (int i = 0; i < kvp.Value.Count; i++)
                                if (kvp.Value[i] == node)
                                    kvp.Value.RemoveAt(i--);
                        }
                    }
                }
            }

            // Variant record alternatives are the last place where notes are held. Their lists are
            // cleared in the same way.
            foreach (COmtVariantRecDataType dataType in Fom.VariantRecordDataTypesNode.Children)
            {
                foreach (Alternative alt in dataType.Alternatives)
                {
                    foreach (KeyValuePair<string, BindingList<COmtNote>> kvp in alt.Notes)
                    {
                        if (kvp.Value != null)
                        {
                            for (int i = 0; i < kvp.Value.Count; i++)
                                if (kvp.Value[i] == node)
                                    kvp.Value.RemoveAt(i--);
                        }
                    }
                }
            }
        }
        #endregion
    }
}

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using SimGe.Properties;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtIC class is an OMT element that represents an interaction class; its children are its
    /// parameters and subclasses.
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtIC : COmtClass
    {
        #region .NET Class Properties

        /// <summary>
        /// Dimensions property.
        /// </summary>
        [DataMember]
        public ObservableCollection<COmtDimension> Dimensions { get; set; }

        /// <summary>
        /// Notes of each dimension, keyed by the dimension object.
        /// </summary>
        [DataMember]
        public Dictionary<COmtDimension, BindingList<COmtNote>> NotesForDimensions { get; set; }

        /// <summary>
        /// Transportation property; null until one of the FOM's transportations is chosen, which
        /// validation reports.
        /// </summary>
        [DataMember]
        public COmtTransportation Transportation { get; set; }

        /// <summary>
        /// Order property.
        /// </summary>
        [DataMember]
        public OmtOrderType Order { get; set; }

        /// <summary>
        /// RoutingSpace property, used by HLA 1.3 FED files.
        /// </summary>
        [DataMember]
        public COmtRoutingSpace RoutingSpace { get; set; }

        #endregion
        #region Constructor

        /// <summary>
        /// COmtIC class constructor.
        /// </summary>
        public COmtIC()
            : base()
        {
            NodeType = OmtNodeTypes.interactionClass;
            Name = "NewInteractionClass";
            Dimensions = new ObservableCollection<COmtDimension>();
            NotesForDimensions = new Dictionary<COmtDimension, BindingList<COmtNote>>();
        }

        #endregion
        #region Validation

        /// <summary>
        /// Like an attribute, an interaction class needs a transportation; null produces the
        /// required-value message.
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                string result = string.Empty;
                switch (propertyName)
                {
                    case @"Name":
                        result = base["Name"];
                        break;
                    case @"Transportation":
                        if (Transportation == null)
                            result = Strings.ValidationError1;
                        break;
                }
                return result;
            }
        }

        #endregion
    }
}

using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// COmtSwitch class is an OMT element that holds the RTI switches of the object model. The
    /// member names are those of the FDD switch elements.
    /// </summary>
    [DataContract(IsReference = true)]
    public class COmtSwitch : COmtElement
    {
        #region .NET Class Properties

        [DataMember]
        public bool autoProvide { get; set; }

        [DataMember]
        public bool conveyRegionDesignatorSets { get; set; }

        [DataMember]
        public bool conveyProducingFederate { get; set; }

        [DataMember]
        public bool attributeScopeAdvisory { get; set; }

        [DataMember]
        public bool attributeRelevanceAdvisory { get; set; }

        [DataMember]
        public bool objectClassRelevanceAdvisory { get; set; }

        [DataMember]
        public bool interactionRelevanceAdvisory { get; set; }

        [DataMember]
        public bool serviceReporting { get; set; }

        [DataMember]
        public bool exceptionReporting { get; set; }

        [DataMember]
        public bool delaySubscriptionEvaluation { get; set; }

        [DataMember]
        public ResignAction automaticResignAction { get; set; }

        #endregion
        #region Constructor

        /// <summary>
        /// COmtSwitch class constructor. The switches start off; the MIM sets them.
        /// </summary>
        public COmtSwitch()
            : base()
        {
            NodeType = OmtNodeTypes.Switch;
            Name = "Switch";
            Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";
        }

        #endregion
    }
}

/*
 * Defines the value sets the object-model code chooses from, one enum per property, each holding
 * only plain named constants. No member is given an explicit number, so each constant takes its
 * position counted from zero, and inserting or reordering names shifts every later value.
 */
using System;

namespace SimGe.ObjectModel
{
    /// <summary>
    /// Simple is 0 and VariantRecord is 4 here, while the same names reappear in OmtNodeTypes at
    /// other values.
    /// </summary>
    public enum DataTypeKind
    {
        Simple,
        Enumerated,
        Array,
        FixedRecord,
        VariantRecord        
    }

    public enum OmtElementTypes
    {
        UserDefined,
        BuiltIn,
        Mom,
        Mim
    }

    public enum OmtEndianType
    {
        Big,
        Little
    }

    /// <summary>
    /// Member names keep their mixed casing, which ToString output shows and a case-sensitive
    /// Enum.Parse by name must match exactly. Simple here is 18 (METADATA is 0 through Service at
    /// 17), so casting a DataTypeKind to this enum by number would not land on the same name.
    /// </summary>
    public enum OmtNodeTypes
    {
        METADATA,
        IDENTIFICATION,
        ROUTINGSPACE,
        DIMENSION,
        objectClass,
        attribute,
        interactionClass,
        parameter,
        basicDataRepresentation,
        TIMEREPRESENTATION,
        Tag,
        Sync,
        Transportation,
        UpdateRate,
        Switch,
        Note,
        DataType,
        Service,
        Simple,
        Enumerated,
        Array,
        FixedRecord,
        VariantRecord             
    }

    public enum OmtOrderType
    {
        Receive,
        TimeStamp
    }

    public enum OmtOwnershipType
    {
        Divest,
        Acquire,
        DivestAcquire,
        NoTransfer
    }

    public enum OmtPSTypes
    {
        Publish,
        Subscribe,
        PublishSubscribe,
        Neither
    }

    public enum OmtReferenceType
    {
        Standalone,
        Dependency,
        ComposedFrom,
        Other
    }

    public enum OmtSwitchType
    {
        autoProvide,
        conveyRegionDesignatorSets,
        conveyProducingFederate,
        attributeScopeAdvisory,
        attributeRelevanceAdvisory,
        objectClassRelevanceAdvisory,
        interactionRelevanceAdvisory,
        serviceReporting,
        exceptionReporting,
        delaySubscriptionEvaluation,
        automaticResignAction
    }

    public enum OmtSyncCapability
    {
        Register,
        Achieve,
        RegisterAchieve,
        NoSynch,
        NA
    }

    public enum OmtTagsType
    {
        updateReflectTag,
        sendReceiveTag,
        deleteRemoveTag,
        divestitureRequestTag,
        divestitureCompletionTag,
        acquisitionRequestTag,
        requestUpdateTag
    }

    public enum OmtTimeCategory
    {
        timeStamp,
        lookahead
    }

    public enum OmtTransportationReliability
    {
        Reliable,
        BestEffort
    }

    /// <summary>
    /// Unlike OmtTransportationReliability, these names carry a prefix, so the two enums do not map
    /// onto each other by name.
    /// </summary>
    public enum OmtTransportationType
    {
        HLAbestEffort,
        HLAreliable
    }

    public enum OmtType
    {
        FOM,
        SOM
    }

    public enum OmtUpdateType
    {
        Static,
        Periodic,
        Conditional,
        /// <summary>
        /// NA is 3 here but 4 in OmtSyncCapability, so the same name does not share a number across
        /// the two enums.
        /// </summary>
        NA
    }

    public enum PhoneType
    {
        Business,
        Home,
        Mobile,
        BusinessFax,
        HomeFax,
        Other
    }

    public enum ResignAction
    {
        UnconditionallyDivestAttributes,
        DeleteObjects,
        CancelPendingOwnershipAcquisitions,
        DeleteObjectsThenDivest,
        CancelThenDeleteThenDivest,
        NoAction
    }
}

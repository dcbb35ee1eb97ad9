namespace SimGe.Global
{
    /// <summary>
    /// Positions of the tables in the table editor of FomView, in the order of its tabs.
    /// </summary>
    public enum OMTTabs
    {
        FEDERATION_TAB = 0,
        OBJECT_CLASSES_TAB = 1,
        INTERACTION_CLASSES_TAB = 2,
        ATTRIBUTES_TAB = 3,
        PARAMETERS_TAB = 4,
        DIMENSIONS_TAB = 5,
        TIMES_TAB = 6,
        TAGS_TAB = 7,
        SYNCS_TAB = 8,
        TRANS_TAB = 9,
        SWITCHES_TAB = 10,
        UPDATES_TAB = 11,
        DATA_TYPES_TAB = 12,
        NOTES_TAB = 13,
        SERVICES_TAB = 14,
        SPACES_TAB = 15,
    }
}

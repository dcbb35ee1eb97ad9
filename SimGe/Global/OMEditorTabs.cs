namespace SimGe.Global
{
    /// <summary>
    /// Positions of the tabs of the object model editor (tabControl_FomEditor in FomView); the
    /// table editor is the first tab, at 0.
    /// </summary>
    public enum OMEditorTabs
    {
        FED_TAB = 1,
        FDD_TAB = 2,
    }
}

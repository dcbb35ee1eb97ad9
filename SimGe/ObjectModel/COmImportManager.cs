namespace SimGe.ObjectModel
{
    /// <summary>
    /// Base of the object model importers and exporters (FDD and FED): the tree being built or
    /// written and the text of the file.
    /// </summary>
    public abstract class COmImportManager
    {
        /// <summary>
        /// Gets or sets the object model tree that is imported into or exported from.
        /// </summary>
        protected COmt OmParseTree { get; set; }

        /// <summary>
        /// Gets or sets the text of the last file read or document written.
        /// </summary>
        public string OmText { get; set; }
    }
}

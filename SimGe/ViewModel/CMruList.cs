using System.Collections.ObjectModel;

namespace SimGe.ViewModel
{
    /// <summary>
    /// The recently used project files, the latest first, each file once.
    /// </summary>
    public class CMruList : ObservableCollection<string>
    {
        /// <summary>
        /// Puts the file first, moving it there if it is already listed.
        /// </summary>
        public void InsertFile(string path)
        {
            Remove(path);
            Insert(0, path);
        }

        /// <summary>
        /// Drops the file from the list.
        /// </summary>
        public void RemoveFile(string path)
        {
            Remove(path);
        }
    }
}

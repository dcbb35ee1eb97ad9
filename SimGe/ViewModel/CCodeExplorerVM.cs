/*
 * Explorer panel view model that exposes a caller-supplied collection of code group view models
 * under the code explorer title.
 */
using System.Collections.ObjectModel;
using SimGe.Properties;

namespace SimGe.ViewModel
{
    public class CCodeExplorerVM : CExplorerVM
    {

                #region Code Viewers
        readonly ObservableCollection<CCodeGroupVM> _codeViewers;

        public ObservableCollection<CCodeGroupVM> CodeGroups
        {
            get { return _codeViewers; }
        }
        #endregion


        public CCodeExplorerVM(ObservableCollection<CCodeGroupVM> codeViewers)
        {
            // The collection is stored by reference, so groups the caller adds or removes later
            // appear through CodeGroups.
            _codeViewers = codeViewers;
            this.DisplayName = Strings.ExplorerTitle_CodeExplorer;
        }
    }
}

using System.Collections.ObjectModel;
using SimGe.ObjectModel;
using SimGe.Properties;

namespace SimGe.ViewModel
{
    /// <summary>
    /// Shows the FOMs of the object model as trees of their elements; the collection is the
    /// model's own, so added and removed FOMs show here.
    /// </summary>
    public class CFomExplorerVM : CExplorerVM
    {
        public ObservableCollection<COmt> Foms { get; private set; }

        public CFomExplorerVM(SmgOm om)
        {
            Foms = om.Foms;
            DisplayName = Strings.ExplorerTitle_FomExplorer;
        }
    }
}

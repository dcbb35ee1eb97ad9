/*
 * Represents a routing space node that groups dimensions in its own observable collection, created
 * empty so dimensions can be added at once.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace SimGe.ObjectModel
{
    [DataContract(IsReference = true)]
    public class COmtRoutingSpace : COmtElement
    {
        [DataMember]
        public ObservableCollection<COmtDimension> Dimensions{ get; set; }

        public COmtRoutingSpace()
        {
            NodeType = OmtNodeTypes.ROUTINGSPACE;
            Image = "/SimGe;component/Resources/OmtChildUserDefined16.png";

            Dimensions = new ObservableCollection<COmtDimension>();
        }
    }
}

/*
 * Holds a federation and its list of federate applications as a data contract. Both members are
 * created empty whenever an instance is constructed or deserialized.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using SimGe.ObjectModel;

namespace SimGe.Fam
{
    /// <summary>
    /// IsReference = true preserves object identity in the serialized graph, so an object
    /// referenced twice is written once.
    /// </summary>
    [DataContractAttribute(IsReference = true)]
    public class CFam
    {
         [DataMemberAttribute()]
         public  CFederation FedExec { get; set; }
         [DataMemberAttribute()]
         public ObservableCollection<CFederateApplication> FederateApplications { get; set; }

        public CFam()
        {
            constructorInitialization();
        }

        private void constructorInitialization()
        {
            FedExec = new CFederation();
            FederateApplications = new ObservableCollection<CFederateApplication>();
        }

        [OnDeserializing]
        public void OnDeserializing(StreamingContext ctx)
        {
            // The data contract serializer does not run constructors, so this callback sets the
            // defaults before stored members overwrite them.
            constructorInitialization();
        }
    }
}

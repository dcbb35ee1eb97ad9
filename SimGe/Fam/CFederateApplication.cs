/*
 * Describes one federate application. Its name, notes and SOM id are serialized, while the Som
 * object itself is not and starts null.
 */
using System.Runtime.Serialization;

using SimGe.ObjectModel;

namespace SimGe.Fam
{
    [DataContractAttribute(IsReference = true)]
    public class CFederateApplication
    {
        /// <summary>
        /// Not a data member, so after loading only SomId is set and Som is null.
        /// </summary>
        public COmt Som { get; set; }

        [DataMemberAttribute()]
        public int SomId { get; set; }
        [DataMemberAttribute()]
        public string Name { get; set; }
        [DataMemberAttribute()]
        public string Notes { get; set; }

        public CFederateApplication()
        {
            constructorInitialization();
        }

        private void constructorInitialization()
        {
            // New and deserialized instances both start as TestFd, and a stored Name replaces that
            // value.
            Name = "TestFd";
            Notes = "";

            Som = null;
        }

        [OnDeserializing]
        public void OnDeserializing(StreamingContext ctx)
        {
            constructorInitialization();
        }
    }
}

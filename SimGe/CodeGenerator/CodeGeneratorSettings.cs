using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Text.RegularExpressions;
using SimGe.Properties;

namespace SimGe.CodeGenerator
{
    /// <summary>
    /// Definition of Code Generation Settings
    /// </summary>
    public class CodeGeneratorSettings : IDataErrorInfo
    {
        /// <summary>
        /// Must pass the identifier check in the indexer; it becomes the generated namespace and,
        /// with ".Som" appended, the object-model namespace.
        /// </summary>
        public string NameSpace { get; set; }
        /// <summary>
        /// Only negative values are rejected, so zero is a valid indent.
        /// </summary>
        public int IndentSize { get; set; }
        public string Email { get; set; }
        public string Copyright { get; set; }

        /// <summary>
        /// Each flag below decides whether one service group of callback overrides is written into
        /// the federate class.
        /// </summary>
        public bool IsFMenabled { get; set; }
        public bool IsDMenabled { get; set; }
        public bool IsOMenabled { get; set; }
        public bool IsOwMenabled { get; set; }
        public bool IsDDMenabled { get; set; }
        public bool IsTMenabled { get; set; }

        /// <summary>
        /// Starts empty and is not validated here; an empty name still yields "_Generated.cs" and a
        /// class named just "C".
        /// </summary>
        public string ProjectName { get; set; }
        public string Path { get; set; }

        public string FederateClassFileName
        {
            // For a project named "Tank" this gives "Tank_Generated.cs".
            get { return ProjectName + "_Generated.cs"; }
        }

        public string FederateClassName
        {
            // The "C" prefix keeps the class name from starting with a digit; the name is a valid
            // identifier only if the project name itself is a valid identifier tail.
            get { return "C" + ProjectName; }
        }

        public string SomFileName
        {
            // Fixed name, so every project writes its object model to the same file name in its
            // output folder.
            get { return "FederateSom.cs"; }
        }

        public string SomClassName
        {
            // The federate generator hard-codes "FederateSom" in its declaration and constructor,
            // so changing this alone breaks the generated federate.
            get { return "FederateSom"; }
        }

        public string SimMngFileName
        {
            get { return "SimulationManager.cs"; }
        }

        public string SimMngClassName
        {
            get { return "CSimulationManager"; }
        }

        /// <summary>
        /// The constructor used to initialize the member variables with default settings.
        /// </summary>
        public CodeGeneratorSettings()
        {
            // Empty strings rather than null so the computed file and class names concatenate
            // without null checks.
            ProjectName = "";
            Path = "";
            IsFMenabled = true;
            IsDMenabled = true;
            IsOMenabled = true;
            IsOwMenabled = true;
            IsDDMenabled = true;            
            // Time Management is the only group off by default; it has no block in the federate
            // generator, so this flag writes nothing either way.
            IsTMenabled = false;
            IndentSize = 2;
            Email = "";
            Copyright = "";
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Gets an error message  if there is any, indicating what is wrong with this object.
        /// </summary>
        public string Error
        {
            // Builds one comma-separated message from every property's indexer result, or null
            // when all are valid, as IDataErrorInfo expects.
            get 
            {
                StringBuilder errorMessage = new StringBuilder();

                // iterate over all of the properties of this object
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
                // Properties the indexer does not check return an empty string and add nothing.
                foreach (PropertyDescriptor property in properties)
                {
                    // if there is an error with for this property then add it to the error message
                    string propertyError = this[property.Name];

                    // Relies on the indexer never returning null; a null would count as an error
                    // and append nothing visible.
                    if (propertyError != string.Empty)
                    {
                        // The separator is added only before the second and later messages, e.g.
                        // "A, B".
                        errorMessage.Append((errorMessage.Length != 0 ? ", " : "") + propertyError);
                    }
                }

                // if there were errors then return the error message
                if (errorMessage.Length != 0)
                {
                    return errorMessage.ToString();
                }

                // there were no errors so return null
                return null;                
            }
        }

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        /// <param name="propertyName">The name of the propoerty whose error message to get.</param>
        public virtual string this[string propertyName]
        {
            // Returns an empty string, never null, for a valid value or an unchecked property
            // name.
            get
            {
                // Init variable(s)
                string result = string.Empty;

                // use the property name to find out which property is getting evaluated
                switch (propertyName)
                {
                    case "NameSpace":
                        // First character must be a letter or underscore; the rest letters, digits
                        // or underscores, so dots and nested namespaces such as "A.B" are
                        // rejected.
                        string start = @"^[A-Z_a-z]";
                        string everything_else = @"[a-zA-Z0-9_]";
                        string reg = start + "(" + everything_else + ")*$";
                        Regex regex = new Regex(reg);

                            // Null and empty get their own message before the pattern is tried,
                            // since the pattern would also fail them.
                            if (string.IsNullOrEmpty(NameSpace))
                                result = Strings.ValidationError1;
                            else if (!regex.IsMatch(NameSpace))
                                result = Strings.ValidationError11;
                        break;

                        case "IndentSize":
                            // Zero is accepted; only negatives report an error.
                            if(IndentSize < 0)
                                result = Strings.ValidationError12;

                        break;
                }
                // return the error message if there was one, otherwise return empty string
                return result;

            }
        }

        #endregion
    }
}

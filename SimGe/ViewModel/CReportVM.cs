/*
 * Builds a plain-text report of one FOM on demand. RefreshReport writes the identification fields
 * first. It then walks the object and interaction class trees through the recursive writeClasses,
 * and after that each data type container. The whole text is published at once through the Report
 * setter, which notifies bindings only when the text changed. typeName writes an empty name for a
 * missing data type instead of throwing. Nothing is rebuilt automatically: the text stays as it
 * was until RefreshReport is called again.
 */
using System;
using System.Linq;
using System.Text;
using SimGe.ObjectModel;
using SimGe.Properties;

namespace SimGe.ViewModel
{
    /// <summary>
    /// A text report of one FOM: its identification, its object classes with their attributes,
    /// its interaction classes with their parameters and its data types.
    /// </summary>
    public class CReportVM : CWorkspaceVM
    {
        readonly COmt _fom;
        string _Report;

        /// <summary>
        /// Gets the report text; empty until RefreshReport runs.
        /// </summary>
        public string Report
        {
            get { return _Report; }
            private set
            {
                // Equal text raises no PropertyChanged, so refreshing an unchanged FOM does not
                // redraw the view.
                if (value != _Report)
                {
                    _Report = value;
                    OnPropertyChanged("Report");
                }
            }
        }

        public CReportVM(COmt fom)
        {
            _fom = fom;
            // Starts as empty, not null, so Report reads as an empty string before the first
            // RefreshReport.
            _Report = "";
            // The FOM's name is read once here, so renaming the FOM later does not retitle the
            // tab.
            DisplayName = Strings.WorkspaceTitle_Report + " (" + fom.Name + ")";
        }

        /// <summary>
        /// Builds the report again from the current state of the FOM.
        /// </summary>
        public void RefreshReport()
        {
            StringBuilder report = new StringBuilder();
            report.AppendLine("Object Model Identification");
            report.AppendLine("  Name: " + _fom.Name);
            report.AppendLine("  Type: " + _fom.Type);
            report.AppendLine("  Version: " + _fom.Version);
            report.AppendLine("  Modification date: " + _fom.ModificationDate.ToString("yyyy-MM-dd"));
            report.AppendLine("  Security classification: " + _fom.SecurityClassification);
            report.AppendLine("  Purpose: " + _fom.Purpose);
            report.AppendLine("  Application domain: " + _fom.ApplicationDomain);
            report.AppendLine("  Description: " + _fom.Description);
            report.AppendLine();
            report.AppendLine("Object Classes");
            // Depth 1 indents the roots by two spaces under the heading, and each nested level
            // adds two more.
            writeClasses(report, _fom.ObjectsNode, 1);
            report.AppendLine();
            report.AppendLine("Interaction Classes");
            writeClasses(report, _fom.InteractionsNode, 1);
            report.AppendLine();
            report.AppendLine("Data Types");
            // Each foreach casts every child to the named type, so a container holding any other
            // element type stops the report with an InvalidCastException.
            foreach (COmtBasicDataRepresentation basic in _fom.BasicDataRepresentationsNode.Children)
                report.AppendLine("  basic " + basic.Name + ": " + basic.Size + " bits, " + basic.Endian + " endian");
            foreach (COmtSimpleDataType simple in _fom.SimpleDataTypesNode.Children)
                report.AppendLine("  simple " + simple.Name + ": " + simple.RepresentationName);
            foreach (COmtEnumeratedDataType enumerated in _fom.EnumeratedDataTypesNode.Children)
                report.AppendLine("  enumerated " + enumerated.Name + ": " + string.Join(", ", enumerated.Enumerations.Select(e => e.Name)));
            foreach (COmtArrayDataType array in _fom.ArrayDataTypesNode.Children)
                report.AppendLine("  array " + array.Name + ": " + typeName(array.DataType) + " [" + array.Cardinality + "]");
            foreach (COmtFixedRecDataType record in _fom.FixedRecordDataTypesNode.Children)
                report.AppendLine("  fixed record " + record.Name + ": " + string.Join(", ", record.Fields.Select(f => f.Name + " " + typeName(f.DataType))));
            foreach (COmtVariantRecDataType record in _fom.VariantRecordDataTypesNode.Children)
                report.AppendLine("  variant record " + record.Name + ": " + string.Join(", ", record.Alternatives.Select(a => a.Name + " " + typeName(a.DataType))));
            // Assigned once at the end, so bindings see either the old report or the complete new
            // one.
            Report = report.ToString();
        }

        /// <summary>
        /// Writes the classes under the node, each with its attributes or parameters, indented by
        /// depth.
        /// </summary>
        void writeClasses(StringBuilder report, COmtElement node, int depth)
        {
            // Two spaces per level: with the test car model, HLAobjectRoot at depth 1 gets 2
            // spaces, Car at depth 2 gets 4 and its attribute Speed gets 6.
            string indent = new String(' ', 2 * depth);
            foreach (COmtElement child in node.Children)
            {
                // Nodes of any other type write nothing, and their children are not visited.
                switch (child.NodeType)
                {
                    case OmtNodeTypes.objectClass:
                    case OmtNodeTypes.interactionClass:
                        report.AppendLine(indent + child.Name + " (" + ((COmtClass)child).PS + ")");
                        // The recursion lists a class's attributes or parameters and its
                        // subclasses beneath it, in child order, one level deeper.
                        writeClasses(report, child, depth + 1);
                        break;
                    case OmtNodeTypes.attribute:
                        COmtAttribute attribute = (COmtAttribute)child;
                        // A missing transportation is written as an empty field, so the
                        // comma-separated columns keep their positions.
                        report.AppendLine(indent + "attribute " + attribute.Name + ": " + typeName(attribute.DataType) + ", " + attribute.UpdateType
                                          + ", " + (attribute.Transportation == null ? "" : attribute.Transportation.Name) + ", " + attribute.Order);
                        break;
                    case OmtNodeTypes.parameter:
                        report.AppendLine(indent + "parameter " + child.Name + ": " + typeName(((COmtParameter)child).DataType));
                        break;
                }
            }
        }

        static string typeName(COmtDataType dataType)
        {
            // A null data type yields an empty name instead of throwing.
            return dataType == null ? "" : dataType.Name;
        }
    }
}

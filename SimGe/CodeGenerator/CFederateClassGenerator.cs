using System;
using System.Linq;
using SimGe.ObjectModel;
using System.Windows;

namespace SimGe.CodeGenerator
{
    /// <summary>
    /// C# Federate Class Generator derived from the Base Code Generator
    /// </summary>
    public class CFederateClassGenerator : CCodeGenerator
    {
        /// <summary>
        /// Writes a partial federate class holding the object model and override stubs for each
        /// enabled service group.
        /// </summary>
        public CFederateClassGenerator(CodeGeneratorSettings _settings)
            : base(_settings)
        {
        }

        /// <summary>
        /// The method to generate the C# source code of the federate class from a SOM instance.
        /// </summary>
        /// <param name="_ParseTree">The parse tree of the SOM instance</param>
        /// <returns>The generated C# source code</returns>
        public CCodeFile Generate(COmtElement _ParseTree)
        {
            // Any failure reaches the caller, which reports it.
            try
            {
                //Add a new source file
                CCodeFile file = new CCodeFile(settings.FederateClassFileName);

                // We need to add a header to our code file.  This will describe the generated code
                string description = "/// <summary>" + Environment.NewLine +
                "/// The application specific federate that is extended from the Generic Federate Class of RACoN API" + Environment.NewLine +
                "/// </summary>";
                generateHeader(settings.FederateClassName, description);

                // Now we need to import some .net Framework namespaces.
                generateUsingStatements();

                // We need to add in the namespace.
                // in the language of choice(C#), the namespace will surround the federate code
                writer.WriteLine("namespace " + settings.NameSpace);
                writer.OpenBracket();

                // We are now going to add a class.
                writer.WriteLine("public partial class " + settings.FederateClassName + " : RACoN.Federation.CGenericFederate");
                // Open class
                writer.OpenBracket();

                // Generate the public elements of the class

                writer.StartRegion("Declarations");
                // Type name is written as a literal and must match SomClassName.
                writer.WriteLine("public " + settings.NameSpace + ".Som." + "FederateSom Som;");
                writer.EndRegion("Declarations");

                // Generate Constructor of the Federate code
                writer.WriteLine();
                writer.StartRegion("Constructor");
                // The parse tree is passed in but the constructor body does not read it.
                generateConstructor(_ParseTree);
                writer.EndRegion("Constructor");

                // Generate the event handler depending on the service group annotations
                writer.WriteLine();
                writer.StartRegion("Event Handlers");
                    // The inner region must close before the outer one so region markers nest
                    // correctly.
                    writer.StartRegion("Federate Callback Event Handlers");
                    generateFederateCallbackEventHandlers();
                    writer.EndRegion("Federate Callback Event Handlers");
                writer.EndRegion("Event Handlers");

                // close the class
                writer.CloseBracket();

                // close the namespace
                writer.CloseBracket();

                // Saved before the text is copied into the returned file, so a save failure
                // returns no file.
                Save(file.FileName);
                file.SourceCode = writer.ToString();
                return file;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// To generate the construcor of the federate code
        /// </summary>
        /// <param name="_ParseTree">The Parse Tree</param>
        private void generateConstructor(COmtElement _ParseTree)
        {
            // Generate General Information
            writer.WriteLine("public " + settings.FederateClassName + "() : base()");
            writer.OpenBracket();

            writer.Comment("Create and Attach Som to federate");
            // The object model is created and handed to the base class before any callback can use
            // it.
            writer.WriteLine("Som = new " + settings.NameSpace +".Som." + "FederateSom();");
            writer.WriteLine("this.SetSom(Som);");

            // Only a comment is written here; no region code is generated.
            writer.Comment("Create regions manually");

            // Closing bracket also ends the constructor written by generateConstructor.
            writer.CloseBracket(); // end of constructor
        }
            
        /// <summary>
        /// Generates all Event Callback handlers
        /// </summary>
        private void generateFederateCallbackEventHandlers()
        {
            // If the Federation Management service is present
            if (settings.IsFMenabled)
            {
                // Declare Region
                writer.StartRegion("Federation Management Callbacks");

                // Write the callback event handler definitions
                // callback should call the base method first
                // then the generated code is placed below

                // FdAmb_InitiateFederateSaveHandler
                writer.Comment("FdAmb_InitiateFederateSaveHandler");
                // Every stub below has the same shape: an override, a call to the base handler,
                // then a not-implemented exception for the user to replace.
                writer.WriteLine("public override void FdAmb_InitiateFederateSaveHandler(object sender, RACoN.RTILayer.CHlaFederationManagementEventArgs data)");
                writer.OpenBracket();
                
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                // The base handler runs first so the generic federate's handling happens before
                // the exception is thrown.
                writer.WriteLine("base.FdAmb_InitiateFederateSaveHandler(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_InitiateFederateSaveHandler");

                writer.CloseBracket();

                // FdAmb_InitiateFederateRestoreHandler
                writer.Comment("FdAmb_InitiateFederateRestoreHandler");
                writer.WriteLine("public override void FdAmb_InitiateFederateRestoreHandler(object sender, RACoN.RTILayer.CHlaFederationManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_InitiateFederateRestoreHandler(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_InitiateFederateRestoreHandler");

                writer.CloseBracket();

                // FdAmb_ConfirmFederationRestorationRequestHandler
                writer.Comment("FdAmb_ConfirmFederationRestorationRequestHandler");
                writer.WriteLine("public override void FdAmb_ConfirmFederationRestorationRequestHandler(object sender, RACoN.RTILayer.CHlaFederationManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_ConfirmFederationRestorationRequestHandler(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_ConfirmFederationRestorationRequestHandler");
                
                writer.CloseBracket();

                // FdAmb_FederationSaved
                writer.Comment("FdAmb_FederationSaved");
                writer.WriteLine("public override void FdAmb_FederationSaved(object sender, RACoN.RTILayer.CHlaFederationManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_FederationSaved(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_FederationSaved");

                writer.CloseBracket();

                // FdAmb_FederationRestored
                writer.Comment("FdAmb_FederationRestored");
                writer.WriteLine("public override void FdAmb_FederationRestored(object sender, RACoN.RTILayer.CHlaFederationManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_FederationRestored(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_FederationRestored");

                writer.CloseBracket();

                // FdAmb_FederationRestoreBegun
                writer.Comment("FdAmb_FederationRestoreBegun");
                writer.WriteLine("public override void FdAmb_FederationRestoreBegun(object sender, RACoN.RTILayer.CHlaFederationManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_FederationRestoreBegun(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_FederationRestoreBegun");

                writer.CloseBracket();

                // Close Region
                writer.EndRegion("Federation Management Callbacks");
             }

            // If the Declaration Management service is present
            if (settings.IsDMenabled)
            {
                // Declare Region
                writer.StartRegion("Declaration Management Callbacks");

                // FdAmb_StartRegistrationForObjectClassAdvisedHandler
                writer.Comment("Start Registration");
                // Declaration Management handlers take CHlaDeclarationManagementEventArgs; the
                // argument type must match the base method or the override fails to compile.
                writer.WriteLine("public override void FdAmb_StartRegistrationForObjectClassAdvisedHandler(object sender, RACoN.RTILayer.CHlaDeclarationManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_StartRegistrationForObjectClassAdvisedHandler(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_StartRegistrationForObjectClassAdvisedHandler");

                writer.CloseBracket();

                // FdAmb_StopRegistrationForObjectClassAdvisedHandler
                writer.Comment("Stop Registration");
                writer.WriteLine("public override void FdAmb_StopRegistrationForObjectClassAdvisedHandler(object sender, RACoN.RTILayer.CHlaDeclarationManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_StopRegistrationForObjectClassAdvisedHandler(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_StopRegistrationForObjectClassAdvisedHandler");

                writer.CloseBracket();

                // FdAmb_TurnInteractionsOffAdvisedHandler
                writer.Comment("Turn Interactions Off");
                writer.WriteLine("public override void FdAmb_TurnInteractionsOffAdvisedHandler(object sender, RACoN.RTILayer.CHlaDeclarationManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_TurnInteractionsOffAdvisedHandler(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_TurnInteractionsOffAdvisedHandler");

                writer.CloseBracket();

                // FdAmb_TurnInteractionsOnAdvisedHandler
                writer.Comment("Turn Interactions On");
                writer.WriteLine("public override void FdAmb_TurnInteractionsOnAdvisedHandler(object sender, RACoN.RTILayer.CHlaDeclarationManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_TurnInteractionsOnAdvisedHandler(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_TurnInteractionsOnAdvisedHandler");

                writer.CloseBracket();

                // Close Region
                writer.EndRegion("Declaration Management Callbacks");
            }

            // If the Object Management service is present
            if (settings.IsOMenabled)
            {
                // Declare Region
                writer.StartRegion("Object Management Callbacks");

                // FdAmb_ObjectDiscoveredHandler
                writer.Comment("An Object is Discovered");
                // Object Management handlers take CHlaObjectManagementEventArgs.
                writer.WriteLine("public override void FdAmb_ObjectDiscoveredHandler(object sender, RACoN.RTILayer.CHlaObjectManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_ObjectDiscoveredHandler(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_ObjectDiscoveredHandler");

                writer.CloseBracket();

                // FdAmb_ObjectRemovedHandler
                writer.Comment("An Object is Removed");
                writer.WriteLine("public override void FdAmb_ObjectRemovedHandler(object sender, RACoN.RTILayer.CHlaObjectManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_ObjectRemovedHandler(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_ObjectRemovedHandler");

                writer.CloseBracket();

                // FdAmb_AttributeValueUpdateRequestedHandler
                writer.Comment("Attribute Value Update is Requested");
                writer.WriteLine("public override void FdAmb_AttributeValueUpdateRequestedHandler(object sender, RACoN.RTILayer.CHlaObjectManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_AttributeValueUpdateRequestedHandler(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_AttributeValueUpdateRequestedHandler");

                writer.CloseBracket();

                // FdAmb_ObjectAttributesReflectedHandler
                writer.Comment("Reflect Object Attributes");
                writer.WriteLine("public override void FdAmb_ObjectAttributesReflectedHandler(object sender, RACoN.RTILayer.CHlaObjectManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_ObjectAttributesReflectedHandler(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_ObjectAttributesReflectedHandler");

                writer.CloseBracket();

                //FdAmb_InteractionReceivedHandler 
                writer.Comment("Interaction Received");
                // The interaction handler is written in the Object Management group but takes
                // CHlaInteractionEventArgs instead.
                writer.WriteLine("public override void FdAmb_InteractionReceivedHandler(object sender, RACoN.RTILayer.CHlaInteractionEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_InteractionReceivedHandler(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_InteractionReceivedHandler");

                writer.CloseBracket();

                // Close Region
                writer.EndRegion("Object Management Callbacks");
             }

            // If the Ownership Management service is present
            if (settings.IsOwMenabled)
            {
                // Declare Region
                writer.StartRegion("Ownership Management Callbacks");

                // FdAmb_AttributeOwnershipAssumptionRequested
                writer.Comment("FdAmb_AttributeOwnershipAssumptionRequested");
                // Unlike the other groups, most Ownership Management method names here end without
                // "Handler"; they must match the base class names exactly to compile as overrides.
                writer.WriteLine("public override void FdAmb_AttributeOwnershipAssumptionRequested(object sender, RACoN.RTILayer.CHlaOwnershipManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_AttributeOwnershipAssumptionRequested(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_AttributeOwnershipAssumptionRequested");

                writer.CloseBracket();

                // FdAmb_AttributeOwnershipAcquisitionCancellationConfirmed
                writer.Comment("FdAmb_AttributeOwnershipAcquisitionCancellationConfirmed");
                writer.WriteLine("public override void FdAmb_AttributeOwnershipAcquisitionCancellationConfirmed(object sender, RACoN.RTILayer.CHlaOwnershipManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_AttributeOwnershipAcquisitionCancellationConfirmed(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_AttributeOwnershipAcquisitionCancellationConfirmed");

                writer.CloseBracket();

                // FdAmb_AttributeOwnershipUnavailable
                writer.Comment("FdAmb_AttributeOwnershipUnavailable");
                writer.WriteLine("public override void FdAmb_AttributeOwnershipUnavailable(object sender, RACoN.RTILayer.CHlaOwnershipManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_AttributeOwnershipUnavailable(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_AttributeOwnershipUnavailable");

                writer.CloseBracket();

                // FdAmb_AttributeOwnershipDivestitureNotified
                writer.Comment("FdAmb_AttributeOwnershipDivestitureNotified");
                writer.WriteLine("public override void FdAmb_AttributeOwnershipDivestitureNotified(object sender, RACoN.RTILayer.CHlaOwnershipManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_AttributeOwnershipDivestitureNotified(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_AttributeOwnershipDivestitureNotified");

                writer.CloseBracket();

                // FdAmb_AttributeOwnershipAcquisitionNotified
                writer.Comment("FdAmb_AttributeOwnershipAcquisitionNotified");
                writer.WriteLine("public override void FdAmb_AttributeOwnershipAcquisitionNotified(object sender, RACoN.RTILayer.CHlaOwnershipManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_AttributeOwnershipAcquisitionNotified(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_AttributeOwnershipAcquisitionNotified");

                writer.CloseBracket();

                // FdAmb_AttributeOwnershipInformed
                writer.Comment("FdAmb_AttributeOwnershipInformed");
                writer.WriteLine("public override void FdAmb_AttributeOwnershipInformed(object sender, RACoN.RTILayer.CHlaOwnershipManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_AttributeOwnershipInformed(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_AttributeOwnershipInformed");

                writer.CloseBracket();

                // FdAmb_AttributeOwnershipReleaseRequestedHandler
                writer.Comment("FdAmb_AttributeOwnershipReleaseRequestedHandler");
                // This last one does end in "Handler", matching its base name.
                writer.WriteLine("public override void FdAmb_AttributeOwnershipReleaseRequestedHandler(object sender, RACoN.RTILayer.CHlaOwnershipManagementEventArgs data)");
                writer.OpenBracket();
                // Call the base class handler if there is any
                writer.Comment("Call the base class handler");
                writer.WriteLine("base.FdAmb_AttributeOwnershipReleaseRequestedHandler(sender, data);");
                writer.WriteLine();
                // generate not implemented error for this method
                writer.ThrowNotImplementedException("FdAmb_AttributeOwnershipReleaseRequestedHandler");

                writer.CloseBracket();
            
                // Close Region
                writer.EndRegion("Ownership Management Callbacks");
            }
        }        
    }
}

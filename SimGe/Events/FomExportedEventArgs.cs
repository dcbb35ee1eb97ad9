/*
 * Event arguments that carry a single FomExportedType value, supplied through the constructor.
 */
using System;

namespace SimGe.Events
{
    public class FomExportedEventArgs : EventArgs
    {
        public FomExportedType Type;

        public FomExportedEventArgs(FomExportedType type)
        {
            Type = type;
        }
    }
}

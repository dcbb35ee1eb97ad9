/*
 * Event data carrying a FOM object model, settable only through the constructor.
 */
using System;

using SimGe.ObjectModel;

namespace SimGe.Events
{
    public class FomEventArgs : EventArgs
    {
        public FomEventArgs(COmt fom)
        {
            Fom = fom;
        }

        public COmt Fom
        {
            get;
            private set;
        }
    }
}

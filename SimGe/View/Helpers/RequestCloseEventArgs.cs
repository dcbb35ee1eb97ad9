/*
 * Event data that carries a dialog result, set once in the constructor and read-only afterwards.
 */
using System;

namespace SimGe.View.Helpers
{
    public class RequestCloseEventArgs : EventArgs
    {
        public bool DialogResult { get; private set; }

        public RequestCloseEventArgs(bool dialogResult)
        {
            this.DialogResult = dialogResult;
        }
    }
}

/*
 * Event data with a single public, writable MimSuppressed flag set at construction.
 */
using System;

namespace SimGe.Events
{
    public class MimSuppressedEventArgs: EventArgs
    {
        public Boolean MimSuppressed;

        public MimSuppressedEventArgs(Boolean val)
        {
            MimSuppressed = val;
        }
    }
}

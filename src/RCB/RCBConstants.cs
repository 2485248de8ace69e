/*
 * Declares a date-supplying delegate type and the two editor button kinds.
 */
using System;
using System.Linq;
using Jalvanix.DexToNET;

namespace RCB
{
    public delegate DateTime GetDefaultDateHandler();
    public enum EditorButtonType
    {
        Lookup,
        Expansion
    }

}

namespace RCB.DataAccess
{
    using System;


    /// <summary>
    /// Alphanumeric is 3, the same bits as LeftJustify | Uppercase, so a HasFlag test for it also
    /// matches that pair.
    /// </summary>
    [Flags]
    public enum FormatOptions
    {
        Alphanumeric = 3,                
        Empty = 0,
        LeftJustify = 1,
        NumericOnly = 4,
        Uppercase = 2,
        // The names the forms use: the first two are the values above under another name.
        UpperCase = Uppercase,
        AnyCase = Empty,
        IncludeDashes = 8,
        AlignRight = 16
    }
}

/*
 * Declares four seek positions valued zero through three in declaration order.
 */
namespace RCB.DataAccess
{
    public enum SeekType
    {
        First,
        Last,
        Next,
        Previous
    }
}

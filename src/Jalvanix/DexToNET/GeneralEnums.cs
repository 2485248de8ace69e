/*
 * Defines three enums whose members take default values counting up from zero.
 */
namespace Jalvanix.DexToNET
{
    public enum GetDataMode
    {
        GetAll,
        GetRange
    }

    public enum DataOrder
    {
        Ascending,
        Descending
    }

    public enum DexValueState
    {
        ValueEmpty,
        ValueFilled,
        ValueSet
    }
}

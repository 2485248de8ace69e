/*
 * Lists the item-description display options as typed values on Int16 codes 1 to 5, each with its
 * text from Messages, and converts Int16 or Int32 codes back to them. There is no member for code
 * 0, so a zero read from storage throws InvalidCastException like any code outside 1 to 5.
 */
using System;
using System.Reflection;
using LannoTro.GPFramework;

namespace RCB.DataAccess
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class ItemDescription : ExtEnumValue<ItemDescription, Int16>, IComparable
    {
        private ItemDescription(Int16 value, String name, String description) : base(value, name, description) { }

        public static ItemDescription ItemDescID                    { get { return GetInstance(1, "ItemDescID", Messages.ItemDescID); } }
        public static ItemDescription ItemDescBD                    { get { return GetInstance(2, "ItemDescBD", Messages.ItemDescBD); } }
        public static ItemDescription ItemDescIDBD                  { get { return GetInstance(3, "ItemDescIDBD", Messages.ItemDescIDBD); } }
        public static ItemDescription ItemDescSD                    { get { return GetInstance(4, "ItemDescSD", Messages.ItemDescSD); } }
        public static ItemDescription ItemDescIDSD                  { get { return GetInstance(5, "ItemDescIDSD", Messages.ItemDescIDSD); } }

        public static explicit operator ItemDescription(Int16 value)
        {
            switch (value)
            {
                case 1: return ItemDescription.ItemDescID;
                case 2: return ItemDescription.ItemDescBD;
                case 3: return ItemDescription.ItemDescIDBD;
                case 4: return ItemDescription.ItemDescSD;
                case 5: return ItemDescription.ItemDescIDSD;
            }

            throw new InvalidCastException();
        }

        /// <summary>
        /// Narrows to Int16 and then uses the switch; in an unchecked context 65540 becomes 4 and
        /// returns ItemDescSD.
        /// </summary>
        public static explicit operator ItemDescription(Int32 value)
        {
            return (ItemDescription)(Int16)value;
        }
    }
}

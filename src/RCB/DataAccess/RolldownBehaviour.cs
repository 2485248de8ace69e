/*
 * Defines the rolldown choices, NoRolldown at 0, AutomaticRolldown at 1 and PromptUser at 2, as
 * typed values with Messages text, and maps stored Int16 or Int32 codes back to them.
 */
using System;
using LannoTro.GPFramework;
using System.Reflection;

namespace RCB.DataAccess
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    public sealed class RolldownBehaviour : ExtEnumValue<RolldownBehaviour, Int16>
    {
        private RolldownBehaviour(Int16 value, String name, String description) : base(value, name, description) { }

        public static RolldownBehaviour NoRolldown             { get { return GetInstance(0, "NoRolldown",             Messages.RolldownBehaviourNoRolldown); } }
        public static RolldownBehaviour AutomaticRolldown      { get { return GetInstance(1, "AutomaticRolldown",      Messages.RolldownBehaviourAutomaticRolldown); } }
        public static RolldownBehaviour PromptUser             { get { return GetInstance(2, "PromptUser",             Messages.RolldownBehaviourPromptUser); } }

        public static explicit operator RolldownBehaviour(Int16 value)
        {
            switch (value)
            {
                // A zero code maps to NoRolldown, so a default zero in storage reads as no
                // rolldown rather than failing.
                case 0: return RolldownBehaviour.NoRolldown;
                case 1: return RolldownBehaviour.AutomaticRolldown;
                case 2: return RolldownBehaviour.PromptUser;
            }

            // Codes outside 0 to 2, such as 3, throw InvalidCastException.
            throw new InvalidCastException();
        }

        public static explicit operator RolldownBehaviour(Int32 value)
        {
            return (RolldownBehaviour)(Int16)value;
        }
    }
}

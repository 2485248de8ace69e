using System;
using System.Collections.Generic;
using System.Reflection;

namespace LannoTro.GPFramework
{
    /// <summary>
    /// Base of a closed set of values (an "extended enum"): each stored value has exactly one
    /// instance, with a name and a display text. The derived class names its values as static
    /// properties that call GetInstance, so instances compare by reference and order by value.
    /// </summary>
    public abstract class ExtEnumValue<TEnum, TValue> : IComparable, IExtEnumValue
        where TEnum : ExtEnumValue<TEnum, TValue>
        where TValue : IComparable
    {
        private static readonly Dictionary<TValue, TEnum> _instances = new Dictionary<TValue, TEnum>();

        private readonly TValue _value;
        private readonly string _name;
        private readonly string _description;

        protected ExtEnumValue(TValue value, string name, string description)
        {
            _value = value;
            _name = name;
            _description = description;
        }

        /// <summary>
        /// Hands back the one instance for value, creating it through the derived class's private
        /// constructor the first time the value is asked for.
        /// </summary>
        protected static TEnum GetInstance(TValue value, string name, string description)
        {
            lock (_instances)
            {
                TEnum instance;
                if (!_instances.TryGetValue(value, out instance))
                {
                    instance = (TEnum)Activator.CreateInstance(typeof(TEnum),
                        BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                        null, new object[] { value, name, description }, null);
                    _instances.Add(value, instance);
                }
                return instance;
            }
        }

        public TValue Value
        {
            get { return _value; }
        }

        object IExtEnumValue.Value
        {
            get { return _value; }
        }

        /// <summary>
        /// The stored value, as written back to the database.
        /// </summary>
        public static explicit operator TValue(ExtEnumValue<TEnum, TValue> value)
        {
            return value._value;
        }

        public string Name
        {
            get { return _name; }
        }

        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// True when this instance is one of values.
        /// </summary>
        public bool In(params TEnum[] values)
        {
            foreach (TEnum value in values)
            {
                if (ReferenceEquals(this, value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Orders by the stored value. A raw TValue compares with the stored value; null sorts
        /// first; anything else cannot be compared.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            ExtEnumValue<TEnum, TValue> other = obj as ExtEnumValue<TEnum, TValue>;
            if (other != null)
            {
                return _value.CompareTo(other._value);
            }
            if (obj is TValue)
            {
                return _value.CompareTo(obj);
            }
            throw new ArgumentException("Object is not a " + typeof(TEnum).Name + ".", "obj");
        }

        /// <summary>
        /// The display text, as lists and grids show it.
        /// </summary>
        public override string ToString()
        {
            return _description;
        }
    }

    internal interface IExtEnumValue
    {
        object Value { get; }
    }

    public static class ExtEnum
    {
        /// <summary>
        /// True when value is one of TEnum's declared values: an instance of TEnum, or a value of
        /// exactly TEnum's value type that a declared instance holds. The declared values are the
        /// public static properties of type TEnum.
        /// </summary>
        public static bool IsDefined<TEnum>(object value) where TEnum : class
        {
            if (value is TEnum)
            {
                return true;
            }
            if (value == null)
            {
                return false;
            }
            foreach (PropertyInfo property in typeof(TEnum).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                if (property.PropertyType == typeof(TEnum) && property.GetIndexParameters().Length == 0)
                {
                    IExtEnumValue declared = property.GetValue(null, null) as IExtEnumValue;
                    if (declared != null && declared.Value.GetType() == value.GetType() && declared.Value.Equals(value))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}

// Stand-in for the Dexterity dictionaries of Dynamics GP (the main dictionary and the add-in product
// dictionaries): products, forms, windows, scrolling windows, fields, tables and keys, read from the plain
// data file Dictionary.txt (its format is described at its top).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GPHost
{
    /// <summary>Field data types of the dictionary (one letter each in Dictionary.txt).</summary>
    public enum DexType { String = 'S', Text = 'T', Integer = 'I', Long = 'L', Currency = 'C', Boolean = 'B', Date = 'D' }

    /// <summary>
    /// A field here carries no length or keyable length, so Convert passes text of any length
    /// through unchanged. In Dexterity, by contrast, every field's data type sets a length, and a
    /// String field holds at most 255 characters.
    /// </summary>
    public class FieldDef
    {
        public string Name;
        public string PhysicalName;
        public DexType Type;
        public int ArraySize;

        public Type SystemType { get { return DexTypes.SystemType(Type); } }
    }

    public class KeyDef
    {
        public string Name;
        public short Number;
        public List<FieldDef> Fields = new List<FieldDef>();
    }

    public class TableDef
    {
        public ProductDef Product;
        public string Name;
        public string PhysicalName;
        public List<FieldDef> Fields = new List<FieldDef>();
        public List<KeyDef> Keys = new List<KeyDef>();

        public FieldDef Field(string name)
        {
            return Fields.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public KeyDef Key(string name)
        {
            return Keys.Find(k => string.Equals(k.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class WindowDef
    {
        public FormDef Form;
        public string Name;
        public bool IsScrolling;
        public bool Hidden;
        public List<FieldDef> Fields = new List<FieldDef>();

        /// <summary>A field by name; "NAME[I]" finds the array field NAME.</summary>
        public FieldDef Field(string name)
        {
            int bracket = name.IndexOf('[');
            if (bracket > 0) name = name.Substring(0, bracket);
            return Fields.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class FormDef
    {
        public ProductDef Product;
        public string Name;
        public List<WindowDef> Windows = new List<WindowDef>();

        public WindowDef Window(string name, bool scrolling)
        {
            return Windows.Find(w => w.IsScrolling == scrolling && string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class ProductDef
    {
        public short Id;
        public string Name;
        public Dictionary<string, FormDef> Forms = new Dictionary<string, FormDef>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, TableDef> Tables = new Dictionary<string, TableDef>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, int> Constants = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<int, string> Messages = new Dictionary<int, string>();
    }

    /// <summary>All products of the installation, read from one data file.</summary>
    public class DexDictionary
    {
        public Dictionary<short, ProductDef> Products = new Dictionary<short, ProductDef>();

        public static DexDictionary Load(string path)
        {
            DexDictionary dict = new DexDictionary();
            ProductDef product = null;
            FormDef form = null;
            WindowDef window = null;
            TableDef table = null;
            int lineNumber = 0;
            foreach (string line in File.ReadAllLines(path))
            {
                lineNumber++;
                List<string> t = Split(line);
                if (t.Count == 0 || t[0].StartsWith("#"))
                {
                    continue;
                }
                switch (t[0])
                {
                    case "product":
                        product = new ProductDef { Id = short.Parse(t[1]), Name = t[2] };
                        dict.Products[product.Id] = product;
                        form = null; window = null; table = null;
                        break;
                    case "constant":
                        product.Constants[t[1]] = int.Parse(t[2]);
                        break;
                    case "message":
                        product.Messages[int.Parse(t[1])] = t[2];
                        break;
                    case "form":
                        form = new FormDef { Product = product, Name = t[1] };
                        product.Forms[form.Name] = form;
                        window = null; table = null;
                        break;
                    case "window":
                    case "scroll":
                        window = new WindowDef { Form = form, Name = t[1], IsScrolling = t[0] == "scroll", Hidden = t.Count > 2 && t[2] == "hidden" };
                        form.Windows.Add(window);
                        break;
                    case "table":
                        table = new TableDef { Product = product, Name = t[1], PhysicalName = t[2] };
                        product.Tables[table.Name] = table;
                        form = null; window = null;
                        break;
                    case "field":
                        if (table != null)
                        {
                            table.Fields.Add(new FieldDef { Name = t[1], PhysicalName = t[2], Type = (DexType)t[3][0] });
                        }
                        else
                        {
                            window.Fields.Add(new FieldDef { Name = t[1], PhysicalName = t[1], Type = (DexType)t[2][0], ArraySize = t.Count > 3 ? int.Parse(t[3]) : 0 });
                        }
                        break;
                    case "key":
                        KeyDef key = new KeyDef { Name = t[1], Number = (short)(table.Keys.Count + 1) };
                        for (int i = 2; i < t.Count; i++)
                        {
                            FieldDef field = table.Field(t[i]);
                            if (field == null)
                            {
                                throw new InvalidDataException(path + "(" + lineNumber + "): no field " + t[i] + " in table " + table.Name);
                            }
                            key.Fields.Add(field);
                        }
                        table.Keys.Add(key);
                        break;
                    default:
                        throw new InvalidDataException(path + "(" + lineNumber + "): unknown line " + line);
                }
            }
            return dict;
        }

        /// <summary>Splits a line on blanks; double or single quotes keep blanks inside one token.</summary>
        private static List<string> Split(string line)
        {
            List<string> tokens = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                char c = line[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }
                StringBuilder sb = new StringBuilder();
                if (c == '"' || c == '\'')
                {
                    int end = line.IndexOf(c, i + 1);
                    if (end < 0) end = line.Length;
                    sb.Append(line, i + 1, end - i - 1);
                    i = end + 1;
                }
                else
                {
                    while (i < line.Length && !char.IsWhiteSpace(line[i]))
                    {
                        sb.Append(line[i++]);
                    }
                }
                tokens.Add(sb.ToString());
            }
            return tokens;
        }
    }

    /// <summary>Conversions between dictionary types and .NET values.</summary>
    public static class DexTypes
    {
        public static readonly DateTime EmptyDate = new DateTime(1900, 1, 1);

        public static Type SystemType(DexType type)
        {
            switch (type)
            {
                case DexType.Integer: return typeof(short);
                case DexType.Long: return typeof(int);
                case DexType.Currency: return typeof(decimal);
                case DexType.Boolean: return typeof(bool);
                case DexType.Date: return typeof(DateTime);
                default: return typeof(string);
            }
        }

        /// <summary>The value of a cleared field.</summary>
        public static object Empty(DexType type)
        {
            switch (type)
            {
                case DexType.Integer: return (short)0;
                case DexType.Long: return 0;
                case DexType.Currency: return 0m;
                case DexType.Boolean: return false;
                case DexType.Date: return EmptyDate;
                default: return "";
            }
        }

        /// <summary>The value of a filled field (the highest value of its type).</summary>
        public static object Filled(DexType type)
        {
            switch (type)
            {
                case DexType.Integer: return short.MaxValue;
                case DexType.Long: return int.MaxValue;
                case DexType.Currency: return 99999999999999m;
                case DexType.Boolean: return true;
                case DexType.Date: return new DateTime(9999, 12, 31);
                default: return new string('\uFFFF', 1);
            }
        }

        /// <summary>Converts any value (script value, SQLite value, DBNull) to the field's type.</summary>
        public static object Convert(object value, DexType type)
        {
            if (value == null || value is DBNull)
            {
                return Empty(type);
            }
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            switch (type)
            {
                case DexType.Integer: return System.Convert.ToInt16(ToNumber(value), inv);
                case DexType.Long: return System.Convert.ToInt32(ToNumber(value), inv);
                case DexType.Currency: return System.Convert.ToDecimal(ToNumber(value), inv);
                case DexType.Boolean:
                    if (value is string) return ((string)value) == "1" || string.Equals((string)value, "true", StringComparison.OrdinalIgnoreCase);
                    return System.Convert.ToBoolean(ToNumber(value), inv);
                case DexType.Date:
                    if (value is DateTime) return ((DateTime)value).Date;
                    string s = System.Convert.ToString(value, inv);
                    return s.Length == 0 ? EmptyDate : DateTime.Parse(s, inv).Date;
                default:
                    if (value is bool) return (bool)value ? "1" : "0";
                    return System.Convert.ToString(value, inv);
            }
        }

        private static object ToNumber(object value)
        {
            if (value is bool) return (bool)value ? 1 : 0;
            if (value is string)
            {
                string s = ((string)value).Trim();
                return s.Length == 0 ? (object)0 : decimal.Parse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (value is double || value is float) return System.Convert.ToDecimal(value);
            return value;
        }

        /// <summary>Orders two values of one type the way keys are ordered.</summary>
        public static int Compare(object a, object b)
        {
            if (a is string || b is string)
            {
                return string.CompareOrdinal(System.Convert.ToString(a), System.Convert.ToString(b));
            }
            if (a is DateTime && b is DateTime)
            {
                return ((DateTime)a).CompareTo((DateTime)b);
            }
            if (a is bool) a = (bool)a ? 1 : 0;
            if (b is bool) b = (bool)b ? 1 : 0;
            return System.Convert.ToDecimal(a).CompareTo(System.Convert.ToDecimal(b));
        }
    }
}

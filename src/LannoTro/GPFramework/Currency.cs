using System;
using System.Collections.Generic;
using System.Globalization;

namespace LannoTro.GPFramework
{
    /// <summary>
    /// A currency of the system's multicurrency setup (MC40200).
    /// </summary>
    public class Currency
    {
        private readonly string _id;
        private readonly NumberFormatInfo _numberFormat;

        internal Currency(string id, string symbol, int decimalPlaces)
        {
            _id = id;
            _numberFormat = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            _numberFormat.CurrencySymbol = symbol;
            _numberFormat.CurrencyDecimalDigits = decimalPlaces;
            _numberFormat.NumberDecimalDigits = decimalPlaces;
        }

        public string Id
        {
            get { return _id; }
        }

        public NumberFormatInfo NumberFormat
        {
            get { return _numberFormat; }
        }

        /// <summary>
        /// Formats value with decimalPlaces digits, with the currency symbol when showSymbol is
        /// true and as a plain number otherwise.
        /// </summary>
        public string FormatValue(decimal value, int decimalPlaces, bool showSymbol)
        {
            return value.ToString((showSymbol ? "C" : "N") + decimalPlaces.ToString(CultureInfo.InvariantCulture), _numberFormat);
        }
    }

    /// <summary>
    /// The currencies by id; an id that is not set up throws ArgumentOutOfRangeException.
    /// </summary>
    public class Currencies
    {
        private readonly Company _database;
        private readonly Dictionary<string, Currency> _read = new Dictionary<string, Currency>();

        /// <summary>
        /// database is the company whose connection reaches the currency table.
        /// </summary>
        internal Currencies(Company database)
        {
            _database = database;
        }

        public Currency this[string id]
        {
            get
            {
                id = (id ?? "").Trim();
                Currency currency;
                if (!_read.TryGetValue(id, out currency))
                {
                    // DECPLCUR holds the number of decimal places plus one.
                    currency = _database.ReadOne(
                        "SELECT [CURNCYID], [CRNCYSYM], [DECPLCUR] FROM [dbo].[MC40200] WHERE [CURNCYID] = @CurrencyId",
                        r => new Currency(Company.Text(r, "CURNCYID"), Company.Text(r, "CRNCYSYM"), Company.Int(r, "DECPLCUR") - 1),
                        id, "@CurrencyId", id);
                    _read[id] = currency;
                }
                return currency;
            }
        }
    }
}

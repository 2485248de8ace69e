/*
 * Gives the session read-only access to the company database: every lookup opens a fresh
 * connection through the supplied delegate, runs one SELECT and maps rows into record objects.
 * Read is the single path to the database, and ReadOne narrows it to the first row, turning no row
 * into ArgumentOutOfRangeException. The static Text, Int, Dec and Date helpers map column values,
 * turning DBNull into empty, zero or 1900-01-01. Record collections are created anew on every
 * property get and hold only this company, while the Currencies collection is made once and
 * shared. Setup properties query again on each access, so nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace LannoTro.GPFramework
{
    /// <summary>
    /// Hands out a new, open connection to the company database.
    /// </summary>
    public delegate IDbConnection CreateConnectionHandler();

    /// <summary>
    /// The company the session is signed into. Its records are read on demand from the host's
    /// tables in the company database; each lookup of an id that does not exist throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public class Company
    {
        /// <summary>
        /// Called once per query. Every Read asks it for a new connection and disposes that
        /// connection when done.
        /// </summary>
        private readonly CreateConnectionHandler _createConnection;
        private readonly Currencies _currencies;
        /// <summary>
        /// Held as a function rather than a string, so the separator is read anew each time
        /// AccountInfo is built.
        /// </summary>
        private readonly Func<string> _segmentSeparator;

        /// <summary>
        /// segmentSeparator reads the character the host puts between account segments.
        /// </summary>
        public Company(CreateConnectionHandler createConnection, Func<string> segmentSeparator)
        {
            _createConnection = createConnection;
            _segmentSeparator = segmentSeparator;
            _currencies = new Currencies(this);
        }

        /// <summary>
        /// The system's currencies, read through this company's connection.
        /// </summary>
        internal Currencies SystemCurrencies
        {
            get { return _currencies; }
        }

        /// <summary>
        /// A new, open connection to the company database; the caller disposes it.
        /// </summary>
        public IDbConnection CreateConnection()
        {
            return _createConnection();
        }

        #region Records

        public Accounts Accounts
        {
            // Each get returns a new wrapper holding only this company. A query runs only when one
            // of its Get methods is called.
            get { return new Accounts(this); }
        }

        public Customers Customers
        {
            get { return new Customers(this); }
        }

        public Items Items
        {
            get { return new Items(this); }
        }

        public IdLookup<Site> Sites
        {
            // Every lookup query here filters on a parameter named @Id, and the lambda builds the
            // record from the returned row.
            get { return new IdLookup<Site>(this, "SELECT [LOCNCODE] FROM [dbo].[IV40700] WHERE [LOCNCODE] = @Id", r => new Site(r)); }
        }

        public IdLookup<Salesperson> Salespersons
        {
            get { return new IdLookup<Salesperson>(this, "SELECT [SLPRSNID], [SALSTERR] FROM [dbo].[RM00301] WHERE [SLPRSNID] = @Id", r => new Salesperson(r)); }
        }

        public IdLookup<SalesTerritory> SalesTerritories
        {
            get { return new IdLookup<SalesTerritory>(this, "SELECT [SALSTERR] FROM [dbo].[RM00303] WHERE [SALSTERR] = @Id", r => new SalesTerritory(r)); }
        }

        public IdLookup<PaymentTerm> PaymentTerms
        {
            get { return new IdLookup<PaymentTerm>(this, "SELECT [PYMTRMID] FROM [dbo].[SY03300] WHERE [PYMTRMID] = @Id", r => new PaymentTerm(r)); }
        }

        public IdLookup<PriceLevel> PriceLevels
        {
            get { return new IdLookup<PriceLevel>(this, "SELECT [PRCLEVEL] FROM [dbo].[IV40800] WHERE [PRCLEVEL] = @Id", r => new PriceLevel(r)); }
        }

        public IdLookup<Comment> Comments
        {
            get { return new IdLookup<Comment>(this, "SELECT [COMMNTID], [CMMTTEXT] FROM [dbo].[SY04200] WHERE [COMMNTID] = @Id", r => new Comment(r)); }
        }

        public IdLookup<IdRecord> TaxScheduleId
        {
            // Only the id column is read. Text trims trailing blanks, so a stored "STD   " comes
            // back as "STD".
            get { return new IdLookup<IdRecord>(this, "SELECT [TAXSCHID] FROM [dbo].[TX00101] WHERE [TAXSCHID] = @Id", r => new IdRecord(Text(r, "TAXSCHID"))); }
        }

        public IdLookup<IdRecord> ShippingMethodId
        {
            get { return new IdLookup<IdRecord>(this, "SELECT [SHIPMTHD] FROM [dbo].[SY03000] WHERE [SHIPMTHD] = @Id", r => new IdRecord(Text(r, "SHIPMTHD"))); }
        }

        public ShipToAddressCodes ShipToAddressCode
        {
            get { return new ShipToAddressCodes(this); }
        }

        public SOPTypeIds SOPTypeId
        {
            get { return new SOPTypeIds(this); }
        }

        public RecordNotes RecordNotes
        {
            get { return new RecordNotes(this); }
        }

        public SalesUserDefinedTableSetups SalesUserDefinedTableSetups
        {
            get { return new SalesUserDefinedTableSetups(this); }
        }

        #endregion

        #region Setup

        /// <summary>
        /// The account format: segment lengths from SY00300, in segment order.
        /// </summary>
        public AccountInfo AccountInfo
        {
            get
            {
                List<int> lengths = new List<int>();
                // ORDER BY SGMTNUMB puts the lengths in segment order: rows (1, 3) and (2, 4) give
                // the list [3, 4].
                Read("SELECT [SGMTNUMB], [LOFSGMNT] FROM [dbo].[SY00300] ORDER BY [SGMTNUMB]",
                    r => lengths.Add(Int(r, "LOFSGMNT")));
                // With no rows in SY00300 the array is empty and AccountInfo gets zero segments
                // and an empty mask.
                return new AccountInfo(lengths.ToArray(), _segmentSeparator());
            }
        }

        /// <summary>
        /// The company's functional currency (FUNLCURR of MC40000).
        /// </summary>
        public Currency FunctionalCurrency
        {
            get
            {
                string id = null;
                // Read hands over every row, so if MC40000 has several rows, the last one's
                // FUNLCURR wins.
                Read("SELECT [FUNLCURR] FROM [dbo].[MC40000]", r => id = Text(r, "FUNLCURR"));
                // Only an empty table leaves id null. A row whose FUNLCURR is NULL yields an empty
                // string through Text and goes on to the currency lookup.
                if (id == null)
                {
                    throw new InvalidOperationException("The company has no functional currency set up.");
                }
                return _currencies[id];
            }
        }

        /// <summary>
        /// The number format of the functional currency.
        /// </summary>
        public NumberFormatInfo NumberFormat
        {
            get { return FunctionalCurrency.NumberFormat; }
        }

        public SopInfo SopInfo
        {
            get
            {
                // The table name is passed as the id, so a missing setup row surfaces as
                // ArgumentOutOfRangeException naming SOP40100.
                return ReadOne("SELECT [LOCNCODE], [DECPLQTY], [DECPLCUR], [USRDFPR1], [USRDFPR2], [USRDFPR3], [USRDFPR4], " +
                               "[USRDFPR5], [USRDFPR6], [USRDFPR7], [USRDFPR8], [USRDFPR9], [USRDFPR10] FROM [dbo].[SOP40100]",
                    r => new SopInfo(r), "SOP40100");
            }
        }

        public IvcInfo IvcInfo
        {
            get { return ReadOne("SELECT [DECPLQTY], [DECPLCUR] FROM [dbo].[IVC40100]", r => new IvcInfo(r), "IVC40100"); }
        }

        public RmInfo RmInfo
        {
            get { return ReadOne("SELECT [PRCLEVEL] FROM [dbo].[RM40101]", r => new RmInfo(r), "RM40101"); }
        }

        #endregion

        #region Reading

        /// <summary>
        /// Runs sql with the parameters given as name, value pairs and hands every row to read.
        /// </summary>
        internal void Read(string sql, Action<IDataRecord> read, params object[] parameters)
        {
            using (IDbConnection connection = CreateConnection())
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                // Parameters come as flat name, value pairs, so index i is a name and i + 1 is its
                // value. An odd count throws IndexOutOfRangeException at the last name.
                for (int i = 0; i < parameters.Length; i += 2)
                {
                    IDbDataParameter parameter = command.CreateParameter();
                    parameter.ParameterName = (string)parameters[i];
                    parameter.Value = parameters[i + 1];
                    command.Parameters.Add(parameter);
                }
                // The reader, command and connection are all disposed before Read returns, so the
                // callback must copy what it needs from the record rather than keep it.
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        read(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the one row sql selects; no row means the id does not exist.
        /// </summary>
        internal T ReadOne<T>(string sql, Func<IDataRecord, T> read, string id, params object[] parameters)
            where T : class
        {
            T found = null;
            // Only the first row that read maps to a non-null value is kept. Later rows are still
            // read but ignored, and if read returns null for a row, the next row gets a try.
            Read(sql, delegate(IDataRecord record) { if (found == null) found = read(record); }, parameters);
            if (found == null)
            {
                // The id argument only labels the exception; it plays no part in the query.
                throw new ArgumentOutOfRangeException("id", id, "The record does not exist.");
            }
            return found;
        }

        internal static string Text(IDataRecord record, string column)
        {
            object value = record[column];
            // NULL becomes the empty string, and trailing blanks are removed, so "ABC   " reads as
            // "ABC".
            return value == DBNull.Value ? "" : Convert.ToString(value, CultureInfo.InvariantCulture).TrimEnd();
        }

        internal static int Int(IDataRecord record, string column)
        {
            object value = record[column];
            return value == DBNull.Value ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        internal static decimal Dec(IDataRecord record, string column)
        {
            object value = record[column];
            return value == DBNull.Value ? 0m : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// NULL maps to 1900-01-01, the same date Customer uses to mean no prenote date.
        /// </summary>
        internal static DateTime Date(IDataRecord record, string column)
        {
            object value = record[column];
            return value == DBNull.Value ? new DateTime(1900, 1, 1) : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}

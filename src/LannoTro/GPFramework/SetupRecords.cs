using System;
using System.Data;

namespace LannoTro.GPFramework
{
    /// <summary>
    /// Looks one kind of record up by its id in one table.
    /// </summary>
    public class IdLookup<T> where T : class
    {
        private readonly Company _company;
        private readonly string _select;
        private readonly Func<IDataRecord, T> _read;
        private readonly object[] _parameters;

        /// <summary>
        /// select takes the id as @Id, beside the fixed parameters given as name, value pairs.
        /// </summary>
        internal IdLookup(Company company, string select, Func<IDataRecord, T> read, params object[] parameters)
        {
            _company = company;
            _select = select;
            _read = read;
            _parameters = parameters;
        }

        public T GetById(string id)
        {
            id = (id ?? "").Trim();
            object[] parameters = new object[_parameters.Length + 2];
            _parameters.CopyTo(parameters, 0);
            parameters[_parameters.Length] = "@Id";
            parameters[_parameters.Length + 1] = id;
            return _company.ReadOne(_select, _read, id, parameters);
        }
    }

    /// <summary>
    /// A record known only by its id (tax schedules, shipping methods).
    /// </summary>
    public class IdRecord
    {
        internal IdRecord(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }

    /// <summary>
    /// A site (IV40700).
    /// </summary>
    public class Site : IdRecord
    {
        internal Site(IDataRecord record) : base(Company.Text(record, "LOCNCODE")) { }
    }

    /// <summary>
    /// A salesperson (RM00301) and the territory it belongs to.
    /// </summary>
    public class Salesperson : IdRecord
    {
        internal Salesperson(IDataRecord record) : base(Company.Text(record, "SLPRSNID"))
        {
            SalesTerritoryId = Company.Text(record, "SALSTERR");
        }

        public string SalesTerritoryId { get; private set; }
    }

    /// <summary>
    /// A sales territory (RM00303).
    /// </summary>
    public class SalesTerritory : IdRecord
    {
        internal SalesTerritory(IDataRecord record) : base(Company.Text(record, "SALSTERR")) { }
    }

    /// <summary>
    /// A payment term (SY03300).
    /// </summary>
    public class PaymentTerm : IdRecord
    {
        internal PaymentTerm(IDataRecord record) : base(Company.Text(record, "PYMTRMID")) { }
    }

    /// <summary>
    /// A price level (IV40800).
    /// </summary>
    public class PriceLevel : IdRecord
    {
        internal PriceLevel(IDataRecord record) : base(Company.Text(record, "PRCLEVEL")) { }
    }

    /// <summary>
    /// A comment (SY04200) and its text.
    /// </summary>
    public class Comment : IdRecord
    {
        internal Comment(IDataRecord record) : base(Company.Text(record, "COMMNTID"))
        {
            Text = Company.Text(record, "CMMTTEXT");
        }

        public string Text { get; private set; }
    }

    /// <summary>
    /// A record note (SY03900) by its note index.
    /// </summary>
    public class RecordNote
    {
        internal RecordNote(IDataRecord record)
        {
            Index = Company.Dec(record, "NOTEINDX");
        }

        public decimal Index { get; private set; }
    }

    public class RecordNotes
    {
        private readonly Company _company;

        internal RecordNotes(Company company)
        {
            _company = company;
        }

        public RecordNote GetByNumber(decimal noteIndex)
        {
            return _company.ReadOne("SELECT [NOTEINDX] FROM [dbo].[SY03900] WHERE [NOTEINDX] = @NoteIndex",
                r => new RecordNote(r), noteIndex.ToString(), "@NoteIndex", noteIndex);
        }
    }

    /// <summary>
    /// The document ids of a sales document type (SOP40200).
    /// </summary>
    public class SOPTypeIds
    {
        private readonly Company _company;

        internal SOPTypeIds(Company company)
        {
            _company = company;
        }

        public IdRecord GetByTypeAndId(int sopType, string documentId)
        {
            documentId = (documentId ?? "").Trim();
            return _company.ReadOne("SELECT [DOCID] FROM [dbo].[SOP40200] WHERE [SOPTYPE] = @SopType AND [DOCID] = @DocumentId",
                r => new IdRecord(Company.Text(r, "DOCID")), documentId, "@SopType", sopType, "@DocumentId", documentId);
        }
    }

    /// <summary>
    /// The values of the three sales user-defined tables (SOP40102).
    /// </summary>
    public class SalesUserDefinedTableSetups
    {
        private readonly Company _company;

        internal SalesUserDefinedTableSetups(Company company)
        {
            _company = company;
        }

        /// <summary>
        /// tableIndex is 1, 2 or 3.
        /// </summary>
        public IdRecord GetByIndexTableValue(int tableIndex, string value)
        {
            value = (value ?? "").Trim();
            return _company.ReadOne("SELECT [USRDFSTR] FROM [dbo].[SOP40102] WHERE [USRDFIND] = @TableIndex AND [USRDFSTR] = @Value",
                r => new IdRecord(Company.Text(r, "USRDFSTR")), value, "@TableIndex", tableIndex, "@Value", value);
        }
    }

    /// <summary>
    /// Sales order processing setup (SOP40100).
    /// </summary>
    public class SopInfo
    {
        internal SopInfo(IDataRecord record)
        {
            Location = Company.Text(record, "LOCNCODE");
            DecimalPlacesQuantities = (short)Company.Int(record, "DECPLQTY");
            DecimalPlacesCurrency = (short)Company.Int(record, "DECPLCUR");
            UserDefinedPrompt1 = Company.Text(record, "USRDFPR1");
            UserDefinedPrompt2 = Company.Text(record, "USRDFPR2");
            UserDefinedPrompt3 = Company.Text(record, "USRDFPR3");
            UserDefinedPrompt4 = Company.Text(record, "USRDFPR4");
            UserDefinedPrompt5 = Company.Text(record, "USRDFPR5");
            UserDefinedPrompt6 = Company.Text(record, "USRDFPR6");
            UserDefinedPrompt7 = Company.Text(record, "USRDFPR7");
            UserDefinedPrompt8 = Company.Text(record, "USRDFPR8");
            UserDefinedPrompt9 = Company.Text(record, "USRDFPR9");
            UserDefinedPrompt10 = Company.Text(record, "USRDFPR10");
        }

        public string Location { get; private set; }

        /// <summary>
        /// Decimal places as stored: the number of places plus one.
        /// </summary>
        public short DecimalPlacesQuantities { get; private set; }
        public short DecimalPlacesCurrency { get; private set; }

        /// <summary>
        /// Prompts of the user-defined tables (1-3), dates (4-5) and texts (6-10).
        /// </summary>
        public string UserDefinedPrompt1 { get; private set; }
        public string UserDefinedPrompt2 { get; private set; }
        public string UserDefinedPrompt3 { get; private set; }
        public string UserDefinedPrompt4 { get; private set; }
        public string UserDefinedPrompt5 { get; private set; }
        public string UserDefinedPrompt6 { get; private set; }
        public string UserDefinedPrompt7 { get; private set; }
        public string UserDefinedPrompt8 { get; private set; }
        public string UserDefinedPrompt9 { get; private set; }
        public string UserDefinedPrompt10 { get; private set; }
    }

    /// <summary>
    /// Invoicing setup (IVC40100).
    /// </summary>
    public class IvcInfo
    {
        internal IvcInfo(IDataRecord record)
        {
            DecimalPlacesQuantities = (short)Company.Int(record, "DECPLQTY");
            DecimalPlacesCurrency = (short)Company.Int(record, "DECPLCUR");
        }

        /// <summary>
        /// Decimal places as stored: the number of places plus one.
        /// </summary>
        public short DecimalPlacesQuantities { get; private set; }
        public short DecimalPlacesCurrency { get; private set; }
    }

    /// <summary>
    /// Receivables setup (RM40101).
    /// </summary>
    public class RmInfo
    {
        internal RmInfo(IDataRecord record)
        {
            PriceLevelId = Company.Text(record, "PRCLEVEL");
        }

        public string PriceLevelId { get; private set; }
    }
}

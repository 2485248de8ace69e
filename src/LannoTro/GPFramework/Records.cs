/*
 * Record types for ledger accounts and customers, each filled from one data row through Company's
 * Text, Int and Date helpers, plus small finder classes that hold a Company and build the SELECT
 * for a key. Finders trim the key they get, treat null as empty, and pass the key to ReadOne as
 * the id shown when no row matches. Customer goes back to the database while it is built, to read
 * its EFT bank setup, and later on demand for its receivables account. Its Addresses finder is
 * bound to its own number. AccountInfo only derives a display mask from the segment lengths
 * Company reads.
 */
using System;
using System.Data;

namespace LannoTro.GPFramework
{
    /// <summary>
    /// GL account types (ACCTTYPE of GL00100).
    /// </summary>
    public enum AccountType : short
    {
        Posting = 1,
        Unit = 2,
        PostingAllocation = 3,
        UnitAlloc = 4,
        /// <summary>
        /// An alias with the same value 3 as PostingAllocation, so the two names compare equal.
        /// </summary>
        PostingAlloc = PostingAllocation,
    }

    /// <summary>
    /// A general ledger account (GL00100 with its number string from GL00105).
    /// </summary>
    public class Account
    {
        /// <summary>
        /// Ends in a space so callers can append a WHERE clause directly. The inner join drops
        /// accounts that have no GL00105 number row.
        /// </summary>
        internal const string Select =
            "SELECT a.[ACTINDX], n.[ACTNUMST], a.[ACTDESCR], a.[ACCTTYPE] FROM [dbo].[GL00100] a " +
            "INNER JOIN [dbo].[GL00105] n ON n.[ACTINDX] = a.[ACTINDX] ";

        internal Account(IDataRecord record)
        {
            Index = Company.Int(record, "ACTINDX");
            Number = Company.Text(record, "ACTNUMST");
            Description = Company.Text(record, "ACTDESCR");
            // The cast accepts any stored number, including 0 for NULL, even when it matches no
            // named member.
            AccountType = (AccountType)Company.Int(record, "ACCTTYPE");
        }

        public int Index { get; private set; }
        public string Number { get; private set; }
        public string Description { get; private set; }
        public AccountType AccountType { get; private set; }
    }

    public class Accounts
    {
        private readonly Company _company;

        internal Accounts(Company company)
        {
            _company = company;
        }

        public Account GetByIndex(int index)
        {
            // index.ToString() only labels the exception when no account has this index.
            return _company.ReadOne(Account.Select + "WHERE a.[ACTINDX] = @AccountIndex",
                r => new Account(r), index.ToString(), "@AccountIndex", index);
        }

        public Account GetByNumber(string number)
        {
            // Null becomes empty and surrounding blanks are dropped, so " 000-1100 " is searched
            // as "000-1100".
            number = (number ?? "").Trim();
            return _company.ReadOne(Account.Select + "WHERE n.[ACTNUMST] = @AccountNumber",
                r => new Account(r), number, "@AccountNumber", number);
        }
    }

    /// <summary>
    /// How account numbers are built: the segments (SY00300) and the separator between them.
    /// </summary>
    public class AccountInfo
    {
        internal AccountInfo(int[] segmentLengths, string segmentSeparator)
        {
            SegmentCount = segmentLengths.Length;
            SegmentSeparator = segmentSeparator;
            string[] segments = new string[segmentLengths.Length];
            for (int i = 0; i < segments.Length; i++)
            {
                // Lengths [3, 4] with separator "-" give the segments "aaa" and "aaaa" and the
                // mask "aaa-aaaa".
                segments[i] = new string('a', segmentLengths[i]);
            }
            Mask = string.Join(segmentSeparator, segments);
        }

        public int SegmentCount { get; private set; }
        public string SegmentSeparator { get; private set; }

        /// <summary>
        /// One 'a' for each character of a segment, segments joined by the separator.
        /// </summary>
        public string Mask { get; private set; }
    }

    /// <summary>
    /// A customer (RM00101) with its EFT bank setup (SY06000).
    /// </summary>
    public class Customer
    {
        private readonly Company _company;
        private readonly int _rmArAccountIndex;

        internal Customer(Company company, IDataRecord record)
        {
            _company = company;
            Number = Company.Text(record, "CUSTNMBR");
            Name = Company.Text(record, "CUSTNAME");
            CurrencyId = Company.Text(record, "CURNCYID");
            PaymentTermsId = Company.Text(record, "PYMTRMID");
            PrimaryBilltoAddressCode = Company.Text(record, "PRBTADCD");
            PrimaryShiptoAddressCode = Company.Text(record, "PRSTADCD");
            SalespersonId = Company.Text(record, "SLPRSNID");
            SalesTerritory = Company.Text(record, "SALSTERR");
            PriceLevel = Company.Text(record, "PRCLEVEL");
            IsOnHold = Company.Int(record, "HOLD") != 0;
            IsInactive = Company.Int(record, "INACTIVE") != 0;
            _rmArAccountIndex = Company.Int(record, "RMARACC");
            // Uses the number already trimmed by Text, so address lookups match on the same key.
            Addresses = new CustomerAddresses(company, Number);

            // The customer pays by EFT when its bill-to address has an active EFT bank.
            EFTError = "The customer has no active EFT bank for its bill-to address.";
            // These defaults stand when no active row is found: not EFT, the error text above and
            // 1900-01-01. The callback below overwrites all three for an active row.
            EFTPrenoteDate = new DateTime(1900, 1, 1);
            // Runs during construction, inside the outer ReadOne's row callback, so it opens a
            // second connection while the customer reader is still open.
            company.Read("SELECT [INACTIVE], [EFTPrenoteDate] FROM [dbo].[SY06000] " +
                         "WHERE [CustomerVendor_ID] = @CustomerNumber AND [ADRSCODE] = @AddressCode",
                delegate(IDataRecord eft)
                {
                    // Inactive rows are skipped. With several active rows, the last one read sets
                    // the prenote date.
                    if (Company.Int(eft, "INACTIVE") == 0)
                    {
                        IsEft = true;
                        EFTError = "";
                        EFTPrenoteDate = Company.Date(eft, "EFTPrenoteDate");
                    }
                },
                "@CustomerNumber", Number, "@AddressCode", PrimaryBilltoAddressCode);
        }

        public string Number { get; private set; }
        public string Name { get; private set; }
        public string CurrencyId { get; private set; }
        public string PaymentTermsId { get; private set; }
        public string PrimaryBilltoAddressCode { get; private set; }
        public string PrimaryShiptoAddressCode { get; private set; }
        public string SalespersonId { get; private set; }
        public string SalesTerritory { get; private set; }
        public string PriceLevel { get; private set; }
        public CustomerAddresses Addresses { get; private set; }
        public bool IsOnHold { get; private set; }
        public bool IsInactive { get; private set; }

        public bool IsEft { get; private set; }
        public string EFTError { get; private set; }

        /// <summary>
        /// The date after which the EFT prenote has cleared; documents before it cannot go by EFT.
        /// </summary>
        public DateTime EFTPrenoteDate { get; private set; }

        public bool PrenoteRequired
        {
            // Both the initial value and a NULL column give 1900-01-01, so only a later date makes
            // a prenote required. A stored date of 1900-01-01 counts as none.
            get { return EFTPrenoteDate > new DateTime(1900, 1, 1); }
        }

        /// <summary>
        /// The customer's receivables account; throws when the customer has none.
        /// </summary>
        public Account RmArAccount
        {
            // Queries again on every access. A NULL RMARACC reads as index 0, and GetByIndex
            // throws ArgumentOutOfRangeException when no account row matches.
            get { return new Accounts(_company).GetByIndex(_rmArAccountIndex); }
        }
    }

    public class Customers
    {
        private readonly Company _company;

        internal Customers(Company company)
        {
            _company = company;
        }

        public Customer GetByNumber(string number)
        {
            number = (number ?? "").Trim();
            // The Customer constructor runs its EFT query for the matched row before ReadOne
            // returns.
            return _company.ReadOne(
                "SELECT [CUSTNMBR], [CUSTNAME], [CURNCYID], [PYMTRMID], [PRBTADCD], [PRSTADCD], [SLPRSNID], " +
                "[SALSTERR], [PRCLEVEL], [HOLD], [INACTIVE], [RMARACC] FROM [dbo].[RM00101] WHERE [CUSTNMBR] = @CustomerNumber",
                r => new Customer(_company, r), number, "@CustomerNumber", number);
        }
    }

    /// <summary>
    /// An address of a customer (RM00102).
    /// </summary>
    public class CustomerAddress
    {
        internal CustomerAddress(IDataRecord record)
        {
            Code = Company.Text(record, "ADRSCODE");
        }

        public string Code { get; private set; }
    }

    public class CustomerAddresses
    {
        private readonly Company _company;
        private readonly string _customerNumber;

        internal CustomerAddresses(Company company, string customerNumber)
        {
            _company = company;
            _customerNumber = customerNumber;
        }

        public CustomerAddress GetByCode(string code)
        {
            return GetByCustomerAndCode(_company, _customerNumber, code);
        }

        internal static CustomerAddress GetByCustomerAndCode(Company company, string customerNumber, string code)
        {
            code = (code ?? "").Trim();
            // Both keys are trimmed and null becomes empty. Only the address code labels the
            // exception.
            return company.ReadOne(
                "SELECT [ADRSCODE] FROM [dbo].[RM00102] WHERE [CUSTNMBR] = @CustomerNumber AND [ADRSCODE] = @AddressCode",
                r => new CustomerAddress(r), code, "@CustomerNumber", (customerNumber ?? "").Trim(), "@AddressCode", code);
        }
    }

    /// <summary>
    /// Ship-to addresses looked up by customer and address code.
    /// </summary>
    public class ShipToAddressCodes
    {
        private readonly Company _company;

        internal ShipToAddressCodes(Company company)
        {
            _company = company;
        }

        public CustomerAddress GetById(string customerNumber, string addressCode)
        {
            // The same lookup as Customer.Addresses, except that the customer number is given on
            // each call instead of being bound.
            return CustomerAddresses.GetByCustomerAndCode(_company, customerNumber, addressCode);
        }
    }
}

using System;
using System.Data;

namespace LannoTro.GPFramework
{
    /// <summary>
    /// Item types (ITEMTYPE of IV00101).
    /// </summary>
    public enum ItemType : short
    {
        SalesInventory = 1,
        Kit = 3,
    }

    /// <summary>
    /// An inventory item (IV00101).
    /// </summary>
    public class Item
    {
        internal Item(Company company, IDataRecord record)
        {
            Number = Company.Text(record, "ITEMNMBR");
            Description = Company.Text(record, "ITEMDESC");
            ItemType = (ItemType)Company.Int(record, "ITEMTYPE");
            ItemClassCode = Company.Text(record, "ITMCLSCD");
            UnitOfMeasureScheduleId = Company.Text(record, "UOMSCHDL");
            PriceLevelId = Company.Text(record, "PRCLEVEL");
            DecimalPlacesQuantities = (short)Company.Int(record, "DECPLQTY");
            DecimalPlacesCurrency = (short)Company.Int(record, "DECPLCUR");
            UnitOfMeasureSchedule = new UnitOfMeasureSchedule(company, UnitOfMeasureScheduleId);
            Prices = new ItemPrices(company, Number);
        }

        public string Number { get; private set; }
        public string Description { get; private set; }
        public ItemType ItemType { get; private set; }
        public string ItemClassCode { get; private set; }
        public string UnitOfMeasureScheduleId { get; private set; }
        public UnitOfMeasureSchedule UnitOfMeasureSchedule { get; private set; }
        public string PriceLevelId { get; private set; }

        /// <summary>
        /// Decimal places as stored: the number of places plus one.
        /// </summary>
        public short DecimalPlacesQuantities { get; private set; }
        public short DecimalPlacesCurrency { get; private set; }

        /// <summary>
        /// The item's settings per currency.
        /// </summary>
        public ItemPrices Prices { get; private set; }
    }

    public class Items
    {
        private readonly Company _company;

        internal Items(Company company)
        {
            _company = company;
        }

        public Item GetByNumber(string number)
        {
            number = (number ?? "").Trim();
            return _company.ReadOne(
                "SELECT [ITEMNMBR], [ITEMDESC], [ITEMTYPE], [ITMCLSCD], [UOMSCHDL], [PRCLEVEL], [DECPLQTY], [DECPLCUR] FROM [dbo].[IV00101] WHERE [ITEMNMBR] = @ItemNumber",
                r => new Item(_company, r), number, "@ItemNumber", number);
        }
    }

    /// <summary>
    /// An item's setting for one currency (IV00105).
    /// </summary>
    public class ItemPrice
    {
        internal ItemPrice(IDataRecord record)
        {
            DecimalPlacesCurrency = (short)Company.Int(record, "DECPLCUR");
        }

        /// <summary>
        /// Decimal places of the item's prices in this currency, as stored: the number of places plus one.
        /// </summary>
        public short DecimalPlacesCurrency { get; private set; }
    }

    public class ItemPrices
    {
        private readonly Company _company;
        private readonly string _itemNumber;

        internal ItemPrices(Company company, string itemNumber)
        {
            _company = company;
            _itemNumber = itemNumber;
        }

        public ItemPrice this[string currencyId]
        {
            get
            {
                currencyId = (currencyId ?? "").Trim();
                return _company.ReadOne(
                    "SELECT [DECPLCUR] FROM [dbo].[IV00105] WHERE [ITEMNMBR] = @ItemNumber AND [CURNCYID] = @CurrencyId",
                    r => new ItemPrice(r), currencyId, "@ItemNumber", _itemNumber, "@CurrencyId", currencyId);
            }
        }
    }

    /// <summary>
    /// A unit of measure schedule; its units are in IV40202.
    /// </summary>
    public class UnitOfMeasureSchedule
    {
        internal UnitOfMeasureSchedule(Company company, string id)
        {
            Units = new IdLookup<UnitOfMeasure>(company,
                "SELECT [UOFM] FROM [dbo].[IV40202] WHERE [UOMSCHDL] = @Schedule AND [UOFM] = @Id",
                r => new UnitOfMeasure(Company.Text(r, "UOFM")), "@Schedule", id);
        }

        public IdLookup<UnitOfMeasure> Units { get; private set; }
    }

    /// <summary>
    /// A unit of measure of a schedule.
    /// </summary>
    public class UnitOfMeasure : IdRecord
    {
        internal UnitOfMeasure(string id) : base(id) { }
    }
}

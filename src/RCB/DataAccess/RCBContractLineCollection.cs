using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Linq;

namespace RCB.DataAccess
{
    /// <summary>
    /// A collection of <see cref="!:RCB.DataAccess.RCBContractLine">RCBContractLine</see> objects.
    /// </summary>
    /// <remarks>This class provides support for the binding framework. When the collection
    /// is bound to an ASNX (web) data-bound control then controls like GridView may be
    /// able to set values of properties and call methods.
    /// </remarks>
    public class RCBContractLineCollection : IBindingList
    {
        /// <summary>
        /// Sequence numbers step by this amount so later inserts can halve the gap between
        /// neighbours. Each step of 0x4000 (16384) leaves room for about 14 halvings before two
        /// adjacent lines have no free value between them.
        /// </summary>
        private const int SEQUENCEINCREMENT = 0x4000;

        /// <summary>The <see cref="!:RCBContractLineCollection">RCBContractLineCollection</see> clas is
        /// instantiated by an RCBContractFactory.</summary>
        private RCBContractFactory _factory;

        /// <summary>A reference to the RCBContract that contains this collection.</summary>
        private RCBContract _contract;

        /// <summary>A reference to the RCBContracts DataTable.</summary>
        private DataTable _table;

        /// <summary>The highest line sequence number for any line in this collection. </summary>
        private int _maxSequence;

        /// <summary>
        /// Backing delegate for the ListChanged event; it stays null until a handler subscribes.
        /// </summary>
        private ListChangedEventHandler _listChanged;

        /// <summary>A collection of <see cref="!:RCB.DataAccess.RCBContractLine">RCBContractLine</see>
        ///  objects.</summary>
        private ArrayList _lines = new ArrayList();
        /// <summary>
        /// This class is instantiated by an <see cref="!:RCB.DataAccess.RCBContractFactory">RCBContractFactory</see> class.
        /// </summary>
        /// <param name="factory">An instance of an RCBContractFactory that will generate the lines in this collection.</param>
        /// <param name="contract">A reference to the RCBContract instance that contains this collection of RCBContractLines.</param>
        /// <param name="table">An instance of a DataTable object this will contain the RCBContractLine data.</param>
        internal RCBContractLineCollection(RCBContractFactory factory, RCBContract contract, DataTable table)
        {
            _factory = factory;
            _contract = contract;
            _table = table;

            // Each table row becomes one line, in row order. The largest sequence found here
            // becomes the base for the next Add, so appended lines sort after every loaded line.
            for (int i = 0; i < _table.Rows.Count; i += 1)
            {
                RCBContractLine l;
                l = _factory.NewLine(_contract, _table, i);
                _maxSequence = Math.Max(_maxSequence, l.LineSequence);
                _lines.Add(l);
            }
        }

        internal DataTable DataTable
        {
            get { return _table; }
        }

        /// <summary>
        /// Required for the IBindingList interface.
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (RCBContractLine lLine in _lines)
            {
                yield return lLine;
            }
        }

        /// <summary>
        /// Add a new contract line to the collection and to the end of the DataTable data.
        /// </summary>
        /// <returns></returns>
        private RCBContractLine NewLine()
        {
            DataRow lUdf;

            lUdf = _table.NewRow();

            lUdf["ME_Contract_Number"] = _contract.ContractNumber;

            // Placeholder only: Add and Insert assign the real sequence right after this row is
            // created.
            lUdf["LNITMSEQ"] = 0;
            lUdf["ITEMNMBR"] = "";
            lUdf["ITEMDESC"] = "";
            lUdf["QUANTITY"] = 1.00;
            lUdf["ME_Line_Item_Status"] = BillingStatus.Active.Value;
            lUdf["ME_Non_Inventory_Item"] = false;
            lUdf["MEBillingFrequency"] = _contract.ContractBillingFrequency.Value;
            lUdf["Billing_Day"] = (short)0;
            // The user-defined day count is copied only for the user-defined day and month
            // frequencies; any other frequency stores zero.
            if (_contract.ContractBillingFrequency == BillingFrequency.UDDays || _contract.ContractBillingFrequency == BillingFrequency.UDMonths)
            {
                lUdf["ME_User_Defined_Days"] = _contract.ContractUserDefinedFrequencyDays;
            }
            else
            {
                lUdf["ME_User_Defined_Days"] = (short)0;
            }
            lUdf["MELastBilledDate"] = RCBConstants.EmptyDate;
            if (_contract.NextBilledDate == RCBConstants.EmptyDate)
            {
                lUdf["ME_Next_Billed_Date"] = RCBConstants.EmptyDate;
            }
            else
            {
                lUdf["ME_Next_Billed_Date"] = _contract.NextBilledDate;
            }

            // Line BillingStartDate = Header Biling Next Bill Date
            if (_contract.BillingStartDate == RCBConstants.EmptyDate)
            {
                // With no header start date, the line starts on the header's next billed date,
                // which may itself be the empty date.
                lUdf["MEBillingStartDate"] = lUdf["ME_Next_Billed_Date"];
            }
            else
            {
                lUdf["MEBillingStartDate"] = _contract.BillingStartDate;
            }

            lUdf["ME_Billing_End_Date"] = _contract.BillingEndDate;
            // A one-time frequency never bills continuously, whatever the header says.
            if (_contract.ContractBillingFrequency.Value == BillingFrequency.OneTime.Value)
            {
                lUdf["ME_Continuous_Billing"] = false;
            }
            else
            {
                lUdf["ME_Continuous_Billing"] = _contract.ContinuousBilling;
            }

            lUdf["ME_Number_of_Payments"] = 0;
            lUdf["ME_Number_Times_Billed"] = 0;
            lUdf["UNITPRCE"] = 0.00;
            lUdf["ORUNTPRC"] = 0.00;
            lUdf["UNITCOST"] = 0.00;
            lUdf["ORUNTCST"] = 0.00;
            lUdf["CURNCYID"] = _contract.CurrencyId;
            lUdf["MRKDNAMT"] = 0.00;
            lUdf["ORMRKDAM"] = 0.00;
            lUdf["MRKDNTYP"] = MarkdownType.Percentage.Value;
            lUdf["MRKDNPCT"] = 0.00;
            lUdf["MRKDNEDT"] = RCBConstants.EmptyDate;
            lUdf["EXTDCOST"] = 0.00;
            lUdf["OREXTCST"] = 0.00;
            lUdf["PRCLEVEL"] = "";
            lUdf["Override_for_Contracted_"] = false;
            lUdf["UOFM"] = "";
            // This assignment overrides the quantity of 1.00 set above, so a new line starts with
            // quantity zero.
            lUdf["QUANTITY"] = 0.00;
            lUdf["XTNDPRCE"] = 0.00;
            lUdf["OXTNDPRC"] = 0.00;
            lUdf["COMMNTID"] = "";
            lUdf["LOCNCODE"] = _contract.SiteId;
            lUdf["SLPRSNID"] = _contract.SalespersonId;
            lUdf["SALSTERR"] = _contract.SalesTerritoryId;
            lUdf["PRSTADCD"] = "";
            lUdf["TAXSCHID"] = "";
            lUdf["SHIPMTHD"] = "";
            lUdf["SLSINDX"] = 0;
            lUdf["MKDNINDX"] = 0;
            lUdf["RMARACC"] = 0;
            lUdf["CSLSINDX"] = 0;
            lUdf["ME_Deferred_Revenue_Acct"] = 0;
            lUdf["RCBCOMMENTFLAG"] = false;
            lUdf["INACTIVE"] = false;
            lUdf["Prorate"] = false;
            lUdf["DeferRevenue"] = false;
            lUdf["PP_Calculation_Method"] = 0;
            lUdf["ACTINDX"] = 0;
            lUdf["OFFACCT"] = 0;
            // Other
            lUdf["Service_Date"] = RCBConstants.EmptyDate;
            lUdf["QTYRecognized"] = 0;
            lUdf["QTYToRecognize"] = 0;
            lUdf["PP_Document_Number"] = "";

            // User-Defined Fields
            lUdf["UDTEXT1"] = "";
            lUdf["UDTEXT2"] = "";
            lUdf["UDDATE1"] = RCBConstants.EmptyDate;
            lUdf["UDDATE2"] = RCBConstants.EmptyDate;
            lUdf["UDNUM1"] = 0.00;
            lUdf["UDNUM2"] = 0.00;
            lUdf["UDCB1"] = false;
            lUdf["UDCB2"] = false;

            lUdf["PP_Markdown_Index"] = 0;

            lUdf["ItemClassGroupParent"] = false;
            lUdf["ITMCLSCD"] = "";

            // Billing day depends on the frequency just stored. Frequencies that are not month
            // based get NotApplicable. Month based ones take their day from the next billed date:
            // the last day of a month (for example 28 February 2019) becomes EndOfMonth, any other
            // day is stored as is (for example the 15th becomes 15). An empty frequency, or an
            // empty next date, keeps the zero set earlier.
            if ((short)lUdf["MEBillingFrequency"] != BillingFrequency.Empty.Value)
            {
                if (!BillingFrequency.MonthBasedBillingFrequency((BillingFrequency)(short)lUdf["MEBillingFrequency"]))
                {
                    lUdf["Billing_Day"] = BillingDay.NotApplicable.Value;
                }
                else if ((DateTime)lUdf["ME_Next_Billed_Date"] != RCBConstants.EmptyDate)
                {
                    if (BillingFrequency.MonthBasedBillingFrequency((BillingFrequency)(short)lUdf["MEBillingFrequency"]))
                    {
                        if (((DateTime)lUdf["ME_Next_Billed_Date"]).Day ==
                            DateTime.DaysInMonth(((DateTime)lUdf["ME_Next_Billed_Date"]).Year,
                            ((DateTime)lUdf["ME_Next_Billed_Date"]).Month))
                        {
                            lUdf["Billing_Day"] = BillingDay.EndOfMonth.Value;
                        }
                        else
                        {
                            lUdf["Billing_Day"] = (short)((DateTime)lUdf["ME_Next_Billed_Date"]).Day;
                        }
                    }
                    else
                    {
                        lUdf["Billing_Day"] = BillingDay.NotApplicable.Value;
                    }
                }
            }

            // The row must be in the table before its index is known; the factory builds the line
            // object from that index.
            _table.Rows.Add(lUdf);

            int lPosition;
            RCBContractLine lContractLine;
            lPosition = _table.Rows.IndexOf(lUdf);
            lContractLine = _factory.NewLine(_contract, _table, lPosition);

            return lContractLine;
        }

        /// <summary>
        /// Adds a line to the end of the collection.
        /// </summary>
        /// <returns></returns>
        public RCBContractLine Add()
        {
            RCBContractLine lLine;
            int lPosition;

            lLine = NewLine();
            // Appended lines always take the current maximum plus the increment. For example, a
            // maximum of 32768 gives 49152.
            lLine.LineSequence = _maxSequence + SEQUENCEINCREMENT;
            _maxSequence = lLine.LineSequence;

            lPosition = _lines.Add(lLine);

            OnListChanged(ListChangedType.ItemAdded, lPosition);

            return lLine;
        }

        /// <summary>
        /// Adds a line to the collection at a position determined by inserting it
        /// between two adjacent lines. Currently this methods requires at least 
        /// one line in the collection.
        /// </summary>
        /// <param name="index">The zero-base position that marks the line that
        /// will be after the inserted line.</param>
        /// <returns></returns>
        public RCBContractLine Insert(int index)
        {
            // An index equal to Count means append, so Count itself is a valid index.
            if (index < 0 || index > _lines.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            if (index == _lines.Count)
            {
                return Add();
            }

            int lPreviousLineSequence;

            if (index > 0)
            {
                lPreviousLineSequence = (_lines[index - 1] as RCBContractLine).LineSequence;
            }
            else
            {
                // Inserting before the first line uses zero as the lower bound.
                lPreviousLineSequence = 0;
            }

            int lThisLineSequence;
            lThisLineSequence = (_lines[index] as RCBContractLine).LineSequence;

            int lNewLineSequence;
            // Integer midpoint of the neighbours. For example, 16384 and 32768 give 24576. Once
            // the neighbours differ by 1, the midpoint equals the lower one.
            lNewLineSequence = ((lThisLineSequence - lPreviousLineSequence) / 2) + lPreviousLineSequence;

            // No unused integer lies between the neighbours, so the line cannot be placed in
            // order.
            if (lNewLineSequence == lPreviousLineSequence || lNewLineSequence == lThisLineSequence)
            {
                throw new ArgumentOutOfRangeException("index", Messages.CannotInsertNoFreeSequence);
            }

            RCBContractLine lLine;

            lLine = NewLine();
            lLine.LineSequence = lNewLineSequence;

            _lines.Insert(index, lLine);

            OnListChanged(ListChangedType.ItemAdded, index);

            return lLine;
        }

        private void OnListChanged(ListChangedType changeType, int newIndex)
        {
            if (_listChanged != null)
            {
                _listChanged(this, new ListChangedEventArgs(changeType, newIndex));
            }

            // The owning contract is notified on every list change, even when no ListChanged
            // handler is attached.
            _contract.OnPropertyChange("Lines");
        }

        /// <summary>
        /// Event to detect changes to the collection.
        /// </summary>
        public event ListChangedEventHandler ListChanged
        {
            add { _listChanged = (ListChangedEventHandler)Delegate.Combine(_listChanged, value); }
            remove { _listChanged = (ListChangedEventHandler)Delegate.Remove(_listChanged, value); }
        }

        /* Required for the IBindingList interface. */

        public void AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Binding controls call this for a new row. It always appends, never inserts.
        /// </summary>
        public object AddNew()
        {
            return Add();
        }

        public bool AllowEdit
        {
            get { return true; }
        }

        public bool AllowNew
        {
            get { return true; }
        }

        public bool AllowRemove
        {
            get { return true; }
        }

        public void ApplySort(System.ComponentModel.PropertyDescriptor property, System.ComponentModel.ListSortDirection direction)
        {
            throw new NotSupportedException();
        }

        public int Find(System.ComponentModel.PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        public bool IsSorted
        {
            get { return false; }
        }

        public void RemoveIndex(System.ComponentModel.PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        public void RemoveSort()
        {
            throw new NotSupportedException();
        }

        public ListSortDirection SortDirection
        {
            get { throw new NotSupportedException(); }
        }

        public PropertyDescriptor SortProperty
        {
            get { throw new NotSupportedException(); }
        }

        public bool SupportsChangeNotification
        {
            get { return true; }
        }

        public bool SupportsSearching
        {
            get { return false; }
        }

        public bool SupportsSorting
        {
            get { return false; }
        }

        // Required by the IList interface.
        public int Add(object value)
        {
            throw new NotSupportedException();
        }

        // Required by the IList interface.
        public void Clear()
        {
            throw new NotSupportedException();
        }

        // Required by the IList interface.
        public bool Contains(object value)
        {
            return _lines.Contains(value);
        }

        // Required by the IList interface.
        public int IndexOf(object value)
        {
            return _lines.IndexOf(value);
        }

        // Required by the IList interface.
        public void Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        // Required by the IList interface.
        public bool IsFixedSize
        {
            get { return false; }
        }

        // Required by the IList interface.
        public bool IsReadOnly
        {
            get { return false; }
        }

        // Required by the IList interface.
        public void Remove(object value)
        {
            RCBContractLine l;
            int i;

            l = (RCBContractLine)value;
            i = _lines.IndexOf(l);

            // If the value is not in the list, IndexOf returns -1 and RemoveAt then throws.
            RemoveAt(i);
        }

        // Required by the IList interface.
        public void RemoveAt(int index)
        {
            RCBContractLine l;
            l = (RCBContractLine)_lines[index];
            // The line leaves the list and its row is marked deleted, so the contract is
            // synchronized before listeners are notified.
            _lines.RemoveAt(index);
            l.DataRow.Delete();
            _contract.Synchronize();
            OnListChanged(ListChangedType.ItemDeleted, index);
        }

        // Required by the IList interface.
        public RCBContractLine this[int index]
        {
            get { return (RCBContractLine)_lines[index]; }
            set
            {
                throw new NotSupportedException();
            }
        }

        object System.Collections.IList.this[int index]
        {
            get { return _lines[index]; }
            set { throw new NotSupportedException(); }
        }

        // Required by the ICollection interface.
        public void CopyTo(Array array, int index)
        {
            throw new NotSupportedException();
        }

        // Required by the ICollection interface.
        public int Count
        {
            get { return _lines.Count; }
        }

        // Required by the ICollection interface.
        public bool IsSynchronized
        {
            get { return false; }
        }

        // Required by the ICollection interface.
        public object SyncRoot
        {
            get { throw new NotSupportedException(); }
        }
    }
}

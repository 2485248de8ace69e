/*
 * Tests DexDataAdapter against a log table in a fresh runtime database for each test. The table's
 * four columns are the contract number, DOCNUMBR, DOCTYPE and DOCDATE. Seed writes rows through
 * Update, and ReadContract reads one contract back by key range. Each test then checks counts,
 * order, and how conflicts are reported on each row.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Jalvanix.DexToNET;
using Xunit;

namespace DexToNET.Tests
{
    /// <summary>
    /// DexDataAdapter reading and writing a table of the host stand-in's runtime.
    /// </summary>
    public class DexDataAdapterTests : IDisposable
    {
        readonly string _db = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        readonly DexApplication _app;
        readonly DexTable _table;

        public DexDataAdapterTests()
        {
            var runtime = new GPHost.HostRuntime(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dictionary.txt"), _db);
            runtime.Log = s => { };
            _app = new DexApplication(runtime);
            // The table is found once, by product id and name, and every adapter the test builds
            // shares it.
            _table = _app.Products[504].Tables["ME_BIC_Invoices_LOG"];
        }

        public void Dispose()
        {
            _app.Dispose();
            File.Delete(_db);
        }

        /// <summary>
        /// A new adapter on each call keeps the range values of one read out of the next. Each
        /// adapter selects every field and orders by ContractNum_Key1.
        /// </summary>
        DexDataAdapter Adapter()
        {
            var adapter = new DexDataAdapter(_table);
            adapter.SelectFields.AddAll();
            adapter.SelectKey = _table.Keys["ContractNum_Key1"];
            return adapter;
        }

        DexKey Key { get { return _table.Keys["ContractNum_Key1"]; } }

        /// <summary>
        /// Reading the empty table first gives the column layout, so each row's values must follow
        /// that order. Update returns the number of rows it wrote, which must match the number of
        /// rows given.
        /// </summary>
        void Seed(params object[][] rows)
        {
            DataTable data = Adapter().GetData();
            foreach (object[] row in rows)
                data.Rows.Add(row);
            Assert.Equal(rows.Length, Adapter().Update(data, Key));
        }

        DataTable ReadContract(string contract)
        {
            DexDataAdapter adapter = Adapter();
            IDexField field = _table.Fields["ME_Contract_Number"];
            // Giving the same value as range start and range end limits the read to one contract.
            adapter.RangeStartValues[field].Value = contract;
            adapter.RangeEndValues[field].Value = contract;
            return adapter.GetDataByRange(DataOrder.Ascending);
        }

        static string[] Docs(DataTable data)
        {
            // Document numbers are trimmed before comparing, since stored values can carry
            // padding.
            return data.Rows.Cast<DataRow>().Select(r => ((string)r["DOCNUMBR"]).Trim()).ToArray();
        }

        [Fact]
        public void ReadsARangeAndWritesChangedAddedAndDeletedRowsBack()
        {
            Seed(new object[] { "C1", "D1", (short)1, new DateTime(2024, 1, 31) },
                 new object[] { "C1", "D2", (short)1, new DateTime(2024, 2, 29) },
                 new object[] { "C2", "D3", (short)1, new DateTime(2024, 3, 31) });

            DataTable c1 = ReadContract("C1");
            Assert.Equal(new[] { "ME_Contract_Number", "DOCNUMBR", "DOCTYPE", "DOCDATE" },
                c1.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            Assert.Equal(new[] { "D1", "D2" }, Docs(c1));
            Assert.Equal(new DateTime(2024, 2, 29), c1.Rows[1]["DOCDATE"]);

            c1.Rows[0]["DOCDATE"] = new DateTime(2025, 5, 1);
            c1.Rows[1].Delete();
            c1.Rows.Add("C1", "D4", (short)2, new DateTime(2024, 4, 30));
            // One changed, one deleted and one added row give a count of 3. A successful update
            // leaves the rows accepted as Unchanged.
            Assert.Equal(3, Adapter().Update(c1, Key));
            Assert.Equal(DataRowState.Unchanged, c1.Rows[0].RowState);

            DataTable again = ReadContract("C1");
            Assert.Equal(new[] { "D1", "D4" }, Docs(again));
            Assert.Equal(new DateTime(2025, 5, 1), again.Rows[0]["DOCDATE"]);
            Assert.Equal(new[] { "D3" }, Docs(ReadContract("C2")));
        }

        [Fact]
        public void RefusesToUpdateARecordChangedSinceItWasRead()
        {
            Seed(new object[] { "C1", "D1", (short)1, new DateTime(2024, 1, 31) });
            DataTable mine = ReadContract("C1");
            DataTable theirs = ReadContract("C1");

            theirs.Rows[0]["DOCDATE"] = new DateTime(2024, 6, 30);
            Assert.Equal(1, Adapter().Update(theirs, Key));

            mine.Rows[0]["DOCDATE"] = new DateTime(2030, 1, 1);
            // The other update changed the record after this copy was read, so this update writes
            // nothing. The count is 0, the row stays Modified with the error on its first column,
            // and the stored date is the other update's date.
            Assert.Equal(0, Adapter().Update(mine, Key));
            Assert.Equal(DataRowState.Modified, mine.Rows[0].RowState);
            Assert.Contains("modified by another process", mine.Rows[0].GetColumnError(0));
            Assert.Equal(new DateTime(2024, 6, 30), ReadContract("C1").Rows[0]["DOCDATE"]);
        }

        [Fact]
        public void ReportsARecordThatNoLongerExists()
        {
            Seed(new object[] { "C1", "D1", (short)1, new DateTime(2024, 1, 31) });
            DataTable mine = ReadContract("C1");
            DataTable theirs = ReadContract("C1");
            theirs.Rows[0].Delete();
            Assert.Equal(1, Adapter().Update(theirs, Key));

            mine.Rows[0]["DOCTYPE"] = (short)3;
            // When the record has been deleted, the update returns the same count of 0 but sets a
            // different row error.
            Assert.Equal(0, Adapter().Update(mine, Key));
            Assert.Contains("Could not locate the original record", mine.Rows[0].GetColumnError(0));
        }

        [Fact]
        public void MaxRecordsLimitsTheRowsReadAndZeroReadsNone()
        {
            Seed(new object[] { "C1", "D1", (short)1, new DateTime(2024, 1, 31) },
                 new object[] { "C2", "D2", (short)1, new DateTime(2024, 1, 31) },
                 new object[] { "C3", "D3", (short)1, new DateTime(2024, 1, 31) });

            Assert.Empty(Adapter().GetData(DataOrder.Descending, 0).Rows);
            // A limit of zero means no rows, not no limit. With a limit of 2, descending key order
            // gives C3 and then C2.
            Assert.Equal(new[] { "D3", "D2" }, Docs(Adapter().GetData(DataOrder.Descending, 2)));
        }

        [Fact]
        public void UpdateNeedsEveryColumnOfTheKey()
        {
            DataTable data = Adapter().GetData();
            data.Columns.Remove("DOCTYPE");
            // Update needs DOCTYPE, so removing that column makes it throw. Assert.Throws here
            // requires the base Exception type exactly.
            Exception e = Assert.Throws<Exception>(() => Adapter().Update(data, Key));
            Assert.Contains("does not contain all fields required", e.Message);
        }
    }
}

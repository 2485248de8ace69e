/*
 * Runs DexDataAdapter over a fake runtime whose only table mixes a plain field, a string array, a
 * composite and an array of composites. The tests then check the columns the adapter builds and
 * the script it passes to ExecuteScript. Because no rows ever come back, the schema of the
 * returned table and the recorded script are all there is to check.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Interface;
using Xunit;

namespace DexToNET.Tests
{
    /// <summary>
    /// The script text DexDataAdapter writes and the columns it names, for fields the host
    /// stand-in's dictionary does not hold (arrays, composites, composite arrays). The runtime
    /// here keeps the script and returns nothing.
    /// </summary>
    public class DexScriptRuleTests
    {
        /// <summary>
        /// Only the members the adapter uses here answer. The rest throw NotSupportedException, so
        /// any call the test does not expect makes it fail.
        /// </summary>
        class ScriptKeepingRuntime : IDexRuntime
        {
            /// <summary>
            /// Holds the last script passed to ExecuteScript; each call replaces it.
            /// </summary>
            public string Script;
            /// <summary>
            /// An array size of 0 means a single value, and giving parts makes the field a
            /// composite.
            /// </summary>
            static DexFieldInfo F(string name, string physical, DexControlType type, int size = 0, params DexFieldInfo[] parts)
            {
                return new DexFieldInfo { Name = name, PhysicalName = physical, ControlType = type, ArraySize = size, Parts = parts };
            }
            /// <summary>
            /// Every product and table name gets this same layout. The script names the table by
            /// its name T, not by T1, while column names come from the fields' physical names.
            /// </summary>
            public DexTableInfo GetTable(short productId, string table)
            {
                return new DexTableInfo
                {
                    Name = "T", DisplayName = "T", PhysicalName = "T1",
                    Fields = new[] {
                        F("Id", "ID", DexControlType.String),
                        F("Address", "ADDR", DexControlType.String, 2),
                        F("Account", "ACTNUMBR", DexControlType.String, 0,
                            F("Main", "MAIN", DexControlType.String), F("Sub", "SUB", DexControlType.Integer)),
                        F("Dist", "DIST", DexControlType.Currency, 2,
                            F("Amount", "AMT", DexControlType.Currency), F("Date", "DT", DexControlType.Date)) },
                    Keys = new[] { new DexKeyInfo { Name = "T_Key1", FieldNames = new[] { "Id" } } }
                };
            }
            /// <summary>
            /// The handler is never called, so every read returns no rows.
            /// </summary>
            public void ExecuteScript(short productId, string script, IDataHandler handler) { Script = script; }
            public short MainProductId { get { return 0; } }
            public short[] GetProductIds() { return new short[] { 0 }; }
            public string[] GetTableNames(short productId) { return new[] { "T" }; }
            public event EventHandler<DexRuntimeEventArgs> RuntimeEvent { add { } remove { } }
            public string GetProductName(short p) { throw new NotSupportedException(); }
            public string[] GetFormNames(short p) { throw new NotSupportedException(); }
            public string[] GetWindowNames(short p, string f) { throw new NotSupportedException(); }
            public string[] GetScrollingWindowNames(short p, string f) { throw new NotSupportedException(); }
            public DexFieldInfo[] GetWindowFields(short p, string f, string w) { throw new NotSupportedException(); }
            public object GetGlobal(short p, string n) { throw new NotSupportedException(); }
            public object GetConstant(short p, string n) { throw new NotSupportedException(); }
            public string GetMessage(short p, int m) { throw new NotSupportedException(); }
            public bool IsFormOpen(short p, string f) { throw new NotSupportedException(); }
            public void OpenForm(short p, string f) { throw new NotSupportedException(); }
            public void CloseForm(short p, string f) { throw new NotSupportedException(); }
            public void AddMenuItem(short p, string f, string c, string a) { throw new NotSupportedException(); }
            public void RemoveMenuItem(short p, string f, string c) { throw new NotSupportedException(); }
            public void RunReport(short p, string r, string x) { throw new NotSupportedException(); }
            public bool IsWindowOpen(short p, string f, string w) { throw new NotSupportedException(); }
            public void OpenWindow(short p, string f, string w) { throw new NotSupportedException(); }
            public string GetWindowTitle(short p, string f, string w) { throw new NotSupportedException(); }
            public bool GetActiveWindow(out short p, out string f, out string w) { throw new NotSupportedException(); }
            public object GetFieldValue(short p, string f, string w, string n) { throw new NotSupportedException(); }
            public void SetFieldValue(short p, string f, string w, string n, object v) { throw new NotSupportedException(); }
            public void RunFieldChange(short p, string f, string w, string n) { throw new NotSupportedException(); }
            public void SetFieldLocked(short p, string f, string w, string n, bool l) { throw new NotSupportedException(); }
            public void FocusField(short p, string f, string w, string n) { throw new NotSupportedException(); }
            public IDbConnection CreateDbConnection() { throw new NotSupportedException(); }
            public Color ColorNameToValue(string c) { throw new NotSupportedException(); }
            public string RuntimePath { get { throw new NotSupportedException(); } }
            public System.Windows.Forms.Form MainForm { get { throw new NotSupportedException(); } }
        }

        readonly ScriptKeepingRuntime _runtime = new ScriptKeepingRuntime();
        readonly DexTable _table;

        public DexScriptRuleTests()
        {
            _table = new DexApplication(_runtime).MainProduct.Tables["T"];
        }

        [Fact]
        public void ArrayAndCompositeFieldsGiveOneColumnAndOneReturnPerLeaf()
        {
            var adapter = new DexDataAdapter(_table);
            adapter.SelectFields.AddAll();
            DataTable data = adapter.GetData();

            // An array of size n gives n columns, suffixed _1 to _n. A composite gives one column
            // for each part, numbered by position. An array of composites gives PHYS_i_j, with the
            // element index first. Captions keep the field names with [i] and .Part, and each leaf
            // gets its own return line in the script.
            Assert.Equal(new[] { "ID", "ADDR_1", "ADDR_2", "ACTNUMBR_1", "ACTNUMBR_2", "DIST_1_1", "DIST_1_2", "DIST_2_1", "DIST_2_2" },
                data.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            Assert.Equal(new[] { "Id", "Address[1]", "Address[2]", "Account.Main", "Account.Sub", "Dist[1].Amount", "Dist[1].Date", "Dist[2].Amount", "Dist[2].Date" },
                data.Columns.Cast<DataColumn>().Select(c => c.Caption).ToArray());
            // The integer part maps to a short column.
            Assert.Equal(typeof(short), data.Columns["ACTNUMBR_2"].DataType);
            Assert.Contains("return string 'Address'[2] of table 'T';\r\n", _runtime.Script);
            Assert.Contains("return integer 'Account':'Sub' of table 'T';\r\n", _runtime.Script);
            Assert.Contains("return date 'Dist'[2]:'Date' of table 'T';\r\n", _runtime.Script);
        }

        [Fact]
        public void RangeValuesRenderAsClearFillOrAssignmentByState()
        {
            var adapter = new DexDataAdapter(_table);
            adapter.SelectFields.Add("Id");
            adapter.SelectKey = _table.Keys["T_Key1"];
            adapter.RangeStartValues[_table.Fields["Id"]].Clear();
            adapter.RangeEndValues[_table.Fields["Id"]].Fill();
            DexRangeFieldValue account = adapter.RangeStartValues[_table.Fields["Account"]];
            account.Value = new object[] { "A \"1\"", 7 };
            // The composite's value sets each part in order. Filling its second child afterwards
            // turns that part into a fill, so the 7 never reaches the script.
            account.ChildFieldValues[1].Fill();
            // Fields["Dist"][2] picks the element written 'Dist'[2] in the script, and both of its
            // parts get assignments.
            adapter.RangeEndValues[_table.Fields["Dist"][2]].Value = new object[] { 1.5m, new DateTime(2024, 2, 29) };
            adapter.GetDataByRange(DataOrder.Ascending, 5);

            // Start values are written after range clear and clear table, so any field not named
            // stays cleared. End values are written after fill table, so unnamed fields stay
            // filled. Strings are double-quoted with inner quotes doubled, decimals are written as
            // plain numbers, and dates go through mkdate(month, day, year). Before each return,
            // the loop leaves once lCount reaches the limit of 5, and it returns only the selected
            // field Id.
            Assert.Equal(
                "local long lCount;\r\n" +
                "range clear table 'T';\r\n" +
                "clear table 'T';\r\n" +
                "clear 'Id' of table 'T';\r\n" +
                "'Account':'Main' of table 'T' = \"A \"\"1\"\"\";\r\n" +
                "fill 'Account':'Sub' of table 'T';\r\n" +
                "range start table 'T' by 'T_Key1';\r\n" +
                "fill table 'T';\r\n" +
                "fill 'Id' of table 'T';\r\n" +
                "'Dist'[2]:'Amount' of table 'T' = 1.5;\r\n" +
                "'Dist'[2]:'Date' of table 'T' = mkdate(2, 29, 2024);\r\n" +
                "range end table 'T' by 'T_Key1';\r\n" +
                "get first table 'T' by 'T_Key1';\r\n" +
                "while err() = OKAY do\r\n" +
                "if lCount >= 5 then\r\nexit while;\r\nend if;\r\n" +
                "increment lCount;\r\n" +
                "return string 'Id' of table 'T';\r\n" +
                "get next table 'T' by 'T_Key1';\r\n" +
                "end while;\r\n", _runtime.Script);
        }
    }
}

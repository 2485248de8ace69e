/*
 * Jalvanix.DexToNET.Interface: the contract between Jalvanix.DexToNET and the Dexterity runtime.
 *
 * The host hands an add-in an IServiceProvider; GetService(typeof(IDexRuntime)) returns the
 * runtime, and new Jalvanix.DexToNET.DexApplication(runtime) wraps it. DexToNET calls the runtime
 * through this contract only. Products, forms, windows, tables and fields are named by their
 * technical names; a product by its dictionary id.
 *
 * SCRIPT TEXT. IDexRuntime.ExecuteScript runs a Dexterity script in the given product. Statements
 * end with ";" and are separated by line breaks ("\r\n"). DexToNET writes these forms:
 *
 *   Locals (always first, one line each):
 *     local boolean NAME;   local integer NAME;   local long NAME;   local currency NAME;
 *     local string NAME;    local text NAME;      local date NAME;
 *     local 'DATA TYPE' NAME;   (a dictionary data type, e.g. local 'ME_Contract_Number' l_c;)
 *
 *   Names:
 *     table    'TABLE'                       (the table's technical name in single quotes)
 *     key      'KEY NAME'
 *     field    'FIELD' of table 'TABLE'      (a table field)
 *              'FIELD'[I] of table 'TABLE'   (element I, 1-based, of an array field)
 *              'FIELD':'PART' of table 'TABLE'       (a part of a composite field)
 *              'FIELD'[I]:'PART' of table 'TABLE'    (a part of element I of a composite array)
 *     Callers also write tables unquoted (get first table SOP_SETP;) and window fields as
 *     'FIELD' of window WINDOW of form FORM.
 *
 *   Table statements (DexDataAdapter; "[by 'KEY']" is optional and names the key to use):
 *     range clear table 'T';
 *     clear table 'T';                   fill table 'T';     (buffer to lowest / highest values)
 *     clear FIELD;                       fill FIELD;         (one field to lowest / highest value)
 *     range start table 'T' [by 'K'];    range end table 'T' [by 'K'];   (from the buffer)
 *     get first table 'T' [by 'K'];      get last table 'T' [by 'K'];
 *     get next table 'T' [by 'K'];       get prev table 'T' [by 'K'];
 *     get table 'T';                     (read by the key values in the buffer)
 *     change table 'T' by 'K';           (read by key values in the buffer and lock)
 *     save table 'T';   remove table 'T';   release table 'T';
 *     err()  is the result of the last table statement: OKAY (0), MISSING, EOF, ... ;
 *            err(table T) likewise for table T.
 *
 *   Flow and plain statements:
 *     while err() = OKAY do ... end while;     while true do ... end while;     exit while;
 *     if COND then ... [else ...] end if;
 *     lError = err();        if lError<>OKAY then        if lCount >= N then
 *     increment lCount;
 *     FIELD = LITERAL;       NAME = EXPR;       set NAME to EXPR;
 *     str(X) is X as a string; "a" + "b" joins strings.
 *
 *   Literals (DexScript.AppendFieldAssignment picks them by the field's DexControlType):
 *     String, Text        "text"   with each " inside doubled (""); DexApplication.EscapeString
 *                                  renders exactly this, quotes included.
 *     Integer, Long       -123     (invariant digits)
 *     Currency            -1234.50 (invariant, '.' as decimal point, no grouping)
 *     Date                mkdate(MONTH, DAY, YEAR)   e.g. mkdate(12, 31, 2024)
 *     Time                mktime(HOUR, MINUTE, SECOND)
 *     Boolean             true | false
 *     a null / DBNull value writes  clear FIELD;  instead of an assignment.
 *
 *   Return statements (each hands one value to the IDataHandler passed to ExecuteScript, in
 *   the order they run):
 *     return boolean EXPR;   -> handler.ReturnBooleanValue(bool)
 *     return integer EXPR;   -> handler.ReturnIntegerValue(short)
 *     return long EXPR;      -> handler.ReturnLongValue(int)
 *     return currency EXPR;  -> handler.ReturnCurrencyValue(decimal)
 *     return date EXPR;      -> handler.ReturnDateTimeValue(DateTime)
 *     return time EXPR;      -> handler.ReturnDateTimeValue(DateTime)
 *     return string EXPR;    -> handler.ReturnStringValue(string)       (string and text)
 *     NAME = return();       -> NAME = handler.Return()   (asks the handler; NAME is boolean)
 *   "return" is only ever used in these forms; it does not end the script.
 *
 *   Buffers: each ExecuteScript call has its own table buffers and ranges, cleared when it
 *   starts. A handler may call ExecuteScript again while a script runs (DataUpdateDataHandler's
 *   Return() reads the record anew); that inner script must not disturb the outer one's buffers,
 *   and reads (get) must still see a record the outer script holds by "change". "save table"
 *   updates the record that "change" read, or adds a new one when none was read; "remove table"
 *   deletes the record that "change" read.
 *
 *   Anything else (calls of the product's own procedures, open form, hide/show of fields, ...)
 *   is the product's own Dexterity code and is passed through as written.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace Jalvanix.DexToNET.Interface
{
    /// <summary>
    /// Kind of value a dictionary field holds; decides its literal and its return statement.
    /// </summary>
    public enum DexControlType
    {
        Boolean,
        Integer,
        Long,
        Currency,
        Date,
        Time,
        String,
        Text
    }

    /// <summary>
    /// A field of a table or window as the dictionary defines it. An array field has ArraySize
    /// elements; a composite field has Parts. A composite array has both.
    /// </summary>
    public sealed class DexFieldInfo
    {
        public string Name;
        public string PhysicalName;
        public DexControlType ControlType;
        public int ArraySize;
        public DexFieldInfo[] Parts;
    }

    /// <summary>A key of a table: its name and the names of its fields in key order.</summary>
    public sealed class DexKeyInfo
    {
        public string Name;
        public string[] FieldNames;
    }

    /// <summary>A table: technical name, display name, physical (SQL) name, fields, keys.</summary>
    public sealed class DexTableInfo
    {
        public string Name;
        public string DisplayName;
        public string PhysicalName;
        public DexFieldInfo[] Fields;
        public DexKeyInfo[] Keys;
    }

    /// <summary>What happened in the runtime.</summary>
    public enum DexRuntimeEventKind
    {
        /// <summary>A window was opened and loaded.</summary>
        WindowLoaded,
        /// <summary>A window became the active window.</summary>
        WindowActivated,
        /// <summary>A window is about to close; Cancel keeps it open.</summary>
        WindowClosing,
        /// <summary>A window was closed.</summary>
        WindowClosed,
        /// <summary>A field's value is about to change (a button pushed); Cancel stops it.</summary>
        FieldValueChanging,
        /// <summary>A field's value changed (its change script ran).</summary>
        FieldValueChanged,
        /// <summary>A form procedure (Name) of Form ran.</summary>
        ProcedureExecuted,
        /// <summary>A menu item (Name is its caption) that DexToNET added to Form was chosen.</summary>
        MenuItemClicked
    }

    /// <summary>
    /// One event of the runtime. Form, Window, Field and Name are set as the kind needs them.
    /// </summary>
    public class DexRuntimeEventArgs : CancelEventArgs
    {
        public DexRuntimeEventKind Kind;
        public short ProductId;
        public string Form;
        public string Window;
        public string Field;
        public string Name;
    }

    /// <summary>
    /// The Dexterity runtime as DexToNET sees it. Window names cover scrolling windows too.
    /// </summary>
    public interface IDexRuntime
    {
        // Dictionary
        short MainProductId { get; }
        short[] GetProductIds();
        string GetProductName(short productId);
        string[] GetFormNames(short productId);
        string[] GetWindowNames(short productId, string form);
        string[] GetScrollingWindowNames(short productId, string form);
        DexFieldInfo[] GetWindowFields(short productId, string form, string window);
        string[] GetTableNames(short productId);
        DexTableInfo GetTable(short productId, string table);
        object GetGlobal(short productId, string name);
        object GetConstant(short productId, string name);
        string GetMessage(short productId, int messageId);

        // Forms
        bool IsFormOpen(short productId, string form);
        void OpenForm(short productId, string form);
        void CloseForm(short productId, string form);
        void AddMenuItem(short productId, string form, string caption, string accelerator);
        void RemoveMenuItem(short productId, string form, string caption);
        void RunReport(short productId, string report, string restriction);

        // Windows
        bool IsWindowOpen(short productId, string form, string window);
        /// <summary>Opens the window (and its form when that is closed) and raises WindowLoaded.</summary>
        void OpenWindow(short productId, string form, string window);
        string GetWindowTitle(short productId, string form, string window);

        /// <summary>
        /// The window that has the focus, or false when none has. Scrolling windows are not
        /// reported as active.
        /// </summary>
        bool GetActiveWindow(out short productId, out string form, out string window);

        // Window fields (a field of an array is named "FIELD[I]")
        object GetFieldValue(short productId, string form, string window, string field);
        void SetFieldValue(short productId, string form, string window, string field, object value);
        /// <summary>Runs the field's change script, as if the user had changed it.</summary>
        void RunFieldChange(short productId, string form, string window, string field);
        void SetFieldLocked(short productId, string form, string window, string field, bool locked);
        void FocusField(short productId, string form, string window, string field);

        /// <summary>Every window, field, procedure and menu event of the runtime.</summary>
        event EventHandler<DexRuntimeEventArgs> RuntimeEvent;

        /// <summary>
        /// Runs a script (see the top of this file) in the product. Return statements hand their
        /// values to handler (which may be null when the script returns nothing). A script that
        /// cannot be compiled or run throws.
        /// </summary>
        void ExecuteScript(short productId, string script, IDataHandler handler);

        /// <summary>A new, closed connection to the current company's database.</summary>
        IDbConnection CreateDbConnection();

        // Host
        Color ColorNameToValue(string colorName);
        string RuntimePath { get; }
        /// <summary>The host's main window, MDI parent of the .NET forms shown in it.</summary>
        System.Windows.Forms.Form MainForm { get; }
    }
}

namespace Jalvanix.DexToNET
{
    /// <summary>
    /// Receives the values a script returns, in the order its return statements run.
    /// </summary>
    public interface IDataHandler
    {
        bool Return();
        void ReturnObjectValue(object data);
        void ReturnBooleanValue(bool data);
        void ReturnTinyIntegerValue(byte data);
        void ReturnIntegerValue(short data);
        void ReturnLongValue(int data);
        void ReturnCurrencyValue(decimal data);
        void ReturnDateTimeValue(DateTime data);
        void ReturnStringValue(string data);
        void ReturnIntegerAndStringValue(short shortValue, string stringValue);
    }
}

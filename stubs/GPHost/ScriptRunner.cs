// Stand-in for the Dexterity script engine of Dynamics GP (pass-through sanScript): a small tokenizer and
// statement interpreter for the script text that Jalvanix.DexToNET and the RCB add-in send (the forms are
// listed at the top of IDexRuntime.cs). Table statements run against the company database; window fields
// live in the runtime's memory; calls of the products' own Dexterity procedures, reports and dialogs are
// not rebuilt: they are logged and give neutral values (OKAY, 0, empty, false); a lookup's Display only
// fills the lookup window's fields from the record the script read.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Jalvanix.DexToNET;

namespace GPHost
{
    /// <summary>
    /// Interprets pass-through script text in one pass over a token list: Run tokenizes the text,
    /// then Block and Statement walk the statements with a run flag, so branches not taken are
    /// still parsed but have no effect. Table statements work on one Buffer per table, which holds
    /// the current record, key position and range; they read and write through the runtime's
    /// Database on its script connection, and err() reports the result of the last table statement.
    /// A reference resolves to a local, a buffer field or a window field kept by the runtime, and
    /// expressions yield bools, ints, decimals, strings or DateTimes.
    /// </summary>
    public class ScriptException : Exception
    {
        public ScriptException(string message) : base(message) { }
    }

    public class ScriptRunner
    {
        // err() values of table statements.
        public const int OKAY = 0, MISSING = 7, LOCKED = 16, DUPLICATE = 18, EOF = 31;

        private enum TK { Ident, Name, Str, Num, Sym, End }

        private struct Token
        {
            public TK Kind;
            public string Text;
            public override string ToString() { return Kind == TK.Name ? "'" + Text + "'" : Kind == TK.Str ? "\"" + Text + "\"" : Text; }
        }

        /// <summary>Table buffer of one script: field values, record read, position and range.</summary>
        private class Buffer
        {
            public TableDef Table;
            public object[] Values;
            public long? RowId;
            public KeyDef Key;
            public object[] Position;
            public long PositionRowId;
            public KeyDef RangeKey;
            public object[] RangeStart, RangeEnd;
        }

        private class Local
        {
            public DexType Type;
            public object Value;
        }

        /// <summary>An assignable place: a local, a table buffer field or a window field.</summary>
        private class Ref
        {
            public Local Local;
            public Buffer Buffer;
            public int FieldIndex = -1;
            public FormState Form;
            public string Window, Field;
            public string Text;
        }

        private class ExitWhile : Exception { }
        private class AbortScript : Exception { }

        private readonly HostRuntime _runtime;
        private readonly short _productId;
        private readonly IDataHandler _handler;
        private readonly Dictionary<string, Local> _locals = new Dictionary<string, Local>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<TableDef, Buffer> _buffers = new Dictionary<TableDef, Buffer>();
        private List<Token> _tokens;
        private int _pos;
        private int _err;

        public ScriptRunner(HostRuntime runtime, short productId, IDataHandler handler)
        {
            _runtime = runtime;
            _productId = productId;
            _handler = handler;
        }

        public void Run(string script)
        {
            _tokens = Tokenize(script);
            _pos = 0;
            try
            {
                Block(true);
                if (Peek.Kind != TK.End)
                {
                    throw Error("unexpected " + Peek);
                }
            }
            catch (AbortScript)
            {
                _runtime.Log("script aborted");
            }
        }

        #region Tokenizer

        private static List<Token> Tokenize(string s)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '{')
                {
                    int end = s.IndexOf('}', i);
                    i = end < 0 ? s.Length : end + 1;
                    continue;
                }
                if (c == '"')
                {
                    StringBuilder sb = new StringBuilder();
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == '"')
                        {
                            if (i + 1 < s.Length && s[i + 1] == '"') { sb.Append('"'); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    tokens.Add(new Token { Kind = TK.Str, Text = sb.ToString() });
                    continue;
                }
                if (c == '\'')
                {
                    int end = s.IndexOf('\'', i + 1);
                    if (end < 0) end = s.Length;
                    tokens.Add(new Token { Kind = TK.Name, Text = s.Substring(i + 1, end - i - 1) });
                    i = end + 1;
                    continue;
                }
                if (char.IsDigit(c))
                {
                    int start = i;
                    while (i < s.Length && (char.IsDigit(s[i]) || (s[i] == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))) i++;
                    tokens.Add(new Token { Kind = TK.Num, Text = s.Substring(start, i - start) });
                    continue;
                }
                if (char.IsLetter(c) || c == '_')
                {
                    int start = i;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                    tokens.Add(new Token { Kind = TK.Ident, Text = s.Substring(start, i - start) });
                    continue;
                }
                string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                if (two == "<>" || two == "<=" || two == ">=")
                {
                    tokens.Add(new Token { Kind = TK.Sym, Text = two });
                    i += 2;
                    continue;
                }
                tokens.Add(new Token { Kind = TK.Sym, Text = c.ToString() });
                i++;
            }
            tokens.Add(new Token { Kind = TK.End, Text = "<end of script>" });
            return tokens;
        }

        private Token Peek { get { return _tokens[_pos]; } }
        private Token PeekAt(int n) { return _tokens[Math.Min(_pos + n, _tokens.Count - 1)]; }
        private Token Next() { Token t = _tokens[_pos]; if (t.Kind != TK.End) _pos++; return t; }

        private bool IsWord(Token t, string word)
        {
            return t.Kind == TK.Ident && string.Equals(t.Text, word, StringComparison.OrdinalIgnoreCase);
        }

        private bool IsSym(Token t, string sym) { return t.Kind == TK.Sym && t.Text == sym; }

        private bool Accept(string word)
        {
            if (IsWord(Peek, word) || IsSym(Peek, word)) { _pos++; return true; }
            return false;
        }

        private void Expect(string word)
        {
            if (!Accept(word)) throw Error("expected " + word + " but found " + Peek);
        }

        /// <summary>A technical name: 'quoted' or a plain identifier.</summary>
        private string NameToken()
        {
            Token t = Next();
            if (t.Kind != TK.Name && t.Kind != TK.Ident) throw Error("expected a name but found " + t);
            return t.Text;
        }

        private ScriptException Error(string message)
        {
            StringBuilder near = new StringBuilder();
            for (int i = Math.Max(0, _pos - 6); i < Math.Min(_tokens.Count, _pos + 4); i++) near.Append(_tokens[i]).Append(' ');
            return new ScriptException("Script error: " + message + " (near: " + near.ToString().Trim() + ")");
        }

        /// <summary>Skips to the end of the current statement (for statements treated plainly).</summary>
        private string SkipStatement()
        {
            StringBuilder text = new StringBuilder();
            while (Peek.Kind != TK.End && !IsSym(Peek, ";")) text.Append(Next()).Append(' ');
            Accept(";");
            return text.ToString().Trim();
        }

        #endregion

        #region Statements

        /// <summary>Runs (or, with run false, only reads) statements up to "end", "else" or the end.</summary>
        private void Block(bool run)
        {
            while (Peek.Kind != TK.End && !IsWord(Peek, "end") && !IsWord(Peek, "else") && !IsWord(Peek, "elseif"))
            {
                Statement(run);
            }
        }

        private void Statement(bool run)
        {
            Token t = Peek;
            if (IsSym(t, ";")) { Next(); return; }
            if (t.Kind == TK.Ident)
            {
                string word = t.Text.ToLowerInvariant();
                bool isAssignment = IsSym(PeekAt(1), "=") || IsSym(PeekAt(1), "[") || IsWord(PeekAt(1), "of") || IsSym(PeekAt(1), ":");
                if (!isAssignment)
                {
                    switch (word)
                    {
                        case "local": Next(); LocalStatement(); return;
                        case "if": Next(); IfStatement(run); return;
                        case "while": Next(); WhileStatement(run); return;
                        case "exit":
                            Next();
                            string what = Peek.Kind == TK.Ident ? Next().Text : "";
                            Accept(";");
                            if (run)
                            {
                                if (what.Equals("while", StringComparison.OrdinalIgnoreCase)) throw new ExitWhile();
                                throw new AbortScript();
                            }
                            return;
                        case "abort": Next(); SkipStatement(); if (run) throw new AbortScript(); return;
                        case "range": Next(); RangeStatement(run); return;
                        case "clear":
                        case "fill": Next(); ClearFillStatement(run, word == "fill"); return;
                        case "get":
                        case "change": Next(); GetStatement(run, word == "change"); return;
                        case "save":
                        case "remove":
                        case "release": Next(); WriteStatement(run, word); return;
                        case "increment":
                        case "decrement": Next(); IncrementStatement(run, word == "increment" ? 1 : -1); return;
                        case "set": Next(); SetStatement(run); return;
                        case "return": Next(); ReturnStatement(run); return;
                        case "call": Next(); CallStatement(run); return;
                        case "open":
                        case "close": Next(); OpenCloseStatement(run, word == "open"); return;
                        case "run": Next(); RunScriptStatement(run); return;
                        case "lock":
                        case "unlock": Next(); LockStatement(run, word == "lock"); return;
                        case "error":
                        case "warning": Next(); MessageStatement(run, word == "error"); return;
                        // In Dexterity these statements hide, show, enable, disable or focus
                        // fields and windows, or act on them in other ways; in this stub the
                        // statement text is only logged and nothing changes.
                        case "hide": case "show": case "enable": case "disable": case "focus": case "redraw":
                        case "beep": case "restart": case "reject": case "expand":
                        case "copy": case "delete": case "assign":
                            string text = SkipStatement();
                            if (run) _runtime.Log("not rebuilt, skipped: " + text);
                            return;
                    }
                }
            }
            AssignmentStatement(run);
        }

        private void LocalStatement()
        {
            DexType type = TypeOf(NameToken());
            do
            {
                string name = NameToken();
                if (!_locals.ContainsKey(name)) _locals[name] = new Local { Type = type, Value = DexTypes.Empty(type) };
            } while (Accept(","));
            Accept(";");
        }

        /// <summary>Type of a local: a kind word, or the type of a field of that name.</summary>
        private DexType TypeOf(string typeName)
        {
            switch (typeName.ToLowerInvariant())
            {
                case "boolean": return DexType.Boolean;
                case "integer": return DexType.Integer;
                case "long": return DexType.Long;
                case "currency": return DexType.Currency;
                case "date": return DexType.Date;
                case "text": return DexType.Text;
                case "string": return DexType.String;
            }
            FieldDef field = _runtime.FindFieldDefinition(_productId, typeName);
            return field != null ? field.Type : DexType.String;
        }

        private void IfStatement(bool run)
        {
            bool taken = false;
            while (true)
            {
                object cond = Expression(run && !taken);
                Expect("then");
                bool doIt = run && !taken && Truth(cond);
                Block(doIt);
                taken |= doIt;
                if (Accept("elseif")) continue;
                if (Accept("else"))
                {
                    if (IsWord(Peek, "if")) { Next(); continue; }
                    Block(run && !taken);
                }
                break;
            }
            Expect("end");
            Expect("if");
            Accept(";");
        }

        private void WhileStatement(bool run)
        {
            int start = _pos;
            int guard = 0;
            while (true)
            {
                _pos = start;
                object cond = Expression(run);
                Expect("do");
                bool doIt = run && Truth(cond);
                bool exited = false;
                if (doIt)
                {
                    try
                    {
                        Block(true);
                    }
                    catch (ExitWhile)
                    {
                        exited = true;
                        SkipToEndWhile();
                    }
                }
                else
                {
                    Block(false);
                }
                Expect("end");
                Expect("while");
                Accept(";");
                if (!doIt || exited) return;
                if (++guard > 1000000) throw Error("loop does not end");
            }
        }

        private void SkipToEndWhile()
        {
            int depth = 0;
            while (Peek.Kind != TK.End)
            {
                if (IsWord(Peek, "end") && IsWord(PeekAt(1), "while"))
                {
                    if (depth == 0) return;
                    depth--;
                    _pos += 2;
                    continue;
                }
                if (IsWord(Peek, "while") && !IsWord(_tokens[Math.Max(0, _pos - 1)], "exit") && !IsWord(_tokens[Math.Max(0, _pos - 1)], "end")) depth++;
                Next();
            }
        }

        private void RangeStatement(bool run)
        {
            string mode = NameToken().ToLowerInvariant();
            Expect("table");
            Buffer b = BufferOf(NameToken());
            KeyDef key = OptionalKey(b);
            Accept(";");
            if (!run || b == null) return;
            KeyDef k = key ?? b.RangeKey ?? b.Key ?? FirstKey(b.Table);
            switch (mode)
            {
                case "clear": b.RangeStart = b.RangeEnd = null; b.RangeKey = null; break;
                case "start": b.RangeKey = k; b.RangeStart = KeyValues(b, k); if (b.RangeEnd == null) b.RangeEnd = Filled(k); break;
                case "end": b.RangeKey = k; b.RangeEnd = KeyValues(b, k); if (b.RangeStart == null) b.RangeStart = Cleared(k); break;
                default: throw Error("unknown range statement " + mode);
            }
            _err = OKAY;
        }

        private void ClearFillStatement(bool run, bool fill)
        {
            if (Accept("table"))
            {
                Buffer b = BufferOf(NameToken());
                Accept(";");
                if (run && b != null)
                {
                    for (int i = 0; i < b.Values.Length; i++)
                    {
                        DexType type = b.Table.Fields[i].Type;
                        b.Values[i] = fill ? DexTypes.Filled(type) : DexTypes.Empty(type);
                    }
                }
                return;
            }
            // In Dexterity, clear window and fill window set every field of the window to its
            // empty or filled value; in this stub the statement is only logged and the window's
            // fields keep their values.
            if (IsWord(Peek, "window") || IsWord(Peek, "form"))
            {
                string text = SkipStatement();
                if (run) _runtime.Log("not rebuilt, skipped: " + (fill ? "fill " : "clear ") + text);
                return;
            }
            Accept("field");
            Ref r = Reference(run);
            Accept(";");
            if (run)
            {
                DexType type = TypeOfRef(r);
                Store(r, fill ? DexTypes.Filled(type) : DexTypes.Empty(type));
            }
        }

        private void GetStatement(bool run, bool change)
        {
            string mode = "";
            if (!IsWord(Peek, "table")) mode = Next().Text.ToLowerInvariant();
            Expect("table");
            Buffer b = BufferOf(NameToken());
            KeyDef key = OptionalKey(b);
            SkipStatement();
            if (!run) return;
            if (b == null) { _err = MISSING; return; }
            KeyDef k = key ?? (mode == "" ? FirstKey(b.Table) : (b.Key ?? FirstKey(b.Table)));
            List<DexRecord> records = Sorted(b.Table, k);
            DexRecord found = null;
            switch (mode)
            {
                case "":
                    object[] wanted = KeyValues(b, k);
                    found = records.Find(r => CompareTuples(Tuple(b.Table, k, r), wanted) == 0);
                    break;
                case "first":
                case "last":
                    List<DexRecord> inRange = records.FindAll(r => InRange(b, k, r));
                    if (inRange.Count > 0) found = mode == "first" ? inRange[0] : inRange[inRange.Count - 1];
                    break;
                case "next":
                case "prev":
                    if (b.Position == null || b.Key != k)
                    {
                        inRange = records.FindAll(r => InRange(b, k, r));
                        if (inRange.Count > 0) found = mode == "next" ? inRange[0] : inRange[inRange.Count - 1];
                        break;
                    }
                    int sign = mode == "next" ? 1 : -1;
                    for (int i = mode == "next" ? 0 : records.Count - 1; i >= 0 && i < records.Count; i += sign)
                    {
                        int c = CompareTuples(Tuple(b.Table, k, records[i]), b.Position);
                        if (c == 0) c = records[i].RowId.CompareTo(b.PositionRowId);
                        if (c * sign > 0)
                        {
                            if (InRange(b, k, records[i])) found = records[i];
                            break;
                        }
                    }
                    break;
                default:
                    throw Error("unknown get statement " + mode);
            }
            if (found == null)
            {
                _err = mode == "" ? MISSING : EOF;
                return;
            }
            b.Values = (object[])found.Values.Clone();
            b.RowId = found.RowId;
            b.Key = k;
            b.Position = Tuple(b.Table, k, found);
            b.PositionRowId = found.RowId;
            _err = OKAY;
        }

        private void WriteStatement(bool run, string what)
        {
            Expect("table");
            Buffer b = BufferOf(NameToken());
            SkipStatement();
            if (!run) return;
            if (b == null) { _err = MISSING; return; }
            IDbConnection connection = _runtime.ScriptConnection;
            switch (what)
            {
                case "save":
                    if (b.RowId.HasValue)
                    {
                        _runtime.Database.Update(connection, b.Table, b.RowId.Value, b.Values);
                    }
                    else
                    {
                        KeyDef unique = FirstKey(b.Table);
                        if (unique != null)
                        {
                            object[] wanted = KeyValues(b, unique);
                            if (_runtime.Database.ReadAll(connection, b.Table).Exists(r => CompareTuples(Tuple(b.Table, unique, r), wanted) == 0))
                            {
                                _err = DUPLICATE;
                                return;
                            }
                        }
                        b.RowId = _runtime.Database.Insert(connection, b.Table, b.Values);
                    }
                    _err = OKAY;
                    break;
                case "remove":
                    if (!b.RowId.HasValue) { _err = MISSING; return; }
                    _runtime.Database.Delete(connection, b.Table, b.RowId.Value);
                    b.RowId = null;
                    _err = OKAY;
                    break;
                default:
                    _err = OKAY;
                    break;
            }
        }

        private void IncrementStatement(bool run, int sign)
        {
            Ref r = Reference(run);
            object by = 1;
            if (Accept("by")) by = Expression(run);
            Accept(";");
            if (run) Store(r, Arith("+", Load(r), sign * ToDecimal(by)));
        }

        private void SetStatement(bool run)
        {
            Ref r = Reference(run);
            Expect("to");
            object value = Expression(run);
            Accept(";");
            if (run) Store(r, value);
        }

        private void AssignmentStatement(bool run)
        {
            Ref r = Reference(run);
            if (!Accept("="))
            {
                string text = (r == null ? "" : r.Text) + " " + SkipStatement();
                if (run) _runtime.Log("not rebuilt, skipped: " + text);
                return;
            }
            if (IsWord(Peek, "return") && IsSym(PeekAt(1), "("))
            {
                _pos += 2;
                Expect(")");
                Accept(";");
                if (run) Store(r, _handler != null && _handler.Return());
                return;
            }
            object value = Expression(run);
            Accept(";");
            if (run) Store(r, value);
        }

        private void ReturnStatement(bool run)
        {
            string kind = NameToken().ToLowerInvariant();
            object value = Expression(run);
            Accept(";");
            if (!run) return;
            if (_handler == null) throw Error("return without a data handler");
            switch (kind)
            {
                case "boolean": _handler.ReturnBooleanValue((bool)DexTypes.Convert(value, DexType.Boolean)); break;
                case "integer": _handler.ReturnIntegerValue((short)DexTypes.Convert(value, DexType.Integer)); break;
                case "long": _handler.ReturnLongValue((int)DexTypes.Convert(value, DexType.Long)); break;
                case "currency": _handler.ReturnCurrencyValue((decimal)DexTypes.Convert(value, DexType.Currency)); break;
                case "date": _handler.ReturnDateTimeValue((DateTime)DexTypes.Convert(value, DexType.Date)); break;
                case "time": _handler.ReturnDateTimeValue(value is DateTime ? (DateTime)value : DexTypes.EmptyDate); break;
                case "string":
                case "text": _handler.ReturnStringValue((string)DexTypes.Convert(value, DexType.String)); break;
                default: throw Error("unknown return kind " + kind);
            }
        }

        /// <summary>error|warning EXPR;  shows the text in a message box over the host window.</summary>
        private void MessageStatement(bool run, bool error)
        {
            object value = Expression(run);
            Accept(";");
            if (!run) return;
            System.Windows.Forms.MessageBox.Show(_runtime.MainForm, (string)DexTypes.Convert(value, DexType.String), _runtime.MainForm == null ? "" : _runtime.MainForm.Text,
                System.Windows.Forms.MessageBoxButtons.OK, error ? System.Windows.Forms.MessageBoxIcon.Error : System.Windows.Forms.MessageBoxIcon.Warning);
        }

        /// <summary>call [with name] PROC [of form F][, args];  the product's own procedure: logged.</summary>
        private void CallStatement(bool run)
        {
            Accept("with");
            Accept("name");
            string proc = Peek.Kind == TK.Str ? Next().Text : NameToken();
            string form = null;
            if (Accept("of"))
            {
                Expect("form");
                form = NameToken();
            }
            // The arguments are only logged: out parameters keep their (empty) values.
            string args = SkipStatement().TrimStart(',', ' ');
            if (!run) return;
            _runtime.Log("call (not rebuilt, neutral result): " + proc + (form != null ? " of form " + form : "") + " (" + args + ")");
            if (form != null)
            {
                if (string.Equals(proc, "Display", StringComparison.OrdinalIgnoreCase)) DisplayLookup(form);
                _runtime.RaiseProcedure(_productId, form, proc);
            }
        }

        /// <summary>A lookup's Display shows the lookup for the record the script read (the U of M lookup: the
        /// item): the lookup window's fields take that record's values of the same name (the item's U of M
        /// schedule), which narrow the lookup's list.</summary>
        private void DisplayLookup(string form)
        {
            FormState fs = _runtime.Form(_productId, form);
            if (fs.Definition == null || !fs.Definition.Windows.Exists(w => w.IsScrolling)) return;
            WindowDef window = fs.Definition.Windows.Find(w => !w.IsScrolling);
            foreach (Buffer b in _buffers.Values)
            {
                if (b.RowId == null || window == null) continue;
                foreach (FieldDef field in window.Fields)
                {
                    FieldDef column = b.Table.Field(field.Name);
                    if (column != null) _runtime.SetFieldValue(fs.ProductId, fs.Name, window.Name, field.Name, b.Values[b.Table.Fields.IndexOf(column)]);
                }
            }
        }

        private void OpenCloseStatement(bool run, bool open)
        {
            if (Accept("form"))
            {
                string form = NameToken();
                SkipStatement();
                if (!run) return;
                if (open) _runtime.OpenForm(_productId, form); else _runtime.CloseForm(_productId, form);
                return;
            }
            if (Accept("window"))
            {
                string window = NameToken();
                string form = Accept("of") && Accept("form") ? NameToken() : null;
                SkipStatement();
                if (!run) return;
                FormState fs = _runtime.FormOfWindow(_productId, form, window);
                if (open) _runtime.OpenWindow(fs.ProductId, fs.Name, window); else _runtime.CloseWindow(fs.ProductId, fs.Name, window);
                return;
            }
            string text = SkipStatement();
            if (run) _runtime.Log("not rebuilt, skipped: " + (open ? "open " : "close ") + text);
        }

        /// <summary>run script [delayed] [field] FIELD;  runs a window field's change script.</summary>
        private void RunScriptStatement(bool run)
        {
            Expect("script");
            // In Dexterity, delayed postpones the field's change script until the current script
            // has finished; here the keyword is accepted and ignored, and the change script runs
            // at once.
            Accept("delayed");
            Accept("field");
            Ref r = Reference(run);
            Accept(";");
            if (!run) return;
            if (r != null && r.Form != null)
            {
                _runtime.RunFieldChange(r.Form.ProductId, r.Form.Name, r.Window, r.Field);
            }
            else
            {
                _runtime.Log("not rebuilt, skipped: run script " + (r == null ? "" : r.Text));
            }
        }

        private void LockStatement(bool run, bool locked)
        {
            if (IsWord(Peek, "window") || IsWord(Peek, "form") || IsWord(Peek, "table"))
            {
                string text = SkipStatement();
                if (run) _runtime.Log("not rebuilt, skipped: " + text);
                return;
            }
            Accept("field");
            Ref r = Reference(run);
            Accept(";");
            if (run && r != null && r.Form != null)
            {
                _runtime.SetFieldLocked(r.Form.ProductId, r.Form.Name, r.Window, r.Field, locked);
            }
        }

        #endregion

        #region Tables

        private Buffer BufferOf(string tableName)
        {
            TableDef table = _runtime.FindTable(_productId, tableName);
            if (table == null)
            {
                _runtime.Log("no table " + tableName + " in the dictionary");
                return null;
            }
            Buffer b;
            if (!_buffers.TryGetValue(table, out b))
            {
                b = new Buffer { Table = table, Values = new object[table.Fields.Count] };
                for (int i = 0; i < b.Values.Length; i++) b.Values[i] = DexTypes.Empty(table.Fields[i].Type);
                _buffers[table] = b;
            }
            return b;
        }

        /// <summary>[by 'KEY' | by KEY | by number N | by N]</summary>
        private KeyDef OptionalKey(Buffer b)
        {
            if (!Accept("by")) return null;
            Accept("number");
            Token t = Next();
            if (b == null) return null;
            if (t.Kind == TK.Num)
            {
                int n = int.Parse(t.Text);
                if (n < 1 || n > b.Table.Keys.Count) throw Error("table " + b.Table.Name + " has no key " + n);
                return b.Table.Keys[n - 1];
            }
            KeyDef key = b.Table.Key(t.Text);
            if (key == null) throw Error("table " + b.Table.Name + " has no key " + t.Text);
            return key;
        }

        private static KeyDef FirstKey(TableDef table)
        {
            return table.Keys.Count > 0 ? table.Keys[0] : null;
        }

        private static object[] KeyValues(Buffer b, KeyDef key)
        {
            if (key == null) return new object[0];
            object[] values = new object[key.Fields.Count];
            for (int i = 0; i < values.Length; i++) values[i] = b.Values[b.Table.Fields.IndexOf(key.Fields[i])];
            return values;
        }

        private static object[] Tuple(TableDef table, KeyDef key, DexRecord record)
        {
            if (key == null) return new object[0];
            object[] values = new object[key.Fields.Count];
            for (int i = 0; i < values.Length; i++) values[i] = record.Values[table.Fields.IndexOf(key.Fields[i])];
            return values;
        }

        private static object[] Filled(KeyDef key)
        {
            return key.Fields.ConvertAll(f => DexTypes.Filled(f.Type)).ToArray();
        }

        private static object[] Cleared(KeyDef key)
        {
            return key.Fields.ConvertAll(f => DexTypes.Empty(f.Type)).ToArray();
        }

        private static int CompareTuples(object[] a, object[] b)
        {
            for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
            {
                int c = DexTypes.Compare(a[i], b[i]);
                if (c != 0) return c;
            }
            return 0;
        }

        private List<DexRecord> Sorted(TableDef table, KeyDef key)
        {
            List<DexRecord> records = _runtime.Database.ReadAll(_runtime.ScriptConnection, table);
            records.Sort((x, y) =>
            {
                int c = CompareTuples(Tuple(table, key, x), Tuple(table, key, y));
                return c != 0 ? c : x.RowId.CompareTo(y.RowId);
            });
            return records;
        }

        private static bool InRange(Buffer b, KeyDef key, DexRecord record)
        {
            if (b.RangeStart == null || b.RangeKey == null) return true;
            object[] t = Tuple(b.Table, b.RangeKey, record);
            return CompareTuples(t, b.RangeStart) >= 0 && CompareTuples(t, b.RangeEnd) <= 0;
        }

        #endregion

        #region References and values

        /// <summary>
        /// NAME | 'NAME' [ [I] ] [:'PART'] [of table T | of window W [of form F] | of form F]
        /// </summary>
        private Ref Reference(bool run)
        {
            Token t = Next();
            if (t.Kind != TK.Name && t.Kind != TK.Ident) throw Error("expected a field or variable but found " + t);
            string name = t.Text;
            if (Accept("["))
            {
                object index = Expression(run);
                Expect("]");
                name += "[" + Convert.ToString(index, CultureInfo.InvariantCulture) + "]";
            }
            if (Accept(":")) name += ":" + NameToken();
            Ref r = new Ref { Text = name };
            if (IsWord(Peek, "of") && (IsWord(PeekAt(1), "table") || IsWord(PeekAt(1), "window") || IsWord(PeekAt(1), "form") || IsWord(PeekAt(1), "file")))
            {
                Next();
                string kind = Next().Text.ToLowerInvariant();
                string container = NameToken();
                if (kind == "table" || kind == "file")
                {
                    r.Text += " of table " + container;
                    Buffer b = BufferOf(container);
                    if (b != null)
                    {
                        r.Buffer = b;
                        r.FieldIndex = b.Table.Fields.FindIndex(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                        if (r.FieldIndex < 0) throw Error("table " + b.Table.Name + " has no field " + name);
                    }
                    return r;
                }
                string window = kind == "window" ? container : null;
                string form = kind == "form" ? container : null;
                if (window != null && IsWord(Peek, "of") && IsWord(PeekAt(1), "form"))
                {
                    _pos += 2;
                    form = NameToken();
                }
                FormState fs = _runtime.FormOfWindow(_productId, form, window ?? form);
                r.Form = fs;
                r.Window = window ?? form;
                r.Field = name;
                r.Text += " of window " + r.Window + " of form " + fs.Name;
                return r;
            }
            Local local;
            if (_locals.TryGetValue(name, out local)) r.Local = local;
            return r;
        }

        private DexType TypeOfRef(Ref r)
        {
            if (r.Local != null) return r.Local.Type;
            if (r.Buffer != null) return r.Buffer.Table.Fields[r.FieldIndex].Type;
            if (r.Form != null)
            {
                FieldDef def = _runtime.WindowFieldDefinition(r.Form, r.Window, r.Field);
                if (def != null) return def.Type;
            }
            return DexType.String;
        }

        private object Load(Ref r)
        {
            if (r.Local != null) return r.Local.Value;
            if (r.Buffer != null) return r.Buffer.Values[r.FieldIndex];
            if (r.Form != null) return _runtime.GetFieldValue(r.Form.ProductId, r.Form.Name, r.Window, r.Field);
            object constant = Constant(r.Text);
            if (constant != null) return constant;
            _runtime.Log("unknown name " + r.Text + " read as empty");
            return null;
        }

        private void Store(Ref r, object value)
        {
            if (r == null) return;
            if (r.Local != null) r.Local.Value = DexTypes.Convert(value, r.Local.Type);
            else if (r.Buffer != null) r.Buffer.Values[r.FieldIndex] = DexTypes.Convert(value, r.Buffer.Table.Fields[r.FieldIndex].Type);
            else if (r.Form != null) _runtime.SetFieldValue(r.Form.ProductId, r.Form.Name, r.Window, r.Field, value);
            else _runtime.Log("assignment to unknown name " + r.Text + " skipped");
        }

        private object Constant(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "TRUE": return true;
                case "FALSE": return false;
                case "OKAY": return OKAY;
                case "MISSING": return MISSING;
                case "LOCKED": return LOCKED;
                case "DUPLICATE": return DUPLICATE;
                case "EOF": return EOF;
                case "ASKBUTTON1": return 1;
                case "ASKBUTTON2": return 2;
                case "ASKBUTTON3": return 3;
            }
            return _runtime.GetConstant(_productId, name);
        }

        #endregion

        #region Expressions

        private object Expression(bool run)
        {
            object left = AndExpr(run);
            while (Accept("or"))
            {
                object right = AndExpr(run);
                left = run ? (object)(Truth(left) || Truth(right)) : null;
            }
            return left;
        }

        private object AndExpr(bool run)
        {
            object left = NotExpr(run);
            while (Accept("and"))
            {
                object right = NotExpr(run);
                left = run ? (object)(Truth(left) && Truth(right)) : null;
            }
            return left;
        }

        private object NotExpr(bool run)
        {
            if (Accept("not"))
            {
                object v = NotExpr(run);
                return run ? (object)!Truth(v) : null;
            }
            return Comparison(run);
        }

        private object Comparison(bool run)
        {
            object left = Sum(run);
            string[] ops = { "=", "<>", "<", ">", "<=", ">=" };
            foreach (string op in ops)
            {
                if (IsSym(Peek, op))
                {
                    Next();
                    object right = Sum(run);
                    if (!run) return null;
                    int c = CompareValues(left, right);
                    switch (op)
                    {
                        case "=": return c == 0;
                        case "<>": return c != 0;
                        case "<": return c < 0;
                        case ">": return c > 0;
                        case "<=": return c <= 0;
                        default: return c >= 0;
                    }
                }
            }
            return left;
        }

        private object Sum(bool run)
        {
            object left = Product(run);
            while (IsSym(Peek, "+") || IsSym(Peek, "-"))
            {
                string op = Next().Text;
                object right = Product(run);
                left = run ? Arith(op, left, right) : null;
            }
            return left;
        }

        private object Product(bool run)
        {
            object left = Unary(run);
            while (IsSym(Peek, "*") || IsSym(Peek, "/") || IsWord(Peek, "div") || IsWord(Peek, "mod"))
            {
                string op = Next().Text.ToLowerInvariant();
                object right = Unary(run);
                left = run ? Arith(op, left, right) : null;
            }
            return left;
        }

        private object Unary(bool run)
        {
            if (Accept("-"))
            {
                object v = Unary(run);
                return run ? (object)(-ToDecimal(v)) : null;
            }
            return Primary(run);
        }

        private object Primary(bool run)
        {
            Token t = Peek;
            if (IsSym(t, "("))
            {
                Next();
                object v = Expression(run);
                Expect(")");
                return v;
            }
            if (t.Kind == TK.Str) { Next(); return t.Text; }
            if (t.Kind == TK.Num)
            {
                Next();
                if (t.Text.Contains(".")) return decimal.Parse(t.Text, CultureInfo.InvariantCulture);
                long n = long.Parse(t.Text, CultureInfo.InvariantCulture);
                return n <= int.MaxValue ? (object)(int)n : (decimal)n;
            }
            if (t.Kind == TK.Ident && IsSym(PeekAt(1), "("))
            {
                return Function(run);
            }
            Ref r = Reference(run);
            return run ? Load(r) : null;
        }

        private object Function(bool run)
        {
            string name = Next().Text;
            Expect("(");
            List<object> args = new List<object>();
            string tableArg = null, formArg = null, windowArg = null;
            if (!IsSym(Peek, ")"))
            {
                do
                {
                    if (Accept("table") || Accept("file")) { tableArg = NameToken(); continue; }
                    if (Accept("form")) { formArg = NameToken(); continue; }
                    if (Accept("window"))
                    {
                        windowArg = NameToken();
                        if (Accept("of")) { Expect("form"); formArg = NameToken(); }
                        continue;
                    }
                    args.Add(Expression(run));
                } while (Accept(","));
            }
            Expect(")");
            string ofForm = null;
            if (IsWord(Peek, "of") && (IsWord(PeekAt(1), "form") || IsWord(PeekAt(1), "field")))
            {
                _pos += 2;
                ofForm = NameToken();
            }
            if (!run) return null;
            switch (name.ToLowerInvariant())
            {
                case "err":
                    return _err;
                case "str":
                    return args.Count == 0 || args[0] == null ? "" : Convert.ToString(args[0] is bool ? ((bool)args[0] ? 1 : 0) : args[0], CultureInfo.InvariantCulture);
                case "empty":
                    return args.Count == 0 || IsEmpty(args[0]);
                case "isopen":
                    if (windowArg != null)
                    {
                        FormState fs = _runtime.FormOfWindow(_productId, formArg, windowArg);
                        return _runtime.IsWindowOpen(fs.ProductId, fs.Name, windowArg);
                    }
                    return formArg != null && _runtime.IsFormOpen(_productId, formArg);
                case "getmsg":
                    return _runtime.GetMessage(_productId, (int)ToDecimal(args[0]));
                case "mkdate":
                    return new DateTime((int)ToDecimal(args[2]), (int)ToDecimal(args[0]), (int)ToDecimal(args[1]));
                case "mktime":
                    return DexTypes.EmptyDate.Add(new TimeSpan((int)ToDecimal(args[0]), (int)ToDecimal(args[1]), (int)ToDecimal(args[2])));
                case "sysdate":
                    return DateTime.Today;
                case "upper":
                    return Convert.ToString(args[0]).ToUpperInvariant();
                case "lower":
                    return Convert.ToString(args[0]).ToLowerInvariant();
                case "trim":
                    return Convert.ToString(args[0]).Trim();
                case "length":
                    return Convert.ToString(args[0]).Length;
                case "isregistered":
                    // The registration (licence) check of the product stays in force: never registered here.
                    _runtime.Log("IsRegistered" + (ofForm != null ? " of form " + ofForm : "") + ": not registered");
                    return false;
            }
            // Any other function gives null here, which reads as false, zero or empty, where
            // Dexterity would compute a value for it.
            _runtime.Log("function (not rebuilt, neutral result): " + name + (ofForm != null ? " of form " + ofForm : ""));
            return null;
        }

        private static bool IsEmpty(object v)
        {
            if (v == null) return true;
            if (v is string) return ((string)v).Trim().Length == 0;
            if (v is DateTime) return ((DateTime)v) <= DexTypes.EmptyDate;
            if (v is bool) return !(bool)v;
            return ToDecimal(v) == 0;
        }

        private static bool Truth(object v)
        {
            if (v == null) return false;
            if (v is bool) return (bool)v;
            if (v is string) return ((string)v).Length > 0;
            return ToDecimal(v) != 0;
        }

        private static decimal ToDecimal(object v)
        {
            return (decimal)DexTypes.Convert(v, DexType.Currency);
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null && b == null) return 0;
            if (a is string || b is string)
            {
                return string.CompareOrdinal(a == null ? "" : Convert.ToString(a, CultureInfo.InvariantCulture).TrimEnd(),
                    b == null ? "" : Convert.ToString(b, CultureInfo.InvariantCulture).TrimEnd());
            }
            if (a is DateTime || b is DateTime)
            {
                return ((DateTime)DexTypes.Convert(a, DexType.Date)).CompareTo((DateTime)DexTypes.Convert(b, DexType.Date));
            }
            return ToDecimal(a).CompareTo(ToDecimal(b));
        }

        private static object Arith(string op, object a, object b)
        {
            if (op == "+" && (a is string || b is string))
            {
                return Convert.ToString(a, CultureInfo.InvariantCulture) + Convert.ToString(b, CultureInfo.InvariantCulture);
            }
            if (a is DateTime && (op == "+" || op == "-") && !(b is DateTime))
            {
                return ((DateTime)a).AddDays((double)(op == "+" ? ToDecimal(b) : -ToDecimal(b)));
            }
            decimal x = ToDecimal(a), y = ToDecimal(b);
            switch (op)
            {
                case "+": return x + y;
                case "-": return x - y;
                case "*": return x * y;
                case "/": return y == 0 ? 0m : x / y;
                case "div": return y == 0 ? 0m : decimal.Truncate(x / y);
                default: return y == 0 ? 0m : x % y;
            }
        }

        #endregion
    }
}

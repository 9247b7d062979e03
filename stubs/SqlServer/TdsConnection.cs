// Stand-in for SQL Server: one client connection. Reads TDS messages (PRELOGIN, LOGIN7, SQL batch, RPC,
// transaction manager requests, bulk load, attention) and answers them from an ISqlSession of the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    sealed class TdsConnection
    {
        const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
        const int MORE = 0x01, ERROR = 0x02, COUNT = 0x10, ATTN = 0x20;
        const int CmdSelect = 0xC1, CmdInsert = 0xC3;
        static readonly Regex BulkMeta = new Regex(@"^\s*select @@trancount; SET FMTONLY ON select \* from (.+?) SET FMTONLY OFF", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex InsertBulk = new Regex(@"^\s*insert bulk (.+?) \(", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        readonly TcpClient _client;
        readonly Socket _sock;
        readonly NetworkStream _net;
        readonly ISqlEngine _engine;
        readonly TdsWriter _w;
        readonly int _spid;
        ISqlSession _session;
        string _loginDatabase = "master", _user = "";
        long _transactionId, _lastTransactionId;
        string _bulkTable;

        public TdsConnection(TcpClient client, ISqlEngine engine, int spid)
        {
            _client = client;
            _sock = client.Client;
            _sock.NoDelay = true;
            _net = client.GetStream();
            _engine = engine;
            _spid = spid;
            _w = new TdsWriter(_net) { Spid = spid };
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    if (!ReadMessage(out byte type, out byte status, out byte[] payload)) break;
                    if ((status & 0x18) != 0 && _session != null) ResetConnection((status & 0x10) != 0);
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: if (!Login(payload)) return; break;
                        case 0x01: Batch(payload); break;
                        case 0x03: Rpc(payload); break;
                        case 0x0E: Transaction(payload); break;
                        case 0x07: BulkLoad(payload); break;
                        case 0x06: _w.Done(DONE, ATTN, 0, 0); _w.EndMessage(); break;
                        default: throw new InvalidDataException("TDS message type 0x" + type.ToString("X2"));
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            catch (Exception e) { Console.WriteLine($"spid {_spid}: {e}"); }
            finally
            {
                try { _session?.Dispose(); } catch (Exception e) { Console.WriteLine($"spid {_spid}: {e.Message}"); }
                _client.Close();
            }
        }

        bool ReadMessage(out byte type, out byte status, out byte[] payload)
        {
            type = 0; status = 0; payload = null;
            var ms = new MemoryStream();
            byte[] h = new byte[8];
            bool first = true;
            while (true)
            {
                if (!ReadExactly(h, 8)) return false;
                if (first) { type = h[0]; status = h[1]; first = false; }
                int len = (h[2] << 8) | h[3];
                byte[] body = new byte[len - 8];
                if (!ReadExactly(body, body.Length)) return false;
                if (h[0] == 0x06) { type = 0x06; break; } // an attention ends a message the client gave up sending
                ms.Write(body, 0, body.Length);
                if ((h[1] & 0x01) != 0) break;
            }
            if ((h[1] & 0x02) != 0) return ReadMessage(out type, out status, out payload); // the client dropped the message (IGNORE)
            payload = ms.ToArray();
            return true;
        }

        bool ReadExactly(byte[] b, int n)
        {
            int got = 0;
            while (got < n)
            {
                int r = _net.Read(b, got, n - got);
                if (r <= 0) return false;
                got += r;
            }
            return true;
        }

        /// <summary>True when the client has sent an attention; the attention packet is consumed.</summary>
        bool AttentionPending()
        {
            if (_sock.Available < 8) return false;
            byte[] h = new byte[8];
            _sock.Receive(h, 0, 8, SocketFlags.Peek);
            if (h[0] != 0x06) return false;
            ReadExactly(h, 8);
            int rest = ((h[2] << 8) | h[3]) - 8;
            if (rest > 0) ReadExactly(new byte[rest], rest);
            return true;
        }

        /// <summary>
        /// Reset only rolls back an open transaction, unless the keep-transaction bit is set, and
        /// reopens the login database when no transaction is open. SQL Server's reset also clears
        /// session settings, temporary tables and other session state.
        /// </summary>
        void ResetConnection(bool keepTransaction)
        {
            if (!keepTransaction && _session.TranCount > 0)
            {
                _session.Rollback();
                _transactionId = 0;
            }
            if (!string.Equals(_session.Database, _loginDatabase, StringComparison.OrdinalIgnoreCase) && _session.TranCount == 0)
            {
                _session.Dispose();
                _session = _engine.Open(_loginDatabase);
            }
        }

        // ---- PRELOGIN and LOGIN7 ----

        void PreLogin()
        {
            // VERSION 11.0.2100, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT = 0 (instance ok), THREADID, MARS off
            byte[] body =
            {
                0x00, 0, 26, 0, 6,
                0x01, 0, 32, 0, 1,
                0x02, 0, 33, 0, 1,
                0x03, 0, 34, 0, 4,
                0x04, 0, 38, 0, 1,
                0xFF,
                11, 0, 0x08, 0x34, 0, 0,
                2,
                0,
                (byte)(_spid >> 24), (byte)(_spid >> 16), (byte)(_spid >> 8), (byte)_spid,
                0,
            };
            _w.Bytes(body);
            _w.EndMessage();
        }

        /// <summary>
        /// The login name and password are never checked in this stub. SQL Server authenticates the
        /// login and refuses a wrong password with error 18456.
        /// </summary>
        bool Login(byte[] p)
        {
            var r = new TdsReader(p);
            string Field(int index)
            {
                r.Pos = 36 + index * 4;
                int off = r.UInt16(), len = r.UInt16();
                r.Pos = off;
                return r.Ucs2(len);
            }
            int packetSize = BitConverter.ToInt32(p, 8);
            _user = Field(1);
            string database = Field(8);
            if (string.IsNullOrEmpty(database)) database = "master";
            if (!_engine.DatabaseExists(database))
            {
                _w.Message(true, 4060, 1, 11, $"Cannot open database \"{database}\" requested by the login. The login failed.", "", 1);
                _w.Message(true, 18456, 1, 14, $"Login failed for user '{_user}'.", "", 1);
                _w.Done(DONE, ERROR, 0, 0);
                _w.EndMessage();
                return false;
            }
            _session = _engine.Open(database);
            _loginDatabase = string.IsNullOrEmpty(_session.Database) ? database : _session.Database;
            _w.EnvChange(1, _loginDatabase, "master");
            _w.Message(false, 5701, 2, 0, $"Changed database context to '{_loginDatabase}'.", "", 1);
            _w.EnvChangeBytes(7, TdsWriter.Collation, new byte[0]);
            _w.EnvChange(2, "us_english", "");
            _w.Byte(0xAD);
            long at = _w.BeginLength();
            _w.Byte(1);
            _w.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            _w.BVarChar("Microsoft SQL Server");
            _w.Bytes(new byte[] { 11, 0, 0x08, 0x34 });
            _w.EndLength(at);
            if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
            _w.EnvChange(4, packetSize.ToString(), "4096");
            _w.Done(DONE, 0, 0, 0);
            _w.EndMessage();
            _w.PacketSize = packetSize;
            return true;
        }

        // ---- SQL batch and RPC ----

        void Batch(byte[] p)
        {
            var r = new TdsReader(p);
            r.SkipAllHeaders();
            string sql = r.Rest();
            Match m = BulkMeta.Match(sql);
            if (m.Success) { BulkMetadata(m.Groups[1].Value); return; }
            m = InsertBulk.Match(sql);
            if (m.Success)
            {
                _bulkTable = TableName(m.Groups[1].Value);
                _w.Done(DONE, 0, 0, 0);
                _w.EndMessage();
                return;
            }
            Respond(() => _session.ExecuteBatch(sql), false, true);
        }

        void Rpc(byte[] p)
        {
            var r = new TdsReader(p);
            r.SkipAllHeaders();
            while (!r.End)
            {
                int nameLen = r.UInt16();
                string name = nameLen == 0xFFFF ? ProcName(r.UInt16()) : r.Ucs2(nameLen);
                r.UInt16(); // option flags
                var parameters = new List<ParamValue>();
                while (!r.End)
                {
                    byte b = r.Peek();
                    if (b == 0x80 || b == 0xFE || b == 0xFF) { r.Byte(); break; }
                    string pname = r.BVarChar();
                    byte flags = r.Byte();
                    TdsType t = r.TypeInfo();
                    object v = r.Value(t);
                    var pv = new ParamValue { Name = pname, Value = v, IsOutput = (flags & 0x01) != 0, IsDefault = (flags & 0x02) != 0, Precision = t.Precision, Scale = t.Scale };
                    pv.Type = TdsReader.SqlTypeOf(t, out pv.MaxLength);
                    parameters.Add(pv);
                }
                if (!Respond(() => _session.ExecuteRpc(name, parameters), true, r.End, parameters)) return;
            }
        }

        static string ProcName(int id)
        {
            string[] names = { null, "sp_cursor", "sp_cursoropen", "sp_cursorprepare", "sp_cursorexecute", "sp_cursorprepexec", "sp_cursorunprepare",
                "sp_cursorfetch", "sp_cursoroption", "sp_cursorclose", "sp_executesql", "sp_prepare", "sp_execute", "sp_prepexec", "sp_prepexecrpc", "sp_unprepare" };
            return id > 0 && id < names.Length ? names[id] : "proc" + id;
        }

        /// <summary>Runs the engine call and writes its items as tokens. An ErrorItem ends the response.</summary>
        bool Respond(Func<List<BatchItem>> run, bool rpc, bool lastInMessage, List<ParamValue> parameters = null)
        {
            int before = _session.TranCount;
            List<BatchItem> items;
            try { items = run() ?? new List<BatchItem>(); }
            catch (Exception e)
            {
                Console.WriteLine($"spid {_spid}: {e}");
                items = new List<BatchItem> { new ErrorItem { Message = e.Message } };
            }
            TransactionChanges(before, items.Exists(i => i is ErrorItem));
            // An attention is only seen after the engine call returns, and then every 64 rows, so
            // the engine's work is never cut short. SQL Server stops the running batch when the
            // attention arrives.
            if (AttentionPending()) { _w.Done(DONE, ATTN, 0, 0); _w.EndMessage(); return false; }
            byte done = rpc ? DONEINPROC : DONE;
            byte final = rpc ? DONEPROC : DONE;
            int more = lastInMessage ? 0 : MORE;
            bool returned = false;
            foreach (BatchItem item in items)
            {
                switch (item)
                {
                    case ResultSetItem rs when rs.Columns.Count > 0:
                        _w.ColMetadata(rs.Columns);
                        long n = 0;
                        foreach (object[] row in rs.Rows)
                        {
                            long mark = _w.Mark;
                            try { _w.Row(rs.Columns, row); }
                            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
                            {
                                // a value that does not fit its column's type: the client gets the rows so far and an error
                                _w.Truncate(mark);
                                Console.WriteLine($"spid {_spid}: row {n + 1}: {e.Message}");
                                _w.Message(true, 245, 1, 16, "Conversion failed: " + e.Message, "", 1);
                                _w.Done(final, ERROR | more, 0, 0);
                                if (lastInMessage) _w.EndMessage(); else _w.FlushFull();
                                return true;
                            }
                            n++;
                            if ((n & 63) == 0)
                            {
                                _w.FlushFull();
                                if (AttentionPending()) { _w.Done(DONE, ATTN, 0, 0); _w.EndMessage(); return false; }
                            }
                        }
                        _w.Done(done, MORE | COUNT, CmdSelect, n);
                        break;
                    case RowCountItem rc:
                        _w.Done(done, MORE | COUNT, CmdInsert, rc.Count);
                        break;
                    case ReturnStatusItem st:
                        _w.Byte(0x79); _w.Int32(st.Status); returned = true;
                        break;
                    case OutputParamItem op:
                        // sent back in the type the client declared, as SQL Server does
                        int ordinal = parameters == null ? -1 : parameters.FindIndex(x => string.Equals(x.Name, op.Param.Name, StringComparison.OrdinalIgnoreCase));
                        ParamValue sent = ordinal < 0 ? op.Param : parameters[ordinal];
                        _w.ReturnValue(Math.Max(0, ordinal), new ParamValue { Name = op.Param.Name, Type = sent.Type, MaxLength = sent.MaxLength, Precision = sent.Precision, Scale = sent.Scale, Value = op.Param.Value });
                        break;
                    case DatabaseChangedItem db:
                        _w.EnvChange(1, db.NewDatabase, db.OldDatabase);
                        break;
                    case ErrorItem er:
                        _w.Message(true, er.Number, er.State, er.Severity, er.Message, er.ProcName, er.Line);
                        _w.Done(final, ERROR | more, 0, 0);
                        if (lastInMessage) _w.EndMessage(); else _w.FlushFull();
                        return true;
                }
                _w.FlushFull();
            }
            if (rpc && !returned) { _w.Byte(0x79); _w.Int32(0); }
            _w.Done(final, more, 0, 0);
            if (lastInMessage) _w.EndMessage(); else _w.FlushFull();
            return true;
        }

        /// <summary>Tells the client when a batch began or ended a transaction (ENVCHANGE 8, 9).</summary>
        void TransactionChanges(int before, bool failed)
        {
            int after = _session.TranCount;
            if (before == 0 && after > 0) BeginEnv();
            else if (before > 0 && after == 0) EndEnv(failed ? (byte)10 : (byte)9);
        }

        void BeginEnv()
        {
            _transactionId = ++_lastTransactionId;
            _w.EnvChangeBytes(8, BitConverter.GetBytes(_transactionId), new byte[0]);
        }

        void EndEnv(byte type)
        {
            _w.EnvChangeBytes(type, new byte[0], BitConverter.GetBytes(_transactionId));
            _transactionId = 0;
        }

        // ---- transaction manager requests ----

        void Transaction(byte[] p)
        {
            var r = new TdsReader(p);
            r.SkipAllHeaders();
            int request = r.UInt16();
            try
            {
                switch (request)
                {
                    case 5: // TM_BEGIN_XACT
                        // The isolation level and transaction name that follow the request type
                        // are not read in this stub. SQL Server starts the transaction at the
                        // requested isolation level.
                        _session.BeginTransaction();
                        BeginEnv();
                        break;
                    case 7: // TM_COMMIT_XACT
                    case 8: // TM_ROLLBACK_XACT
                        r.BVarChar();
                        bool begin = !r.End && (r.Byte() & 0x01) != 0;
                        if (_session.TranCount == 0)
                            throw new TdsError(request == 7 ? 3902 : 3903, $"The {(request == 7 ? "COMMIT" : "ROLLBACK")} TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                        if (request == 7) _session.Commit(); else _session.Rollback();
                        EndEnv(request == 7 ? (byte)9 : (byte)10);
                        if (begin) { _session.BeginTransaction(); BeginEnv(); }
                        break;
                    // A save request is answered with DONE, and no save point is made in this
                    // stub. SQL Server records a named save point that a later rollback can return
                    // to.
                    case 9: // TM_SAVE_XACT
                        break;
                    default:
                        throw new TdsError(40000, "Transaction manager request " + request + " is not supported.");
                }
                _w.Done(DONE, 0, 0, 0);
            }
            catch (Exception e)
            {
                int number = e is TdsError te ? te.Number : 50000;
                _w.Message(true, number, 1, 16, e.Message, "", 1);
                _w.Done(DONE, ERROR, 0, 0);
            }
            _w.EndMessage();
        }

        sealed class TdsError : Exception
        {
            public readonly int Number;
            public TdsError(int number, string message) : base(message) { Number = number; }
        }

        // ---- bulk load (SqlBulkCopy) ----

        static string TableName(string multipart)
        {
            string s = multipart.Trim();
            int dot = s.LastIndexOf('.');
            if (dot >= 0 && !s.EndsWith("]")) s = s.Substring(dot + 1);
            else if (s.EndsWith("]")) { int open = s.LastIndexOf('['); s = s.Substring(open + 1, s.Length - open - 2); }
            return s.Trim('"', '[', ']');
        }

        /// <summary>Answers SqlBulkCopy's first query: @@trancount, the table's columns (FMTONLY) and their collations.</summary>
        void BulkMetadata(string table)
        {
            string name = TableName(table);
            List<ColumnInfo> cols;
            try { cols = _session.GetTableColumns(name); }
            catch (Exception) { cols = null; }
            if (cols == null || cols.Count == 0)
            {
                _w.Message(true, 208, 1, 16, $"Invalid object name '{name}'.", "", 1);
                _w.Done(DONE, ERROR, 0, 0);
                _w.EndMessage();
                return;
            }
            var count = new List<ColumnInfo> { new ColumnInfo { Name = "", Type = SqlType.Int, Nullable = true } };
            _w.ColMetadata(count);
            _w.Row(count, new object[] { _session.TranCount });
            _w.Done(DONE, MORE | COUNT, CmdSelect, 1);
            _w.ColMetadata(cols);
            _w.Done(DONE, MORE | COUNT, CmdSelect, 0);
            var coll = new List<ColumnInfo>
            {
                new ColumnInfo { Name = "colid", Type = SqlType.Int },
                new ColumnInfo { Name = "name", Type = SqlType.NVarChar, MaxLength = 128 },
                new ColumnInfo { Name = "tds_collation", Type = SqlType.VarBinary, MaxLength = 5 },
                new ColumnInfo { Name = "collation_name", Type = SqlType.NVarChar, MaxLength = 128 },
            };
            _w.ColMetadata(coll);
            for (int i = 0; i < cols.Count; i++)
            {
                bool text = cols[i].Type == SqlType.NVarChar || cols[i].Type == SqlType.VarChar;
                _w.Row(coll, new object[] { i + 1, cols[i].Name, text ? TdsWriter.Collation : null, text ? TdsWriter.CollationName : null });
            }
            _w.Done(DONEINPROC, MORE | COUNT, CmdSelect, cols.Count);
            _w.Byte(0x79); _w.Int32(0);
            _w.Done(DONEPROC, MORE, 0, 0);
            _w.Done(DONE, 0, 0, 0);
            _w.EndMessage();
        }

        /// <summary>The rows that follow "insert bulk": COLMETADATA, ROWs, DONE.</summary>
        void BulkLoad(byte[] p)
        {
            var r = new TdsReader(p);
            var names = new List<string>();
            var types = new List<TdsType>();
            var rows = new List<object[]>();
            try
            {
                while (!r.End)
                {
                    byte token = r.Byte();
                    if (token == 0x81)
                    {
                        int n = r.UInt16();
                        for (int i = 0; i < n; i++)
                        {
                            r.Int32(); r.UInt16();
                            TdsType t = r.TypeInfo();
                            if (t.Code == 0x23 || t.Code == 0x63 || t.Code == 0x22)
                                for (int parts = r.Byte(); parts > 0; parts--) r.Ucs2(r.UInt16());
                            types.Add(t);
                            names.Add(r.BVarChar());
                        }
                    }
                    else if (token == 0xD1)
                    {
                        var row = new object[types.Count];
                        for (int i = 0; i < row.Length; i++) row[i] = r.Value(types[i]);
                        rows.Add(row);
                    }
                    else break; // DONE
                }
                _session.BulkInsert(_bulkTable, names, rows);
                _w.Done(DONE, COUNT, CmdInsert, rows.Count);
            }
            catch (Exception e)
            {
                Console.WriteLine($"spid {_spid}: bulk load into {_bulkTable}: {e.Message}");
                _w.Message(true, 4815, 1, 16, e.Message, "", 1);
                _w.Done(DONE, ERROR, 0, 0);
            }
            _bulkTable = null;
            _w.EndMessage();
        }
    }
}

// Stand-in for SQL Server: writes TDS 7.4 packets and tokens (the server's side of the protocol).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    sealed class TdsWriter
    {
        /// <summary>SQL_Latin1_General_CP1_CI_AS, the collation of every string column.</summary>
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        public const string CollationName = "SQL_Latin1_General_CP1_CI_AS";
        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

        readonly Stream _net;
        readonly MemoryStream _buf = new MemoryStream();
        byte _packetId = 1;
        public int PacketSize = 4096;
        public int Spid;

        public TdsWriter(Stream net) { _net = net; }

        public void Byte(byte b) => _buf.WriteByte(b);
        public void UInt16(int v) { _buf.WriteByte((byte)v); _buf.WriteByte((byte)(v >> 8)); }
        public void Int32(int v) { UInt16(v & 0xFFFF); UInt16((v >> 16) & 0xFFFF); }
        public void Int64(long v) { Int32((int)v); Int32((int)(v >> 32)); }
        public void Bytes(byte[] b) => _buf.Write(b, 0, b.Length);
        public void Ucs2(string s) => Bytes(Encoding.Unicode.GetBytes(s));
        public void BVarChar(string s) { Byte((byte)s.Length); Ucs2(s); }
        public void USVarChar(string s) { UInt16(s.Length); Ucs2(s); }

        /// <summary>Starts a token whose body is preceded by a 2-byte length; returns the position to pass to EndLength.</summary>
        public long BeginLength() { long p = _buf.Position; UInt16(0); return p; }
        public void EndLength(long p)
        {
            int len = (int)(_buf.Position - p - 2);
            byte[] b = _buf.GetBuffer();
            b[p] = (byte)len;
            b[p + 1] = (byte)(len >> 8);
        }

        /// <summary>The length of what is buffered and not sent; Truncate drops what was written after it.</summary>
        public long Mark => _buf.Length;
        public void Truncate(long mark) => _buf.SetLength(mark);

        /// <summary>Sends the full packets buffered so far, keeping the last partial one.</summary>
        public void FlushFull()
        {
            int payload = PacketSize - 8, len = (int)_buf.Length, pos = 0;
            byte[] data = _buf.GetBuffer();
            while (len - pos > payload) { Send(data, pos, payload, false); pos += payload; }
            if (pos == 0) return;
            byte[] rest = new byte[len - pos];
            Array.Copy(data, pos, rest, 0, rest.Length);
            _buf.SetLength(0);
            _buf.Write(rest, 0, rest.Length);
        }

        /// <summary>Sends what is buffered as the end of the message.</summary>
        public void EndMessage()
        {
            FlushFull();
            Send(_buf.GetBuffer(), 0, (int)_buf.Length, true);
            _buf.SetLength(0);
            _packetId = 1;
        }

        void Send(byte[] data, int offset, int count, bool last)
        {
            byte[] p = new byte[count + 8];
            p[0] = 0x04;
            p[1] = (byte)(last ? 1 : 0);
            p[2] = (byte)((count + 8) >> 8);
            p[3] = (byte)(count + 8);
            p[4] = (byte)(Spid >> 8);
            p[5] = (byte)Spid;
            p[6] = _packetId++;
            Array.Copy(data, offset, p, 8, count);
            _net.Write(p, 0, p.Length);
        }

        // ---- tokens ----

        public void Done(byte token, int status, int curCmd, long count)
        {
            Byte(token); UInt16(status); UInt16(curCmd); Int64(count);
        }

        public void Message(bool error, int number, byte state, byte severity, string text, string proc, int line)
        {
            Byte(error ? (byte)0xAA : (byte)0xAB);
            long p = BeginLength();
            Int32(number); Byte(state); Byte(severity);
            // The server-name field of every error and info token is this fixed text, whereas SQL
            // Server puts its own server name there.
            USVarChar(text ?? ""); BVarChar("DRAMEREX"); BVarChar(proc ?? ""); Int32(line);
            EndLength(p);
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            Byte(0xE3);
            long p = BeginLength();
            Byte(type); BVarChar(newValue); BVarChar(oldValue);
            EndLength(p);
        }

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3);
            long p = BeginLength();
            Byte(type);
            Byte((byte)newValue.Length); Bytes(newValue);
            Byte((byte)oldValue.Length); Bytes(oldValue);
            EndLength(p);
        }

        public void ColMetadata(IList<ColumnInfo> cols)
        {
            Byte(0x81);
            UInt16(cols.Count);
            foreach (var c in cols)
            {
                Int32(0);
                int flags = (c.Nullable ? 0x01 : 0) | (c.Identity ? 0x10 : 0x08);
                UInt16(flags);
                TypeInfo(c.Type, c.MaxLength, c.Precision, c.Scale);
                BVarChar(c.Name ?? "");
            }
        }

        public void Row(IList<ColumnInfo> cols, object[] row)
        {
            Byte(0xD1);
            for (int i = 0; i < cols.Count; i++)
                Value(cols[i].Type, cols[i].MaxLength, cols[i].Precision, cols[i].Scale, i < row.Length ? row[i] : null);
        }

        public void ReturnValue(int ordinal, ParamValue p)
        {
            Byte(0xAC);
            UInt16(ordinal);
            string name = p.Name ?? "";
            BVarChar(name.Length == 0 || name.StartsWith("@") ? name : "@" + name);
            Byte(0x01);
            Int32(0);
            UInt16(0x01);
            TypeInfo(p.Type, p.MaxLength, p.Precision, p.Scale);
            Value(p.Type, p.MaxLength, p.Precision, p.Scale, p.Value);
        }

        static bool IsPlp(SqlType t, int maxLength) =>
            (t == SqlType.NVarChar || t == SqlType.VarChar) ? (maxLength < 0 || maxLength > 4000)
            : t == SqlType.VarBinary && (maxLength < 0 || maxLength > 8000);

        static int DecimalBytes(byte precision) => precision <= 9 ? 5 : precision <= 19 ? 9 : precision <= 28 ? 13 : 17;

        public void TypeInfo(SqlType t, int maxLength, byte precision, byte scale)
        {
            switch (t)
            {
                case SqlType.Int: Byte(0x26); Byte(4); break;
                case SqlType.BigInt: Byte(0x26); Byte(8); break;
                case SqlType.SmallInt: Byte(0x26); Byte(2); break;
                case SqlType.TinyInt: Byte(0x26); Byte(1); break;
                case SqlType.Bit: Byte(0x68); Byte(1); break;
                case SqlType.Decimal:
                    if (precision == 0) precision = 18;
                    Byte(0x6A); Byte(17); Byte(precision); Byte(scale); break; // 17 like SQL Server: SqlBulkCopy writes 17 bytes per value
                case SqlType.Float: Byte(0x6D); Byte(8); break;
                case SqlType.Real: Byte(0x6D); Byte(4); break;
                case SqlType.Money: Byte(0x6E); Byte(8); break;
                case SqlType.DateTime: Byte(0x6F); Byte(8); break;
                case SqlType.Date: Byte(0x28); break;
                case SqlType.UniqueIdentifier: Byte(0x24); Byte(16); break;
                case SqlType.VarBinary:
                    Byte(0xA5); UInt16(IsPlp(t, maxLength) ? 0xFFFF : Math.Max(1, maxLength)); break;
                default: // NVarChar, VarChar: strings always travel as nvarchar
                    Byte(0xE7); UInt16(IsPlp(t, maxLength) ? 0xFFFF : Math.Max(1, maxLength) * 2); Bytes(Collation); break;
            }
        }

        public void Value(SqlType t, int maxLength, byte precision, byte scale, object v)
        {
            if (v is DBNull) v = null;
            var inv = CultureInfo.InvariantCulture;
            switch (t)
            {
                case SqlType.Int: if (v == null) Byte(0); else { Byte(4); Int32(Convert.ToInt32(v, inv)); } break;
                case SqlType.BigInt: if (v == null) Byte(0); else { Byte(8); Int64(Convert.ToInt64(v, inv)); } break;
                case SqlType.SmallInt: if (v == null) Byte(0); else { Byte(2); UInt16(Convert.ToInt16(v, inv)); } break;
                case SqlType.TinyInt: if (v == null) Byte(0); else { Byte(1); Byte(Convert.ToByte(v, inv)); } break;
                case SqlType.Bit: if (v == null) Byte(0); else { Byte(1); Byte(ToBool(v) ? (byte)1 : (byte)0); } break;
                case SqlType.Decimal:
                    if (v == null) { Byte(0); break; }
                    DecimalValue(Convert.ToDecimal(v, inv), precision == 0 ? (byte)18 : precision, scale); break;
                case SqlType.Float: if (v == null) Byte(0); else { Byte(8); Int64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v, inv))); } break;
                case SqlType.Real: if (v == null) Byte(0); else { Byte(4); Int32(BitConverter.SingleToInt32Bits(Convert.ToSingle(v, inv))); } break;
                case SqlType.Money:
                    if (v == null) { Byte(0); break; }
                    long m = (long)decimal.Round(Convert.ToDecimal(v, inv) * 10000m);
                    Byte(8); Int32((int)(m >> 32)); Int32((int)m); break;
                case SqlType.DateTime:
                    if (v == null) { Byte(0); break; }
                    DateTime d = ToDateTime(v);
                    int days = (d.Date - Base1900).Days;
                    long ticks = (long)Math.Round(d.TimeOfDay.Ticks * 3 / 100000.0);
                    if (ticks >= 25920000) { days++; ticks = 0; }
                    Byte(8); Int32(days); Int32((int)ticks); break;
                case SqlType.Date:
                    if (v == null) { Byte(0); break; }
                    int dn = (ToDateTime(v).Date - DateTime.MinValue).Days;
                    Byte(3); Byte((byte)dn); Byte((byte)(dn >> 8)); Byte((byte)(dn >> 16)); break;
                case SqlType.UniqueIdentifier:
                    if (v == null) { Byte(0); break; }
                    Byte(16); Bytes(v is Guid g ? g.ToByteArray() : Guid.Parse(v.ToString()).ToByteArray()); break;
                case SqlType.VarBinary:
                    byte[] bin = v == null ? null : v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, inv));
                    VarValue(bin, IsPlp(t, maxLength)); break;
                default:
                    string s = v == null ? null : v is DateTime dt ? dt.ToString("yyyy-MM-dd HH:mm:ss.fff", inv)
                        : v is bool bo ? (bo ? "1" : "0") : Convert.ToString(v, inv);
                    VarValue(s == null ? null : Encoding.Unicode.GetBytes(s), IsPlp(t, maxLength)); break;
            }
        }

        void VarValue(byte[] b, bool plp)
        {
            if (!plp)
            {
                if (b == null) { UInt16(0xFFFF); return; }
                UInt16(b.Length); Bytes(b); return;
            }
            if (b == null) { Int64(-1); return; }
            Int64(b.Length);
            if (b.Length > 0) { Int32(b.Length); Bytes(b); }
            Int32(0);
        }

        void DecimalValue(decimal d, byte precision, byte scale)
        {
            d = decimal.Round(d, Math.Min((int)scale, 28), MidpointRounding.AwayFromZero);
            int[] bits = decimal.GetBits(d);
            int e = (bits[3] >> 16) & 0xFF;
            bool neg = bits[3] < 0;
            var mant = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
            if (e < scale) mant *= BigInteger.Pow(10, scale - e);
            byte[] mb = mant.ToByteArray(); // little endian, may carry a sign byte
            int len = DecimalBytes(precision) - 1;
            int needed = mb.Length;
            while (needed > 0 && mb[needed - 1] == 0) needed--;
            if (needed > len) len = 16;
            Byte((byte)(len + 1));
            Byte(neg && !mant.IsZero ? (byte)0 : (byte)1);
            for (int i = 0; i < len; i++) Byte(i < needed ? mb[i] : (byte)0);
        }

        static bool ToBool(object v)
        {
            if (v is bool b) return b;
            if (v is string s) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            return Convert.ToDecimal(v, CultureInfo.InvariantCulture) != 0;
        }

        static DateTime ToDateTime(object v) =>
            v is DateTime d ? d : DateTime.Parse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
    }
}

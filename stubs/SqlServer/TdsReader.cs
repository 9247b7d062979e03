// Stand-in for SQL Server: reads the client's TDS messages (LOGIN7, batch, RPC parameters, bulk rows).
using System;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>A TYPE_INFO as the client sends it.</summary>
    sealed class TdsType
    {
        public byte Code;
        public int MaxLength;
        public byte Precision, Scale;
        public bool Plp;
    }

    sealed class TdsReader
    {
        readonly byte[] _b;
        public int Pos;
        public TdsReader(byte[] b) { _b = b; }
        public bool End => Pos >= _b.Length;
        public byte Peek() => _b[Pos];
        public byte Byte() => _b[Pos++];
        public int UInt16() { int v = _b[Pos] | (_b[Pos + 1] << 8); Pos += 2; return v; }
        public int Int32() { int v = BitConverter.ToInt32(_b, Pos); Pos += 4; return v; }
        public long Int64() { long v = BitConverter.ToInt64(_b, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Array.Copy(_b, Pos, r, 0, n); Pos += n; return r; }
        public string Ucs2(int chars) { string s = Encoding.Unicode.GetString(_b, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() => Ucs2(Byte());
        public string Rest() => Ucs2((_b.Length - Pos) / 2);

        /// <summary>Skips ALL_HEADERS (7.2 and later) at the start of a batch, RPC or transaction request.</summary>
        public void SkipAllHeaders()
        {
            if (_b.Length < 4) return;
            int total = BitConverter.ToInt32(_b, 0);
            if (total >= 4 && total <= _b.Length) Pos = total;
        }

        public TdsType TypeInfo()
        {
            var t = new TdsType { Code = Byte() };
            switch (t.Code)
            {
                case 0x30: t.MaxLength = 1; break; // tinyint
                case 0x32: t.MaxLength = 1; break; // bit
                case 0x34: t.MaxLength = 2; break; // smallint
                case 0x38: t.MaxLength = 4; break; // int
                case 0x3A: t.MaxLength = 4; break; // smalldatetime
                case 0x3B: t.MaxLength = 4; break; // real
                case 0x3C: t.MaxLength = 8; break; // money
                case 0x3D: t.MaxLength = 8; break; // datetime
                case 0x3E: t.MaxLength = 8; break; // float
                case 0x7A: t.MaxLength = 4; break; // smallmoney
                case 0x7F: t.MaxLength = 8; break; // bigint
                case 0x28: break; // date
                case 0x29: case 0x2A: case 0x2B: t.Scale = Byte(); break; // time, datetime2, datetimeoffset
                case 0x6A: case 0x6C: t.MaxLength = Byte(); t.Precision = Byte(); t.Scale = Byte(); break;
                case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: t.MaxLength = Byte(); break;
                case 0xA5: case 0xAD:
                    t.MaxLength = UInt16(); t.Plp = t.MaxLength == 0xFFFF; break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    t.MaxLength = UInt16(); t.Plp = t.MaxLength == 0xFFFF; Pos += 5; break;
                case 0x23: case 0x63: case 0x22: // text, ntext, image
                    t.MaxLength = Int32(); if (t.Code != 0x22) Pos += 5; break;
                case 0xF1: // xml
                    t.Plp = true; t.MaxLength = 0xFFFF;
                    if (Byte() != 0) { BVarChar(); BVarChar(); Ucs2(UInt16()); }
                    break;
                // Types such as sql_variant, user-defined types and table-valued parameters are
                // rejected in this stub, though SQL Server accepts them.
                default: throw new NotSupportedException("TDS type 0x" + t.Code.ToString("X2") + " is not supported by this stand-in");
            }
            return t;
        }

        /// <summary>The SqlType and length a value of this TYPE_INFO becomes.</summary>
        public static SqlType SqlTypeOf(TdsType t, out int maxLength)
        {
            maxLength = -1;
            switch (t.Code)
            {
                case 0x30: return SqlType.TinyInt;
                case 0x32: case 0x68: return SqlType.Bit;
                case 0x34: return SqlType.SmallInt;
                case 0x38: return SqlType.Int;
                case 0x7F: return SqlType.BigInt;
                case 0x26: return t.MaxLength == 1 ? SqlType.TinyInt : t.MaxLength == 2 ? SqlType.SmallInt : t.MaxLength == 8 ? SqlType.BigInt : SqlType.Int;
                case 0x3B: return SqlType.Real;
                case 0x3E: return SqlType.Float;
                case 0x6D: return t.MaxLength == 4 ? SqlType.Real : SqlType.Float;
                case 0x3C: case 0x7A: case 0x6E: return SqlType.Money;
                case 0x6A: case 0x6C: return SqlType.Decimal;
                case 0x28: return SqlType.Date;
                // In this stub, time, datetime2 and datetimeoffset parameters all become the
                // engine's DateTime type. SQL Server keeps each of them as its own type.
                case 0x3A: case 0x3D: case 0x6F: case 0x29: case 0x2A: case 0x2B: return SqlType.DateTime;
                case 0x24: return SqlType.UniqueIdentifier;
                case 0xA5: case 0xAD: case 0x22:
                    if (!t.Plp && t.Code != 0x22) maxLength = t.MaxLength;
                    return SqlType.VarBinary;
                case 0xA7: case 0xAF: case 0x23:
                    if (!t.Plp && t.Code != 0x23) maxLength = t.MaxLength;
                    return SqlType.VarChar;
                default:
                    if (!t.Plp && t.Code != 0x63 && t.Code != 0xF1) maxLength = t.MaxLength / 2;
                    return SqlType.NVarChar;
            }
        }

        /// <summary>Reads one value of the type; null for NULL.</summary>
        public object Value(TdsType t)
        {
            int len;
            switch (t.Code)
            {
                case 0x30: case 0x32: case 0x34: case 0x38: case 0x3A: case 0x3B: case 0x3C: case 0x3D: case 0x3E: case 0x7A: case 0x7F:
                    return Fixed(t, t.MaxLength);
                case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x6A: case 0x6C:
                case 0x28: case 0x29: case 0x2A: case 0x2B:
                    len = Byte();
                    return len == 0 ? null : Fixed(t, len);
                case 0x23: case 0x63: case 0x22:
                    len = Byte();
                    if (len == 0) return null;
                    Pos += len + 8;
                    return Chars(t, Bytes(Int32()));
                default:
                    if (t.Plp)
                    {
                        long total = Int64();
                        if (total == -1) return null;
                        var ms = new System.IO.MemoryStream();
                        for (int chunk = Int32(); chunk != 0; chunk = Int32()) ms.Write(Bytes(chunk), 0, chunk);
                        return Chars(t, ms.ToArray());
                    }
                    len = UInt16();
                    return len == 0xFFFF ? null : Chars(t, Bytes(len));
            }
        }

        static object Chars(TdsType t, byte[] b)
        {
            switch (t.Code)
            {
                case 0xA5: case 0xAD: case 0x22: return b;
                // Varchar bytes are read as Latin-1 whatever collation the TYPE_INFO carries,
                // because that collation is skipped. SQL Server decodes them with the collation's
                // code page.
                case 0xA7: case 0xAF: case 0x23: return Encoding.Latin1.GetString(b);
                default: return Encoding.Unicode.GetString(b);
            }
        }

        object Fixed(TdsType t, int len)
        {
            switch (t.Code)
            {
                case 0x30: return Byte();
                case 0x32: case 0x68: return Byte() != 0;
                case 0x34: return (short)UInt16();
                case 0x38: return Int32();
                case 0x7F: return Int64();
                case 0x26:
                    return len == 1 ? (object)Byte() : len == 2 ? (short)UInt16() : len == 4 ? Int32() : (object)Int64();
                case 0x3B: return BitConverter.Int32BitsToSingle(Int32());
                case 0x3E: return BitConverter.Int64BitsToDouble(Int64());
                case 0x6D: return len == 4 ? BitConverter.Int32BitsToSingle(Int32()) : (object)BitConverter.Int64BitsToDouble(Int64());
                case 0x3C: case 0x7A: case 0x6E:
                    if (len == 4) return Int32() / 10000m;
                    long hi = Int32(); long lo = (uint)Int32();
                    return ((hi << 32) | lo) / 10000m;
                case 0x3A: case 0x3D: case 0x6F:
                    if (len == 4) { int dd = UInt16(), mm = UInt16(); return new DateTime(1900, 1, 1).AddDays(dd).AddMinutes(mm); }
                    int days = Int32(); long ticks = (uint)Int32();
                    return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * 100000.0 / 3));
                case 0x28: return Date3();
                case 0x29: return new DateTime(1900, 1, 1).Add(Time(t.Scale, len));
                case 0x2A: { TimeSpan tm = Time(t.Scale, len - 3); return Date3().Add(tm); }
                // The offset is added to the time and then dropped, so the result is a plain
                // DateTime. SQL Server's datetimeoffset keeps the offset as part of the value.
                case 0x2B: { TimeSpan tm = Time(t.Scale, len - 5); DateTime d = Date3().Add(tm); int off = (short)UInt16(); return d.AddMinutes(off); }
                case 0x24: return new Guid(Bytes(16));
                case 0x6A: case 0x6C:
                    {
                        bool positive = Byte() == 1;
                        var mag = new BigInteger(Bytes(len - 1), isUnsigned: true);
                        if (!positive) mag = -mag;
                        return ToDecimal(mag, t.Scale);
                    }
            }
            throw new NotSupportedException("TDS type 0x" + t.Code.ToString("X2"));
        }

        DateTime Date3() { int d = Byte() | (Byte() << 8) | (Byte() << 16); return DateTime.MinValue.AddDays(d); }

        TimeSpan Time(byte scale, int len)
        {
            long v = 0;
            for (int i = 0; i < len; i++) v |= (long)Byte() << (8 * i);
            for (int i = scale; i < 7; i++) v *= 10;
            return TimeSpan.FromTicks(v);
        }

        static decimal ToDecimal(BigInteger v, int scale)
        {
            // Values with more digits than .NET decimal holds lose their low digits here. SQL
            // Server's decimal keeps up to 38 digits.
            while (scale > 28 || BigInteger.Abs(v) > new BigInteger(decimal.MaxValue)) { v /= 10; scale--; }
            decimal d = (decimal)BigInteger.Abs(v);
            int[] bits = decimal.GetBits(d);
            return new decimal(bits[0], bits[1], bits[2], v.Sign < 0, (byte)Math.Max(scale, 0));
        }
    }
}

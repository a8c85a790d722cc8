// Stand-in for Microsoft SQL Server, TDS side: one connection from a SqlClient, spoken to in TDS 7.4.
// PRELOGIN (no encryption), LOGIN7, SQL batches and RPC sp_executesql are answered; every query is
// handed to TSqlSession, which runs it on PostgreSQL. Results go back as COLMETADATA/ROW/DONE, and
// failures as an ERROR token, so the client raises SqlException.
using System.Net.Sockets;
using System.Text;

namespace SqlServerStub;

enum ColumnKind { Int2, Int4, Int8, Bit, Float8, DateTime, String }

sealed class TdsConnection(TcpClient client, string postgres)
{
    const int PacketSize = 4096;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x00 }; // Latin1_General_CI_AS
    static readonly DateTime BaseDate = new DateTime(1900, 1, 1);

    readonly NetworkStream stream = client.GetStream();
    byte packetId;

    public void Serve()
    {
        using (client)
        {
            try
            {
                using var session = new TSqlSession(postgres);
                while (ReadMessage() is var (type, payload))
                {
                    switch (type)
                    {
                        case 0x12: Send(PreloginResponse()); break;
                        // The LOGIN7 payload is never read, so any user, password and Initial
                        // Catalog are accepted. SQL Server checks the login and opens the
                        // requested database.
                        case 0x10: Send(LoginResponse()); break;
                        case 0x01: Respond(session, () => (Ucs2(payload, SkipAllHeaders(payload)), new())); break;
                        case 0x03: Respond(session, () => (ReadRpc(payload, out var parameters), parameters)); break;
                        case 0x06: Send(new TokenWriter().Done(0x0020, 0, false).ToArray()); break;
                        default: Send(new TokenWriter().Error("TDS message type " + type + " is not supported by the stand-in").ToArray()); break;
                    }
                }
            }
            catch (IOException) { }
            catch (Exception e)
            {
                Console.Error.WriteLine("connection closed: " + e.Message);
            }
        }
    }

    (byte, byte[])? ReadMessage()
    {
        var message = new MemoryStream();
        byte type = 0;
        while (true)
        {
            var header = new byte[8];
            if (!ReadExactly(header)) return null;
            type = header[0];
            var body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadExactly(body)) return null;
            message.Write(body);
            if ((header[1] & 0x01) != 0) return (type, message.ToArray());
        }
    }

    bool ReadExactly(byte[] buffer)
    {
        try { stream.ReadExactly(buffer); return true; }
        catch (EndOfStreamException) { return false; }
    }

    void Send(byte[] data)
    {
        int offset = 0;
        do
        {
            int length = Math.Min(PacketSize - 8, data.Length - offset);
            bool last = offset + length == data.Length;
            var packet = new byte[length + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)((length + 8) >> 8);
            packet[3] = (byte)(length + 8);
            // Bytes 4 and 5, the SPID, are the same for every connection. SQL Server gives each
            // session its own.
            packet[5] = 0x33;
            packet[6] = ++packetId;
            Array.Copy(data, offset, packet, 8, length);
            stream.Write(packet);
            offset += length;
        } while (offset < data.Length);
    }

    static byte[] PreloginResponse()
    {
        // VERSION 15.0.2000, ENCRYPTION NOT_SUP, INSTOPT 0, MARS off.
        byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
        byte[] tokens = { 0, 1, 2, 4 };
        var response = new MemoryStream();
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            response.Write(new byte[] { tokens[i], (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length });
            offset += options[i].Length;
        }
        response.WriteByte(0xFF);
        foreach (var option in options) response.Write(option);
        return response.ToArray();
    }

    static byte[] LoginResponse()
    {
        var tokens = new TokenWriter();
        // The current database is always reported as dental, whatever the client asked for.
        tokens.EnvChange(1, Encoding.Unicode.GetBytes("dental"), "dental".Length, Encoding.Unicode.GetBytes("master"), "master".Length);
        tokens.EnvChange(7, Collation, Collation.Length, Array.Empty<byte>(), 0);
        tokens.LoginAck();
        return tokens.Done(0, 0, false).ToArray();
    }

    void Respond(TSqlSession session, Func<(string, Dictionary<string, object>)> request)
    {
        var tokens = new TokenWriter();
        try
        {
            var (sql, parameters) = request();
            var results = session.Execute(sql, parameters);
            foreach (var result in results)
            {
                tokens.ColMetadata(result.Names, result.Kinds);
                foreach (var row in result.Rows) tokens.Row(result.Kinds, row);
                tokens.Done(0x0010, result.Rows.Count, true);
            }
            tokens.Done(0x0010, session.RecordsAffected, false);
        }
        catch (Exception e)
        {
            // A failure discards the tokens already written for earlier result sets, so the client
            // sees only the error. SQL Server sends the results that came before an error.
            tokens = new TokenWriter().Error(e.Message);
        }
        Send(tokens.ToArray());
    }

    static int SkipAllHeaders(byte[] payload) => BitConverter.ToInt32(payload, 0);

    static string Ucs2(byte[] payload, int offset) => Encoding.Unicode.GetString(payload, offset, payload.Length - offset);

    /// <summary>
    /// Reads an RPC request for sp_executesql: the statement, the parameter declarations, then the
    /// named parameter values.
    /// </summary>
    static string ReadRpc(byte[] payload, out Dictionary<string, object> parameters)
    {
        var reader = new BinaryReader(new MemoryStream(payload), Encoding.Unicode);
        reader.BaseStream.Position = SkipAllHeaders(payload);
        ushort nameLength = reader.ReadUInt16();
        if (nameLength != 0xFFFF) throw new NotSupportedException("RPC " + new string(reader.ReadChars(nameLength)) + " is not supported by the stand-in");
        ushort procId = reader.ReadUInt16();
        if (procId != 10) throw new NotSupportedException("RPC procedure " + procId + " is not supported by the stand-in");
        reader.ReadUInt16();
        var values = new List<(string, object)>();
        while (reader.BaseStream.Position < payload.Length)
        {
            string name = new string(reader.ReadChars(reader.ReadByte()));
            reader.ReadByte();
            values.Add((name.TrimStart('@'), ReadValue(reader)));
        }
        parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        for (int i = 2; i < values.Count; i++) parameters[values[i].Item1] = values[i].Item2;
        return (string)values[0].Item2;
    }

    static object ReadValue(BinaryReader reader)
    {
        byte type = reader.ReadByte();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: // INTN, BITN, FLTN, DATETIMN
            {
                reader.ReadByte();
                byte length = reader.ReadByte();
                if (length == 0) return null;
                byte[] data = reader.ReadBytes(length);
                return (type, length) switch
                {
                    (0x26, 1) => (object)(int)data[0],
                    (0x26, 2) => (int)BitConverter.ToInt16(data),
                    (0x26, 4) => BitConverter.ToInt32(data),
                    (0x26, _) => BitConverter.ToInt64(data),
                    (0x68, _) => data[0] != 0,
                    (0x6D, 4) => (double)BitConverter.ToSingle(data),
                    (0x6D, _) => BitConverter.ToDouble(data),
                    _ => BaseDate.AddDays(BitConverter.ToInt32(data)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(data, 4) * 10 / 3.0))
                };
            }
            case 0xE7: case 0xA7: // NVARCHAR, BIGVARCHR
            {
                ushort maxLength = reader.ReadUInt16();
                reader.ReadBytes(5);
                var encoding = type == 0xE7 ? Encoding.Unicode : Encoding.Latin1;
                if (maxLength != 0xFFFF)
                {
                    ushort length = reader.ReadUInt16();
                    return length == 0xFFFF ? null : encoding.GetString(reader.ReadBytes(length));
                }
                if (reader.ReadUInt64() == ulong.MaxValue) return null;
                var text = new MemoryStream();
                for (uint chunk = reader.ReadUInt32(); chunk != 0; chunk = reader.ReadUInt32()) text.Write(reader.ReadBytes((int)chunk));
                return encoding.GetString(text.ToArray());
            }
            case 0x63: // NTEXT
            {
                reader.ReadInt32();
                reader.ReadBytes(5);
                int length = reader.ReadInt32();
                return length == -1 ? null : Encoding.Unicode.GetString(reader.ReadBytes(length));
            }
            default:
                throw new NotSupportedException("parameter type 0x" + type.ToString("X2") + " is not supported by the stand-in");
        }
    }

    /// <summary>Builds the tokens of one response.</summary>
    sealed class TokenWriter
    {
        readonly MemoryStream buffer = new();
        readonly BinaryWriter writer;

        public TokenWriter() { writer = new BinaryWriter(buffer, Encoding.Unicode); }

        public byte[] ToArray() => buffer.ToArray();

        void BVarChar(string text) { writer.Write((byte)text.Length); writer.Write(Encoding.Unicode.GetBytes(text)); }

        public void EnvChange(byte type, byte[] newValue, int newLength, byte[] oldValue, int oldLength)
        {
            writer.Write((byte)0xE3);
            writer.Write((ushort)(3 + newValue.Length + oldValue.Length));
            writer.Write(type);
            writer.Write((byte)newLength);
            writer.Write(newValue);
            writer.Write((byte)oldLength);
            writer.Write(oldValue);
        }

        public void LoginAck()
        {
            const string program = "Microsoft SQL Server";
            writer.Write((byte)0xAD);
            writer.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
            writer.Write((byte)1);
            writer.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(program);
            writer.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        }

        public TokenWriter Done(ushort status, long rowCount, bool more)
        {
            writer.Write((byte)0xFD);
            writer.Write((ushort)(status | (more ? 0x0001 : 0)));
            writer.Write((ushort)0xC1);
            writer.Write(rowCount < 0 ? 0L : rowCount);
            return this;
        }

        public TokenWriter Error(string message)
        {
            const string server = "stand-in";
            if (message.Length > 2000) message = message.Substring(0, 2000);
            writer.Write((byte)0xAA);
            writer.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            // Every failure goes out as error 50000 with state 1 and severity 16. SQL Server gives
            // each error its own number, state and severity.
            writer.Write(50000);
            writer.Write((byte)1);
            writer.Write((byte)16);
            writer.Write((ushort)message.Length);
            writer.Write(Encoding.Unicode.GetBytes(message));
            BVarChar(server);
            BVarChar("");
            writer.Write(1);
            return Done(0x0002, 0, false);
        }

        public void ColMetadata(string[] names, ColumnKind[] kinds)
        {
            writer.Write((byte)0x81);
            writer.Write((ushort)names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                writer.Write(0u);
                writer.Write((ushort)0x0001);
                switch (kinds[i])
                {
                    case ColumnKind.Int2: writer.Write(new byte[] { 0x26, 2 }); break;
                    case ColumnKind.Int4: writer.Write(new byte[] { 0x26, 4 }); break;
                    case ColumnKind.Int8: writer.Write(new byte[] { 0x26, 8 }); break;
                    case ColumnKind.Bit: writer.Write(new byte[] { 0x68, 1 }); break;
                    case ColumnKind.Float8: writer.Write(new byte[] { 0x6D, 8 }); break;
                    case ColumnKind.DateTime: writer.Write(new byte[] { 0x6F, 8 }); break;
                    // Every other column is described as NVARCHAR(4000) with one fixed collation,
                    // and Row cuts values off at 4000 characters. SQL Server sends nvarchar(max)
                    // and text columns whole.
                    default: writer.Write((byte)0xE7); writer.Write((ushort)8000); writer.Write(Collation); break;
                }
                BVarChar(names[i]);
            }
        }

        public void Row(ColumnKind[] kinds, object[] values)
        {
            writer.Write((byte)0xD1);
            for (int i = 0; i < kinds.Length; i++)
            {
                object value = values[i];
                if (value == null)
                {
                    if (kinds[i] == ColumnKind.String) writer.Write((ushort)0xFFFF);
                    else writer.Write((byte)0);
                    continue;
                }
                switch (kinds[i])
                {
                    case ColumnKind.Int2: writer.Write((byte)2); writer.Write(Convert.ToInt16(value)); break;
                    case ColumnKind.Int4: writer.Write((byte)4); writer.Write(Convert.ToInt32(value)); break;
                    case ColumnKind.Int8: writer.Write((byte)8); writer.Write(Convert.ToInt64(value)); break;
                    case ColumnKind.Bit: writer.Write((byte)1); writer.Write((bool)value ? (byte)1 : (byte)0); break;
                    case ColumnKind.Float8: writer.Write((byte)8); writer.Write(Convert.ToDouble(value)); break;
                    case ColumnKind.DateTime:
                        var time = (DateTime)value;
                        writer.Write((byte)8);
                        writer.Write((int)(time.Date - BaseDate).TotalDays);
                        writer.Write((uint)Math.Round(time.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                        break;
                    default:
                        string text = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                        if (text.Length > 4000) text = text.Substring(0, 4000);
                        writer.Write((ushort)(text.Length * 2));
                        writer.Write(Encoding.Unicode.GetBytes(text));
                        break;
                }
            }
        }
    }
}

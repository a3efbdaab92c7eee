// A stand-in for SQL Server, not SQL Server: a TDS listener on loopback port 1433 that speaks the part of the
// protocol that System.Data.SqlClient uses for the adapter's calls and runs their SQL on an in-memory SQLite
// database through Microsoft.Data.Sqlite. Started with the schema script's path as its argument.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    public static class Program
    {
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly SqliteConnection Database = new SqliteConnection("Data Source=:memory:");

        public static void Main(string[] args)
        {
            Database.Open();
            using (SqliteCommand schema = new SqliteCommand(ToSqlite(File.ReadAllText(args[0])), Database))
            {
                schema.ExecuteNonQuery();
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, 1433);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:1433");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static string ToSqlite(string sql)
        {
            // SCOPE_IDENTITY() becomes SQLite's last_insert_rowid(), which follows the one
            // connection all clients share rather than the caller's scope as in SQL Server; the
            // lock in Execute keeps a batch's insert and its read-back together.
            sql = sql.Replace("SCOPE_IDENTITY()", "last_insert_rowid()").Replace("INT IDENTITY (1, 1) NOT NULL PRIMARY KEY", "INTEGER PRIMARY KEY AUTOINCREMENT");
            return Regex.Replace(sql, @"\[?dbo\]?\.", "");
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                try
                {
                    while (true)
                    {
                        byte type = ReadMessage(stream, out byte[] data);
                        MemoryStream answer = new MemoryStream();
                        BinaryWriter writer = new BinaryWriter(answer, Encoding.Unicode);
                        if (type == 0x12)
                        {
                            writer.Write(new byte[] { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2, 0, 0 });
                        }
                        else if (type == 0x10)
                        {
                            // Any login is accepted without checking the user name or password,
                            // which SQL Server would verify.
                            Token(writer, 0xE3, w => { w.Write((byte)7); w.Write((byte)5); w.Write(Collation); w.Write((byte)0); });
                            Token(writer, 0xAD, w => { w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 }); BVarChar(w, "SqlServer stand-in"); w.Write(new byte[] { 16, 0, 0, 0 }); });
                            Done(writer, 0xFD, 0, 0, 0);
                        }
                        else
                        {
                            BinaryReader reader = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
                            reader.BaseStream.Position = reader.ReadInt32();
                            if (type == 0x01)
                            {
                                Execute(Encoding.Unicode.GetString(reader.ReadBytes(data.Length)), null, writer);
                            }
                            else
                            {
                                // Six header bytes are skipped without checking which procedure is
                                // called, so every RPC runs its first parameter as SQL and drops
                                // the second.
                                reader.ReadBytes(6);
                                List<SqliteParameter> parameters = new List<SqliteParameter>();
                                while (reader.BaseStream.Position < data.Length)
                                {
                                    string name = Encoding.Unicode.GetString(reader.ReadBytes(2 * reader.ReadByte()));
                                    // Each parameter's status byte is ignored, and only a return
                                    // status is sent back, so output parameters receive no value,
                                    // unlike SQL Server.
                                    reader.ReadByte();
                                    parameters.Add(new SqliteParameter(name, ReadValue(reader)));
                                }
                                Execute((string)parameters[0].Value, parameters.GetRange(2, parameters.Count - 2), writer);
                            }
                        }
                        Send(stream, answer.ToArray());
                    }
                }
                catch (IOException)
                {
                }
                catch (NotSupportedException e)
                {
                    Console.Error.WriteLine(e.Message);
                }
            }
        }

        private static byte ReadMessage(Stream stream, out byte[] data)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            do
            {
                stream.ReadExactly(header);
                byte[] packet = new byte[(header[2] << 8 | header[3]) - 8];
                stream.ReadExactly(packet);
                message.Write(packet);
            }
            while ((header[1] & 0x01) == 0);
            data = message.ToArray();
            return header[0];
        }

        private static void Send(Stream stream, byte[] data)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(4088, data.Length - offset);
                byte last = (byte)(offset + length == data.Length ? 1 : 0);
                stream.Write(new byte[] { 0x04, last, (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packetId++, 0 });
                stream.Write(data, offset, length);
                offset += length;
            }
            while (offset < data.Length);
        }

        private static object ReadValue(BinaryReader reader)
        {
            byte type = reader.ReadByte();
            if (type == 0x26)
            {
                reader.ReadByte();
                return reader.ReadByte() == 0 ? DBNull.Value : reader.ReadInt32();
            }
            if (type == 0x63)
            {
                reader.ReadBytes(9);
                int length = reader.ReadInt32();
                return length == -1 ? DBNull.Value : Encoding.Unicode.GetString(reader.ReadBytes(length));
            }
            if (type != 0xE7)
            {
                // Only three parameter types are read; any other throws, and Serve then closes the
                // connection, where SQL Server would accept the value.
                throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
            }
            ushort maximum = reader.ReadUInt16();
            reader.ReadBytes(5);
            if (maximum != 0xFFFF)
            {
                ushort length = reader.ReadUInt16();
                return length == 0xFFFF ? DBNull.Value : Encoding.Unicode.GetString(reader.ReadBytes(length));
            }
            if (reader.ReadUInt64() == ulong.MaxValue)
            {
                return DBNull.Value;
            }
            MemoryStream text = new MemoryStream();
            for (int chunk = reader.ReadInt32(); chunk != 0; chunk = reader.ReadInt32())
            {
                text.Write(reader.ReadBytes(chunk));
            }
            return Encoding.Unicode.GetString(text.ToArray());
        }

        private static void Execute(string sql, List<SqliteParameter> parameters, BinaryWriter writer)
        {
            byte done = parameters == null ? (byte)0xFD : (byte)0xFF;
            // The batch is split at each semicolon followed by a line break, and each piece runs
            // alone instead of being parsed as SQL Server would.
            string[] statements = Regex.Split(sql, @";\s*\n");
            lock (Database)
            {
                for (int i = 0; i < statements.Length; i++)
                {
                    ushort more = (ushort)(done == 0xFF || i < statements.Length - 1 ? 0x01 : 0);
                    try
                    {
                        using (SqliteCommand command = new SqliteCommand(ToSqlite(statements[i]), Database))
                        {
                            if (parameters != null)
                            {
                                foreach (SqliteParameter parameter in parameters)
                                {
                                    command.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value));
                                }
                            }
                            using (SqliteDataReader reader = command.ExecuteReader())
                            {
                                if (reader.FieldCount == 0)
                                {
                                    string verb = statements[i].TrimStart().Split(' ')[0].ToUpperInvariant();
                                    ushort kind = (ushort)(verb == "INSERT" ? 0xC3 : verb == "DELETE" ? 0xC4 : verb == "UPDATE" ? 0xC5 : 0);
                                    Done(writer, done, (ushort)(more | 0x10), kind, reader.RecordsAffected);
                                }
                                else
                                {
                                    Done(writer, done, (ushort)(more | 0x10), 0xC1, WriteRows(reader, writer));
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Every failure is sent as error 50000 with severity 16 and SQLite's
                        // message instead of SQL Server's own error number, and the rest of the
                        // batch is skipped.
                        Token(writer, 0xAA, w => { w.Write(50000); w.Write((byte)1); w.Write((byte)16); w.Write((ushort)e.Message.Length); w.Write(Encoding.Unicode.GetBytes(e.Message)); BVarChar(w, "SqlServer stand-in"); BVarChar(w, ""); w.Write(1); });
                        Done(writer, done, (ushort)(done == 0xFF ? 0x03 : 0x02), 0, 0);
                        break;
                    }
                }
            }
            if (done == 0xFF)
            {
                writer.Write((byte)0x79);
                writer.Write(0);
                Done(writer, 0xFE, 0, 0, 0);
            }
        }

        private static long WriteRows(SqliteDataReader reader, BinaryWriter writer)
        {
            bool[] integer = new bool[reader.FieldCount];
            writer.Write((byte)0x81);
            writer.Write((ushort)reader.FieldCount);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                // Column types come from SQLite's declared type name: one containing INT is sent
                // as a 4-byte integer and any other as text, whatever the schema declared.
                integer[i] = reader.GetDataTypeName(i).Contains("INT");
                writer.Write(0);
                writer.Write((ushort)0x0001);
                writer.Write(integer[i] ? new byte[] { 0x26, 4 } : new byte[] { 0xE7, 0xFF, 0xFF });
                if (!integer[i])
                {
                    writer.Write(Collation);
                }
                BVarChar(writer, reader.GetName(i));
            }
            long count = 0;
            for (; reader.Read(); count++)
            {
                writer.Write((byte)0xD1);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (reader.IsDBNull(i))
                    {
                        writer.Write(integer[i] ? new byte[1] : BitConverter.GetBytes(ulong.MaxValue));
                    }
                    else if (integer[i])
                    {
                        writer.Write((byte)4);
                        writer.Write(reader.GetInt32(i));
                    }
                    else
                    {
                        byte[] text = Encoding.Unicode.GetBytes(reader.GetString(i));
                        writer.Write((ulong)text.Length);
                        if (text.Length > 0)
                        {
                            writer.Write(text.Length);
                            writer.Write(text);
                        }
                        writer.Write(0);
                    }
                }
            }
            return count;
        }

        private static void Done(BinaryWriter writer, byte token, ushort status, ushort command, long count)
        {
            writer.Write(token);
            writer.Write(status);
            writer.Write(command);
            writer.Write(count);
        }

        private static void Token(BinaryWriter writer, byte token, Action<BinaryWriter> body)
        {
            MemoryStream content = new MemoryStream();
            body(new BinaryWriter(content, Encoding.Unicode));
            writer.Write(token);
            writer.Write((ushort)content.Length);
            writer.Write(content.ToArray());
        }

        private static void BVarChar(BinaryWriter writer, string text)
        {
            writer.Write((byte)text.Length);
            writer.Write(Encoding.Unicode.GetBytes(text));
        }
    }
}

// Stand-in for SQL Server, not a database server: it listens on 127.0.0.1, speaks the part of TDS 7.4 that
// Mono's System.Data.SqlClient uses (no TLS, any login taken, NVARCHAR parameters through sp_executesql),
// turns the T-SQL that this project uses into SQLite's and runs it on a SQLite file with Microsoft.Data.Sqlite.
// Usage: dotnet stubs/bin/SqlServerStub.dll PORT DATABASE.sqlite [SCHEMA.sql, run when the database has no tables]
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

static class SqlServerStub
{
	static SqliteConnection db;
	static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

	static void Main(string[] args)
	{
		db = new SqliteConnection("Data Source=" + args[1]);
		db.Open();
		var tables = db.CreateCommand();
		tables.CommandText = "select count(*) from sqlite_master where type='table'";
		if (args.Length > 2 && (long)tables.ExecuteScalar() == 0)
		{
			var schema = db.CreateCommand();
			schema.CommandText = ToSqlite(File.ReadAllText(args[2]));
			schema.ExecuteNonQuery();
		}
		var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
		listener.Start();
		Console.WriteLine("SQL Server stand-in on 127.0.0.1," + args[0]);
		while (true)
		{
			var client = listener.AcceptTcpClient();
			new Thread(() => Serve(client)) { IsBackground = true }.Start();
		}
	}

	static void Serve(TcpClient client)
	{
		using var stream = client.GetStream();
		try
		{
			while (true)
			{
				var (type, m) = Read(stream);
				var o = new MemoryStream();
				if (type == 0x12)
					Prelogin(o);
				else if (type == 0x10)
					Login(o);
				else if (type == 0x01)
					Execute(o, Encoding.Unicode.GetString(m, BitConverter.ToInt32(m, 0), m.Length - BitConverter.ToInt32(m, 0)), new());
				else if (type == 0x03)
					Rpc(o, m);
				else
					continue;
				Write(stream, o.ToArray());
			}
		}
		catch (IOException)
		{
		}
		client.Close();
	}

	// A message: packets until the one whose status has bit 0x01 (end of message).
	static (int, byte[]) Read(Stream s)
	{
		var m = new MemoryStream();
		byte[] h = new byte[8];
		do
		{
			s.ReadExactly(h);
			var body = new byte[(h[2] << 8 | h[3]) - 8];
			s.ReadExactly(body);
			m.Write(body);
		}
		while ((h[1] & 1) == 0);
		return (h[0], m.ToArray());
	}

	// The answer as tabular-result packets (type 0x04) of at most 4096 bytes.
	static void Write(Stream s, byte[] data)
	{
		int off = 0, id = 1;
		do
		{
			int n = Math.Min(4088, data.Length - off);
			s.Write(new byte[] { 4, (byte)(off + n == data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)id++, 0 });
			s.Write(data, off, n);
			off += n;
		}
		while (off < data.Length);
	}

	// Options VERSION, ENCRYPTION (0x02: not supported, so no TLS follows) and INSTOPT.
	static void Prelogin(MemoryStream o)
	{
		byte[][] values = { new byte[] { 15, 0, 7, 208, 0, 0 }, new byte[] { 2 }, new byte[] { 0 } };
		int offset = values.Length * 5 + 1;
		for (int i = 0; i < values.Length; i++)
		{
			o.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)values[i].Length });
			offset += values[i].Length;
		}
		o.WriteByte(0xFF);
		foreach (var v in values)
			o.Write(v);
	}

	static void Login(MemoryStream o)
	{
		Token(o, 0xE3, [1, .. Bv("master"), .. Bv("master")]);
		Token(o, 0xE3, [7, 5, .. Collation, 0]);
		Token(o, 0xE3, [4, .. Bv("4096"), .. Bv("4096")]);
		Token(o, 0xAD, [1, 0x74, 0, 0, 4, .. Bv("SqlServerStub"), 15, 0, 7, 208]);
		Done(o, 0, 0);
	}

	// sp_executesql by id: the statement, the declarations, then the named values, each NVARCHAR.
	static void Rpc(MemoryStream o, byte[] m)
	{
		int p = BitConverter.ToInt32(m, 0) + 6;
		string sql = null;
		var values = new Dictionary<string, object>();
		for (int i = 0; p < m.Length; i++)
		{
			string name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2);
			p += m[p] * 2 + 2;
			if (m[p] != 0xE7)
				throw new IOException("only NVARCHAR parameters are taken");
			bool plp = BitConverter.ToUInt16(m, p + 1) == 0xFFFF;
			p += 8;
			string value = null;
			if (plp)
			{
				ulong total = BitConverter.ToUInt64(m, p);
				p += 8;
				if (total != ulong.MaxValue)
				{
					var chunks = new MemoryStream();
					for (int n; (n = BitConverter.ToInt32(m, p)) > 0; p += 4 + n)
						chunks.Write(m, p + 4, n);
					p += 4;
					value = Encoding.Unicode.GetString(chunks.ToArray());
				}
			}
			else
			{
				int n = BitConverter.ToUInt16(m, p);
				p += 2;
				if (n != 0xFFFF)
				{
					value = Encoding.Unicode.GetString(m, p, n);
					p += n;
				}
			}
			if (i == 0)
				sql = value;
			else if (i > 1)
				values[name] = value ?? (object)DBNull.Value;
		}
		Execute(o, sql, values);
	}

	static void Execute(MemoryStream o, string sql, Dictionary<string, object> values)
	{
		lock (db)
		{
			try
			{
				var cmd = db.CreateCommand();
				cmd.CommandText = ToSqlite(sql);
				foreach (var v in values)
					cmd.Parameters.AddWithValue(v.Key, v.Value);
				using var r = cmd.ExecuteReader();
				if (r.FieldCount == 0)
				{
					Done(o, 0x10, r.RecordsAffected);
					return;
				}
				var rows = new List<object[]>();
				while (r.Read())
				{
					var row = new object[r.FieldCount];
					r.GetValues(row);
					rows.Add(row);
				}
				// COLMETADATA: a column whose values are all integers goes as INTN(4), any other as NVARCHAR(4000); all nullable.
				var isInt = new bool[r.FieldCount];
				o.Write([0x81, (byte)r.FieldCount, (byte)(r.FieldCount >> 8)]);
				for (int c = 0; c < r.FieldCount; c++)
				{
					isInt[c] = rows.Any(row => row[c] is long) && rows.All(row => row[c] is long || row[c] is DBNull);
					o.Write([0, 0, 0, 0, 1, 0]);
					o.Write(isInt[c] ? [0x26, 4] : [0xE7, 0x40, 0x1F, .. Collation]);
					o.Write(Bv(r.GetName(c)));
				}
				foreach (var row in rows)
				{
					o.WriteByte(0xD1);
					for (int c = 0; c < row.Length; c++)
					{
						if (isInt[c])
							o.Write(row[c] is long l ? [4, .. BitConverter.GetBytes((int)l)] : [0]);
						else if (row[c] is DBNull)
							o.Write([0xFF, 0xFF]);
						else
						{
							var b = Encoding.Unicode.GetBytes(Convert.ToString(row[c], System.Globalization.CultureInfo.InvariantCulture));
							o.Write(BitConverter.GetBytes((ushort)b.Length));
							o.Write(b);
						}
					}
				}
				Done(o, 0x10, rows.Count);
			}
			catch (SqliteException e)
			{
				// ERROR: number, state, class 16, message, server, procedure, line; then DONE with the error bit.
				Token(o, 0xAA, [.. BitConverter.GetBytes(50000), 1, 16, .. BitConverter.GetBytes((ushort)e.Message.Length), .. Encoding.Unicode.GetBytes(e.Message), .. Bv("SqlServerStub"), 0, 1, 0, 0, 0]);
				Done(o, 2, 0);
			}
		}
	}

	// T-SQL of this project to SQLite: identity keys, getdate(), and "select top N" as "limit N" at the end of the same (sub)query.
	static string ToSqlite(string sql)
	{
		sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*1\s*,\s*1\s*\)\s+primary\s+key", "integer primary key autoincrement", RegexOptions.IgnoreCase);
		sql = Regex.Replace(sql, @"\bgetdate\s*\(\s*\)", "(datetime('now','localtime'))", RegexOptions.IgnoreCase);
		for (Match t; (t = Regex.Match(sql, @"\bselect\s+top\s+(\d+)\s*", RegexOptions.IgnoreCase)).Success;)
		{
			int end = t.Index + t.Length, depth = 0;
			for (; end < sql.Length && depth >= 0; end++)
				depth += sql[end] == '(' ? 1 : sql[end] == ')' ? -1 : 0;
			if (depth < 0)
				end--;
			sql = sql[..t.Index] + "select " + sql[(t.Index + t.Length)..end] + " limit " + t.Groups[1].Value + sql[end..];
		}
		return sql;
	}

	static byte[] Bv(string s) => [(byte)s.Length, .. Encoding.Unicode.GetBytes(s)];

	static void Token(MemoryStream o, byte type, byte[] body)
	{
		o.WriteByte(type);
		o.Write(BitConverter.GetBytes((ushort)body.Length));
		o.Write(body);
	}

	static void Done(MemoryStream o, int status, long count)
	{
		o.Write([0xFD, (byte)status, 0, 0, 0, .. BitConverter.GetBytes(count)]);
	}
}

/*
 * Replacement for the SQLite plug-in the game uses (SQLiteDB / SQLiteQuery), handing on to
 * Microsoft.Data.Sqlite. Key is handed to SQLite as PRAGMA key, which plain SQLite ignores.
 * A query runs at its first Step; each later Step moves to the next row.
 */
using System;
using Microsoft.Data.Sqlite;

public class SQLiteDB
{
    internal SqliteConnection connection;

    public void Open(string path)
    {
        connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
        connection.Open();
    }

    public void Key(string key)
    {
        using (SqliteCommand command = connection.CreateCommand())
        {
            command.CommandText = "PRAGMA key = $key";
            command.Parameters.AddWithValue("$key", key);
            command.ExecuteNonQuery();
        }
    }

    public void Close()
    {
        if (connection == null) return;
        connection.Dispose();
        connection = null;
    }
}

public class SQLiteQuery
{
    readonly SqliteCommand command;
    SqliteDataReader reader;

    public SQLiteQuery(SQLiteDB db, string query)
    {
        command = db.connection.CreateCommand();
        command.CommandText = query;
    }

    /// <summary>Binds the next ? of the query.</summary>
    public void Bind(string value)
    {
        command.Parameters.AddWithValue("?" + (command.Parameters.Count + 1), value);
    }

    public bool Step()
    {
        if (reader == null) reader = command.ExecuteReader();
        return reader.Read();
    }

    public string GetString(string column)
    {
        object value = GetItemDate(column);
        return value == null ? null : Convert.ToString(value);
    }

    public int GetInteger(string column)
    {
        object value = GetItemDate(column);
        return value == null ? 0 : Convert.ToInt32(value);
    }

    /// <summary>The column's value as stored (a long, double, string or byte array), or null.</summary>
    public object GetItemDate(string column)
    {
        object value = reader.GetValue(reader.GetOrdinal(column));
        return value is DBNull ? null : value;
    }

    public void Release()
    {
        reader?.Dispose();
        command.Dispose();
    }
}

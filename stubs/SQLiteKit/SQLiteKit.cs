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
            // A pragma takes no bound parameters, so SQLite quotes the bound key first.
            command.CommandText = "SELECT quote($key)";
            command.Parameters.AddWithValue("$key", key);
            command.CommandText = "PRAGMA key = " + (string)command.ExecuteScalar();
            command.Parameters.Clear();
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
        if (reader == null)
        {
            if (command.Parameters.Count > 0) command.CommandText = NumberPlaceholders(command.CommandText);
            reader = command.ExecuteReader();
        }
        return reader.Read();
    }

    /// <summary>Gives each ? outside quotes its number (?1, ?2 ...), the form the provider binds by.</summary>
    static string NumberPlaceholders(string sql)
    {
        var text = new System.Text.StringBuilder();
        char quote = '\0';
        int n = 0;
        foreach (char c in sql)
        {
            if (quote != '\0') { if (c == quote) quote = '\0'; }
            else if (c == '\'' || c == '"') quote = c;
            else if (c == '?') { text.Append('?').Append(++n); continue; }
            text.Append(c);
        }
        return text.ToString();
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

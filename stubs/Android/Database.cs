// Stand-in for Android.Database (ICursor) and Android.Database.Sqlite (SQLiteOpenHelper,
// SQLiteDatabase) of Mono.Android, running the app's SQL for real on SQLite through
// Mono.Data.Sqlite; the values to write come in Android.Content.ContentValues.
// The database file is Context.GetDatabasePath(name); the schema version is kept in
// PRAGMA user_version, as Android does. Calls are serialised per database, as Android's
// SQLiteDatabase is safe to share between threads. A cursor holds its rows in memory, read when
// the query runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Android.Content;
using Mono.Data.Sqlite;

namespace Android.Database
{
    public interface ICursor
    {
        bool IsAfterLast { get; }
        bool MoveToFirst();
        bool MoveToNext();
        /// <summary>The column's index, compared without regard to case; -1 if there is none.</summary>
        int GetColumnIndex(string columnName);
        /// <summary>The value as text; null for NULL.</summary>
        string GetString(int columnIndex);
        /// <summary>The value as an int; 0 for NULL.</summary>
        int GetInt(int columnIndex);
        void Close();
    }
}

namespace Android.Database.Sqlite
{
    public class SQLiteException : Exception
    {
        public SQLiteException(string message) : base(message)
        {
        }

        public SQLiteException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public abstract class SQLiteOpenHelper : Java.Lang.Object
    {
        readonly Context context;
        readonly string name;
        readonly int version;
        SQLiteDatabase database;

        /// <summary>
        /// The factory argument is ignored and every query returns this stub's in-memory cursor;
        /// Android uses a non-null factory to create the query's cursors.
        /// </summary>
        protected SQLiteOpenHelper(Context context, string name, SQLiteDatabase.ICursorFactory factory, int version)
        {
            if (version < 1)
                throw new ArgumentException("Version must be >= 1, was " + version);
            this.context = context;
            this.name = name;
            this.version = version;
        }

        public abstract void OnCreate(SQLiteDatabase db);

        public abstract void OnUpgrade(SQLiteDatabase db, int oldVersion, int newVersion);

        public virtual void OnDowngrade(SQLiteDatabase db, int oldVersion, int newVersion)
        {
            throw new SQLiteException("Can't downgrade database from version " + oldVersion + " to " + newVersion);
        }

        /// <summary>
        /// Opens the database (a null name gives an in-memory one) and brings it to the helper's
        /// version: OnCreate for a new database, OnUpgrade or OnDowngrade for another version, in
        /// one transaction.
        /// </summary>
        public SQLiteDatabase WritableDatabase
        {
            get
            {
                lock (this)
                {
                    if (database != null && database.IsOpen)
                        return database;
                    string path = ":memory:";
                    if (name != null)
                    {
                        path = context.GetDatabasePath(name).AbsolutePath;
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                    }
                    var db = new SQLiteDatabase(path);
                    try
                    {
                        int current = db.UserVersion;
                        if (current != version)
                        {
                            db.ExecSQL("BEGIN EXCLUSIVE");
                            try
                            {
                                if (current == 0)
                                    OnCreate(db);
                                else if (current < version)
                                    OnUpgrade(db, current, version);
                                else
                                    OnDowngrade(db, current, version);
                                db.ExecSQL("PRAGMA user_version = " + version);
                                db.ExecSQL("COMMIT");
                            }
                            catch
                            {
                                db.ExecSQL("ROLLBACK");
                                throw;
                            }
                        }
                    }
                    catch
                    {
                        db.Close();
                        throw;
                    }
                    // No OnOpen callback runs once the version is settled, unlike Android's
                    // helper, which calls onOpen each time it opens the database.
                    database = db;
                    return database;
                }
            }
        }

        public void Close()
        {
            lock (this)
            {
                if (database != null)
                    database.Close();
                database = null;
            }
        }
    }

    public class SQLiteDatabase : Java.Lang.Object
    {
        public interface ICursorFactory
        {
        }

        SqliteConnection connection;

        internal SQLiteDatabase(string path)
        {
            var builder = new SqliteConnectionStringBuilder();
            builder.DataSource = path;
            builder.Version = 3;
            builder.DefaultTimeout = 30;
            connection = new SqliteConnection(builder.ToString());
            Run(() => { connection.Open(); return 0; });
        }

        internal bool IsOpen
        {
            get { lock (this) return connection != null; }
        }

        internal int UserVersion
        {
            get
            {
                return Run(() =>
                {
                    using (var command = Command("PRAGMA user_version", null))
                        return Convert.ToInt32(command.ExecuteScalar(), CultureInfo.InvariantCulture);
                });
            }
        }

        public void ExecSQL(string sql)
        {
            Execute(sql, null);
        }

        /// <summary>SELECT columns FROM table WHERE selection GROUP BY .. HAVING .. ORDER BY ..; the ? in selection take selectionArgs, as text.</summary>
        public ICursor Query(string table, string[] columns, string selection, string[] selectionArgs, string groupBy, string having, string orderBy)
        {
            string sql = "SELECT " + (columns == null || columns.Length == 0 ? "*" : string.Join(", ", columns)) + " FROM " + table;
            if (!string.IsNullOrEmpty(selection))
                sql += " WHERE " + selection;
            if (!string.IsNullOrEmpty(groupBy))
                sql += " GROUP BY " + groupBy;
            // A HAVING clause is added even without GROUP BY; Android's query building rejects
            // that combination with an IllegalArgumentException.
            if (!string.IsNullOrEmpty(having))
                sql += " HAVING " + having;
            if (!string.IsNullOrEmpty(orderBy))
                sql += " ORDER BY " + orderBy;
            return Run(() =>
            {
                using (var command = Command(sql, selectionArgs))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    var names = new string[reader.FieldCount];
                    for (int i = 0; i < names.Length; i++)
                        names[i] = reader.GetName(i);
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[names.Length];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        rows.Add(row);
                    }
                    return (ICursor)new Cursor(names, rows);
                }
            });
        }

        /// <summary>The new row's id, or -1 when the insert fails (Android logs the error and does not throw).</summary>
        public long Insert(string table, string nullColumnHack, ContentValues values)
        {
            var names = new List<string>();
            var args = new List<object>();
            if (values != null)
            {
                foreach (KeyValuePair<string, object> value in values.Values)
                {
                    names.Add(value.Key);
                    args.Add(value.Value);
                }
            }
            string sql;
            if (names.Count > 0)
                sql = "INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES (" + Placeholders(names.Count) + ")";
            else
                sql = "INSERT INTO " + table + " (" + nullColumnHack + ") VALUES (NULL)";
            try
            {
                return Run(() =>
                {
                    using (var command = Command(sql, args.ToArray()))
                    {
                        command.ExecuteNonQuery();
                        using (var last = Command("SELECT last_insert_rowid()", null))
                            return Convert.ToInt64(last.ExecuteScalar(), CultureInfo.InvariantCulture);
                    }
                });
            }
            catch (SQLiteException)
            {
                return -1;
            }
        }

        /// <summary>The number of rows changed.</summary>
        public int Update(string table, ContentValues values, string whereClause, string[] whereArgs)
        {
            if (values == null || values.Values.Count == 0)
                throw new ArgumentException("Empty values");
            var sets = new List<string>();
            var args = new List<object>();
            foreach (KeyValuePair<string, object> value in values.Values)
            {
                sets.Add(value.Key + " = ?");
                args.Add(value.Value);
            }
            if (whereArgs != null)
                args.AddRange(whereArgs);
            string sql = "UPDATE " + table + " SET " + string.Join(", ", sets);
            if (!string.IsNullOrEmpty(whereClause))
                sql += " WHERE " + whereClause;
            return Execute(sql, args.ToArray());
        }

        /// <summary>The number of rows deleted.</summary>
        public int Delete(string table, string whereClause, string[] whereArgs)
        {
            string sql = "DELETE FROM " + table;
            if (!string.IsNullOrEmpty(whereClause))
                sql += " WHERE " + whereClause;
            return Execute(sql, whereArgs);
        }

        public void Close()
        {
            lock (this)
            {
                if (connection != null)
                    connection.Dispose();
                connection = null;
            }
        }

        static string Placeholders(int count)
        {
            var marks = new string[count];
            for (int i = 0; i < count; i++)
                marks[i] = "?";
            return string.Join(", ", marks);
        }

        int Execute(string sql, object[] args)
        {
            return Run(() =>
            {
                using (var command = Command(sql, args))
                    return command.ExecuteNonQuery();
            });
        }

        // A command with its ? bound in order.
        SqliteCommand Command(string sql, object[] args)
        {
            if (connection == null)
                throw new InvalidOperationException("attempt to re-open an already-closed object: SQLiteDatabase");
            var command = connection.CreateCommand();
            command.CommandText = sql;
            if (args != null)
            {
                foreach (object arg in args)
                {
                    var parameter = command.CreateParameter();
                    parameter.Value = arg ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }
            }
            return command;
        }

        // Runs one call at a time on this database; SQLite errors come out as SQLiteException.
        T Run<T>(Func<T> call)
        {
            lock (this)
            {
                try
                {
                    return call();
                }
                catch (SqliteException e)
                {
                    throw new SQLiteException(e.Message, e);
                }
            }
        }

        sealed class Cursor : Java.Lang.Object, ICursor
        {
            readonly string[] names;
            List<object[]> rows;
            int position = -1;

            public Cursor(string[] names, List<object[]> rows)
            {
                this.names = names;
                this.rows = rows;
            }

            public bool IsAfterLast
            {
                get { return rows.Count == 0 || position >= rows.Count; }
            }

            public bool MoveToFirst()
            {
                position = 0;
                return rows.Count > 0;
            }

            public bool MoveToNext()
            {
                if (position < rows.Count)
                    position++;
                return position < rows.Count;
            }

            public int GetColumnIndex(string columnName)
            {
                int dot = columnName.LastIndexOf('.');
                if (dot >= 0)
                    columnName = columnName.Substring(dot + 1);
                for (int i = 0; i < names.Length; i++)
                    if (string.Equals(names[i], columnName, StringComparison.OrdinalIgnoreCase))
                        return i;
                return -1;
            }

            public string GetString(int columnIndex)
            {
                object value = Value(columnIndex);
                if (value == null)
                    return null;
                if (value is byte[])
                    throw new SQLiteException("unable to convert BLOB to string");
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }

            public int GetInt(int columnIndex)
            {
                object value = Value(columnIndex);
                if (value == null)
                    return 0;
                if (value is string)
                {
                    // As SQLite converts text to a number: the leading numeric part, else 0.
                    string text = ((string)value).Trim();
                    int end = 0;
                    if (end < text.Length && (text[end] == '-' || text[end] == '+'))
                        end++;
                    while (end < text.Length && char.IsDigit(text[end]))
                        end++;
                    long number;
                    return long.TryParse(text.Substring(0, end), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number) ? (int)number : 0;
                }
                if (value is double)
                    return (int)(double)value;
                if (value is byte[])
                    return 0;
                return (int)Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }

            public void Close()
            {
                rows = new List<object[]>();
                position = -1;
            }

            object Value(int columnIndex)
            {
                if (position < 0 || position >= rows.Count)
                    throw new IndexOutOfRangeException("Index " + position + " requested, with a size of " + rows.Count);
                if (columnIndex < 0 || columnIndex >= names.Length)
                    throw new IndexOutOfRangeException("column " + columnIndex + " requested, with " + names.Length + " columns");
                return rows[position][columnIndex];
            }
        }
    }
}

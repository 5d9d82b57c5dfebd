/*
 * Defines the SQLite schema for one transactions table and lets Android's open helper create the
 * table on first use and rebuild it when the version number rises. The columns come from two
 * parallel static arrays, one of names and one of SQL types, paired by index. TransactionDataSrc
 * checks that the two arrays have the same length before it opens the database, and it reads and
 * writes rows by these column names.
 */
using Android.Content;
using Android.Database.Sqlite;
using System;

namespace SoldeMex
{
    class TransactionDBHelper : SQLiteOpenHelper
    {
        public static String m_sDBName = "SoldeMex.db";
        /// <summary>
        /// Android compares this with the version stored in the database file. Raising it makes the
        /// next open call OnUpgrade, which discards every stored row, so a change to the column
        /// arrays needs a raise here to reach databases that already exist.
        /// </summary>
        public static Int32 m_iVersion = 5; // 2018.03.07 NOTE: Increase to v5 - Changed Finger1/2 to Int (didn't before)
        public static String m_sTableName = "Transactions";

        /// <summary>
        /// Index 0 must stay PKID, because OnCreate skips it and writes the primary key definition
        /// itself. The whole array is also the projection RetrieveAll queries, so every name here
        /// must exist in the table.
        /// </summary>
        public static String[] m_sAllColumns = new String[] {
                                         "PKID",
                                         "Key",
                                         "SearchKey",
                                         "Sent",
                                         "NewHit",
                                         "ResponseComplete",
                                         "DTCaptured",
                                         "Moniker",
                                         "Description",
                                         "AssociationFrontViewFileName",
                                         "Name",
                                         "Finger1",
                                         "Finger1FileNameBMP",
                                         "Finger1FileNameWSQ",
                                         "Finger2",
                                         "Finger2FileNameBMP",
                                         "Finger2FileNameWSQ",
                                         "DTSendStart",
                                         "DTSendComplete",
                                         "DTResponse",
                                         "DTResponseComplete",
                                         "ReviewDescription",
                                         "ReviewCaseNumber",
                                         "ReviewReferenceNumber",
                                         "ReviewComment",
                                         "SendReviewToServer",
                                         "ErrorMsg",
                                         "ArrNumHits",
                                         "ArrNumPossibleHits",
                                         "ArrPending",
                                         "ArrResultTypeSuccess",
                                         "ArrResultTypeErrorStr",
                                         "TCN",
                                         "Result",
                                         "RFP",
                                         "Message",
                                         "RISCResult",
                                         "RISCIdFlag",
                                         "RISCAction",
                                         "Match",
                                         "MatchKey",
                                         "MatchValue"
                                      };

        /// <summary>
        /// Paired with m_sAllColumns by position, so a column added, removed or moved there needs
        /// the same change here. Entry 0 is not used by OnCreate.
        /// </summary>
        public static string[] m_sAllColumnsTypes = new string[] {
                                         "INTEGER",
                                         "TEXT",
                                         "TEXT",
                                         "INTEGER",
                                         "INTEGER",
                                         "INTEGER",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "INTEGER",
                                         "TEXT",
                                         "TEXT",
                                         "INTEGER",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "INTEGER",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "TEXT",
                                         "INTEGER",
                                         "TEXT",
                                         "TEXT"
                                      };

        /// <summary>
        /// No cursor factory is passed, so the platform default is used. The database file is only
        /// opened or created when WritableDatabase is first read.
        /// </summary>
        public TransactionDBHelper(Context context)
            : base(context, m_sDBName, null, m_iVersion)
        {
        }

        /// <summary>
        /// Runs when the database has no schema yet, and from OnUpgrade after the drop. With the
        /// current 42 names it builds "CREATE TABLE Transactions (PKID INTEGER PRIMARY KEY
        /// AUTOINCREMENT, Key TEXT , SearchKey TEXT , ... MatchValue TEXT );".
        /// </summary>
        public override void OnCreate(SQLiteDatabase db)
        {
            string sSQL = "";
            string sColumn = "";
            string sColumnType = "";

            sSQL = "CREATE TABLE " + m_sTableName + " (";
            sSQL += "PKID INTEGER PRIMARY KEY AUTOINCREMENT, ";
            // Starts at 1 because PKID was already written above. If the types array were shorter
            // than the names array, the index into it would throw here, which is why Open compares
            // the lengths before the database is first opened.
            for (int i = 1; i < m_sAllColumns.Length; i++)
            {
                sColumn = m_sAllColumns[i];
                sColumnType = m_sAllColumnsTypes[i];

                sSQL += sColumn + " " + sColumnType + " ";

                // No comma follows the last column, since SQLite rejects a trailing comma before
                // the closing parenthesis.
                if (i < m_sAllColumns.Length - 1)
                {
                    sSQL += ", ";
                }
            }
            sSQL += ");";

            db.ExecSQL(sSQL);
        }

        /// <summary>
        /// A higher version drops the table and rebuilds it empty. No data is carried over.
        /// </summary>
        public override void OnUpgrade(SQLiteDatabase db, Int32 oldVersion, Int32 newVersion)
        {
            db.ExecSQL("DROP TABLE IF EXISTS " + m_sTableName);
            // Rebuilding through OnCreate means the new table follows the column arrays as they
            // stand in this build.
            OnCreate(db);
        }
    }
}

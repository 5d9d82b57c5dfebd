/*
 * Stores and loads Transaction objects in the SQLite table defined by TransactionDBHelper. Open
 * must succeed before any other call, because it sets the database handle the other methods use.
 * setNumResultTypes should be called before RetrieveAll, since that count sizes the
 * per-result-type arrays each loaded Transaction receives. Insert and Update both go through
 * setToCVData, which flattens five arrays into strings joined by "!~!"; RetrieveAll walks the
 * rows, and CursorToItem splits those strings back into arrays. Every public method returns 0 on
 * success or 1 on failure, and leaves the message in a shared field read through getLastError.
 */
using Android.Content;
using Android.Database;
using Android.Database.Sqlite;
using Java.Util;
using System;
using System.Collections.Generic;
using System.Text;

namespace SoldeMex
{
    class TransactionDataSrc
    {
        /// <summary>
        /// Set only by Open and null until then, so a call made earlier throws inside its try block
        /// and returns 1.
        /// </summary>
        private SQLiteDatabase m_oDB;
        private TransactionDBHelper m_oDBHelper;
        /// <summary>
        /// Length of every array CursorToItem builds. At 0, each loaded Transaction gets empty
        /// arrays and the stored lists are not read.
        /// </summary>
        private int m_iNumResultTypes = 0;

        /// <summary>
        /// Overwritten by each failing call and never cleared on success, so it only describes the
        /// latest call when that call returned 1.
        /// </summary>
        private string m_sLastError = "";

        public TransactionDataSrc(Context oContext)
        {
            m_oDBHelper = new TransactionDBHelper(oContext);
        }

        public void setNumResultTypes(int value)
        {
            m_iNumResultTypes = value;
        }

        public string getLastError()
        {
            return m_sLastError;
        }

        public int Open()
        {
            try
            {
                // Checked before WritableDatabase is read, because that read can run the helper's
                // OnCreate, which pairs the two arrays by index.
                if (TransactionDBHelper.m_sAllColumns.Length != TransactionDBHelper.m_sAllColumnsTypes.Length)
                {
                    m_sLastError = "Incorrect DBHelper configuration (Columns/Types count mismatch).";
                    return 1;
                }

                // On first run this creates the file and table. When the helper's version has
                // risen, it drops and rebuilds the table before returning the handle.
                m_oDB = m_oDBHelper.WritableDatabase;
            }
            catch (System.Exception ex)
            {
                m_sLastError = "Error (TransactionDataSrc.Open): " + ex.Message;
                return 1;
            }

            return 0;
        }

        public int Close()
        {
            try
            {
                // Closes the helper's database. m_oDB still refers to that database, so Open must
                // be called again before any further use.
                m_oDBHelper.Close();
            }
            catch (System.Exception ex)
            {
                m_sLastError = "Error (TransactionDataSrc.Close): " + ex.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Clears the given list, then fills it in descending PKID order, so the most recently
        /// inserted row comes first. A row that fails to convert is left out while the other rows
        /// are still added. The method then returns 1 with that row's error, and if several rows
        /// fail, only the last message is kept.
        /// </summary>
        public int RetrieveAll(List<Transaction> oTransactions)
        {
            Transaction oTransaction = null;
            int iR = 0;
            bool bError = false;
            string sError = "";

            try
            {
                // The list is cleared even if the query then fails, so after a return of 1 it may
                // be empty or hold only the rows read before the error.
                oTransactions.Clear();

                ICursor oCursor = m_oDB.Query(TransactionDBHelper.m_sTableName, TransactionDBHelper.m_sAllColumns, null, null, null, null, "PKID DESC");
                // On an empty result the cursor is already past the last row after MoveToFirst, so
                // the loop never runs and 0 is returned with an empty list.
                oCursor.MoveToFirst();
                while (!oCursor.IsAfterLast)
                {
                    oTransaction = new Transaction();
                    // Gives the new Transaction the same result-type count that CursorToItem uses
                    // to size the arrays it assigns.
                    oTransaction.setNumResultTypes(m_iNumResultTypes);

                    iR = CursorToItem(oCursor, oTransaction);
                    if (iR != 0)
                    {
                        bError = true;
                        sError = m_sLastError;
                    }
                    else
                    {
                        oTransactions.Add(oTransaction);
                    }
                    oCursor.MoveToNext();
                }
                oCursor.Close();

                if (bError == true)
                {
                    m_sLastError = sError;
                    return 1;
                }
            }
            catch (System.Exception ex)
            {
                m_sLastError = "Error (TransactionDataSrc.RetrieveAll): " + ex.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Copies every Transaction field into ContentValues for insert or update. Booleans are
        /// stored as 1 or 0. Dates are stored with DateTime.ToString() in the invariant culture,
        /// and CursorToItem reads them back with DateTime.Parse in the same culture.
        /// </summary>
        private int setToCVData(ContentValues cvData, Transaction oTransaction)
        {
            int i;
            string sArrNumHits = "";
            string sArrNumPossibleHits = "";
            string sArrPending = "";
            string sArrResultTypeSuccess = "";
            string sArrResultTypeErrorStr = "";

            try
            {
                // PKID is never put, so Insert lets SQLite assign it and Update leaves it
                // unchanged.
                cvData.Put("Key", oTransaction.getKey());
                cvData.Put("SearchKey", oTransaction.getSearchKey());
                if (oTransaction.getSent() == true)
                {
                    cvData.Put("Sent", 1);
                }
                else
                {
                    cvData.Put("Sent", 0);
                }
                if (oTransaction.getNewHit() == true)
                {
                    cvData.Put("NewHit", 1);
                }
                else
                {
                    cvData.Put("NewHit", 0);
                }
                if (oTransaction.getResponseComplete() == true)
                {
                    cvData.Put("ResponseComplete", 1);
                }
                else
                {
                    cvData.Put("ResponseComplete", 0);
                }
                cvData.Put("DTCaptured", oTransaction.getDTCaptured().ToString(System.Globalization.CultureInfo.InvariantCulture));
                cvData.Put("Moniker", oTransaction.getMoniker());
                cvData.Put("Description", oTransaction.getDescription());
                cvData.Put("AssociationFrontViewFileName", oTransaction.getAssociationFrontViewFileName());
                cvData.Put("Name", oTransaction.getName());
                // Finger1 and Finger2 go into INTEGER columns, and CursorToItem reads them back
                // with GetInt.
                cvData.Put("Finger1", oTransaction.getFinger1());
                cvData.Put("Finger1FileNameBMP", oTransaction.getFinger1FileNameBMP());
                cvData.Put("Finger1FileNameWSQ", oTransaction.getFinger1FileNameWSQ());
                cvData.Put("Finger2", oTransaction.getFinger2());
                cvData.Put("Finger2FileNameBMP", oTransaction.getFinger2FileNameBMP());
                cvData.Put("Finger2FileNameWSQ", oTransaction.getFinger2FileNameWSQ());
                cvData.Put("DTSendStart", oTransaction.getDTSendStart().ToString(System.Globalization.CultureInfo.InvariantCulture));
                cvData.Put("DTSendComplete", oTransaction.getDTSendComplete().ToString(System.Globalization.CultureInfo.InvariantCulture));
                cvData.Put("DTResponse", oTransaction.getDTResponse().ToString(System.Globalization.CultureInfo.InvariantCulture));
                cvData.Put("DTResponseComplete", oTransaction.getDTResponseComplete().ToString(System.Globalization.CultureInfo.InvariantCulture));
                cvData.Put("ReviewDescription", oTransaction.getReviewDescription());
                cvData.Put("ReviewCaseNumber", oTransaction.getReviewCaseNumber());
                cvData.Put("ReviewReferenceNumber", oTransaction.getReviewReferenceNumber());
                cvData.Put("ReviewComment", oTransaction.getReviewComment());
                if (oTransaction.getSendReviewToServer() == true)
                {
                    cvData.Put("SendReviewToServer", 1);
                }
                else
                {
                    cvData.Put("SendReviewToServer", 0);
                }
                cvData.Put("ErrorMsg", oTransaction.getErrorMsg());
                sArrNumHits = "";
                sArrNumPossibleHits = "";
                sArrPending = "";
                sArrResultTypeSuccess = "";
                sArrResultTypeErrorStr = "";
                // Each array is joined with the "!~!" separator; for example, hit counts {3, 0, 5}
                // become "3!~!0!~!5". An empty array is replaced by one default value: "0" for
                // counts, "true" for flags and empty for error strings. These match the fills
                // CursorToItem uses, except that an empty error list reads back as "err".
                for (i = 0; i < oTransaction.getNumHits().Length; i++)
                {
                    if (i > 0)
                    {
                        sArrNumHits = sArrNumHits + STRVALUESEPARATOR;
                    }
                    sArrNumHits = sArrNumHits + oTransaction.getNumHits()[i].ToString();
                }
                if (sArrNumHits.Length == 0)
                {
                    sArrNumHits = "0";
                }
                for (i = 0; i < oTransaction.getNumPossibleHits().Length; i++)
                {
                    if (i > 0)
                    {
                        sArrNumPossibleHits = sArrNumPossibleHits + STRVALUESEPARATOR;
                    }
                    sArrNumPossibleHits = sArrNumPossibleHits + oTransaction.getNumPossibleHits()[i].ToString();
                }
                if (sArrNumPossibleHits.Length == 0)
                {
                    sArrNumPossibleHits = "0";
                }
                for (i = 0; i < oTransaction.getPending().Length; i++)
                {
                    if (i > 0)
                    {
                        sArrPending = sArrPending + STRVALUESEPARATOR;
                    }
                    // bool.ToString gives "True" or "False". Boolean.TryParse in CursorToItem
                    // ignores case, so these values read back correctly.
                    sArrPending = sArrPending + oTransaction.getPending()[i].ToString();
                }
                if (sArrPending.Length == 0)
                {
                    sArrPending = "true";
                }
                for (i = 0; i < oTransaction.getResultTypeSuccess().Length; i++)
                {
                    if (i > 0)
                    {
                        sArrResultTypeSuccess = sArrResultTypeSuccess + STRVALUESEPARATOR;
                    }
                    sArrResultTypeSuccess = sArrResultTypeSuccess + oTransaction.getResultTypeSuccess()[i].ToString();
                }
                if (sArrResultTypeSuccess.Length == 0)
                {
                    sArrResultTypeSuccess = "true";
                }
                for (i = 0; i < oTransaction.getResultTypeErrorStr().Length; i++)
                {
                    if (i > 0)
                    {
                        sArrResultTypeErrorStr = sArrResultTypeErrorStr + TransactionDataSrc.STRVALUESEPARATOR;
                    }
                    sArrResultTypeErrorStr = sArrResultTypeErrorStr + oTransaction.getResultTypeErrorStr()[i].ToString();
                }
                if (sArrResultTypeErrorStr.Length == 0)
                {
                    sArrResultTypeErrorStr = "";
                }
                cvData.Put("ArrNumHits", sArrNumHits);
                cvData.Put("ArrNumPossibleHits", sArrNumPossibleHits);
                cvData.Put("ArrPending", sArrPending);
                cvData.Put("ArrResultTypeSuccess", sArrResultTypeSuccess);
                cvData.Put("ArrResultTypeErrorStr", sArrResultTypeErrorStr);
                
                cvData.Put("TCN", oTransaction.getTCN());
                cvData.Put("Result", oTransaction.getResult());
                cvData.Put("RFP", oTransaction.getRFP());
                cvData.Put("Message", oTransaction.getMessage());

                cvData.Put("RISCResult", oTransaction.getRISCResult());
                cvData.Put("RISCIdFlag", oTransaction.getRISCIdFlag());
                cvData.Put("RISCAction", oTransaction.getRISCAction());
                cvData.Put("Message", oTransaction.getMessage());
                if (oTransaction.getMatch() == true)
                {
                    cvData.Put("Match", 1);
                }
                else
                {
                    cvData.Put("Match", 0);
                }
                cvData.Put("MatchKey", oTransaction.getMatchKey());
                cvData.Put("MatchValue", oTransaction.getMatchValue());
            }
            catch (System.Exception ex)
            {
                // A failure here stops Insert or Update before the database is touched.
                m_sLastError = "Error (TransactionDataSrc.setToCVData): " + ex.Message;
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// The table has no unique constraint on Key, so inserting a Transaction whose Key is
        /// already stored adds a second row.
        /// </summary>
        public int Insert(Transaction oTransaction)
        {
            ContentValues cvData;
            long iInsertResult = 0;
            int iR = 0;

            try
            {
                cvData = new ContentValues();

                iR = setToCVData(cvData, oTransaction);
                if (iR != 0)
                {
                    return iR;
                }

                iInsertResult = m_oDB.Insert(TransactionDBHelper.m_sTableName, null, cvData);
                // SQLiteDatabase.Insert reports a failed insert as -1. Otherwise the result is the
                // new row's id, which is not used here.
                if (iInsertResult == -1)
                {
                    m_sLastError = "Unknown db insert error (" + iInsertResult.ToString() + ").";
                    return 1;
                }

            }
            catch (System.Exception ex)
            {
                m_sLastError = "Error (TransactionDataSrc.Insert): " + ex.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Rewrites every column except PKID in each row whose Key equals the Transaction's key.
        /// SQLite column names are case-insensitive, so the lowercase "key" in the WHERE clause
        /// matches the Key column. If no row has that key, nothing changes and 0 is still returned.
        /// </summary>
        public int Update(Transaction oTransaction)
        {
            ContentValues cvData;
            long iUpdateResult = 0;
            int iR = 0;

            try
            {
                cvData = new ContentValues();

                iR = setToCVData(cvData, oTransaction);
                if (iR != 0)
                {
                    return iR;
                }

                iUpdateResult = m_oDB.Update(TransactionDBHelper.m_sTableName, cvData, "key = ?", new string[] { oTransaction.getKey() });
                if (iUpdateResult == -1)
                {
                    m_sLastError = "Unknown db update error (" + iUpdateResult.ToString() + ").";
                    return 1;
                }
            }
            catch (System.Exception ex)
            {
                m_sLastError = "Error (TransactionDataSrc.Update): " + ex.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Removes every row with the Transaction's key. The number of rows removed is not used, so
        /// a key that is not stored also returns 0.
        /// </summary>
        public int Delete(Transaction oTransaction)
        {
            try
            {
                m_oDB.Delete(TransactionDBHelper.m_sTableName, "Key = ?", new string[] { oTransaction.getKey() });
            }
            catch (System.Exception ex)
            {
                m_sLastError = "Error (TransactionDataSrc.Delete): " + ex.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Deletes all rows but keeps the table. Because PKID uses AUTOINCREMENT, SQLite keeps its
        /// counter, so rows inserted afterwards are numbered above the highest id used before.
        /// </summary>
        public int Truncate()
        {
            try
            {
                m_oDB.Delete(TransactionDBHelper.m_sTableName, null, null);
            }
            catch (System.Exception ex)
            {
                m_sLastError = "Error (TransactionDataSrc.Truncate): " + ex.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Fills the given Transaction from the cursor's current row and looks up each column by
        /// name, so the order of the helper's arrays does not matter here. sStep records how far
        /// the conversion got and is added to the error message; for example, a throw while
        /// splitting the lists reports step 3.
        /// </summary>
        private int CursorToItem(ICursor oCursor, Transaction oTransaction)
        {
            string sStep = "begin";

            try
            {
                oTransaction.setKey(oCursor.GetString(oCursor.GetColumnIndex("Key")));
                oTransaction.setSearchKey(oCursor.GetString(oCursor.GetColumnIndex("SearchKey")));
                // Any nonzero stored value reads as true, which matches the 1 or 0 written by
                // setToCVData.
                if (oCursor.GetInt(oCursor.GetColumnIndex("Sent")) == 0)
                {
                    oTransaction.setSent(false);
                }
                else
                {
                    oTransaction.setSent(true);
                }
                if (oCursor.GetInt(oCursor.GetColumnIndex("NewHit")) == 0)
                {
                    oTransaction.setNewHit(false);
                }
                else
                {
                    oTransaction.setNewHit(true);
                }
                if (oCursor.GetInt(oCursor.GetColumnIndex("ResponseComplete")) == 0)
                {
                    oTransaction.setResponseComplete(false);
                }
                else
                {
                    oTransaction.setResponseComplete(true);
                }
                // Dates are read in the invariant culture they were written in, so a change of
                // the device locale does not fail the row.
                oTransaction.setDTCaptured(DateTime.Parse(oCursor.GetString(oCursor.GetColumnIndex("DTCaptured")), System.Globalization.CultureInfo.InvariantCulture));
                oTransaction.setMoniker(oCursor.GetString(oCursor.GetColumnIndex("Moniker")));
                oTransaction.setDescription(oCursor.GetString(oCursor.GetColumnIndex("Description")));
                oTransaction.setAssociationFrontViewFileName(oCursor.GetString(oCursor.GetColumnIndex("AssociationFrontViewFileName")));
                oTransaction.setName(oCursor.GetString(oCursor.GetColumnIndex("Name")));
                oTransaction.setFinger1(oCursor.GetInt(oCursor.GetColumnIndex("Finger1")));
                oTransaction.setFinger1FileNameBMP(oCursor.GetString(oCursor.GetColumnIndex("Finger1FileNameBMP")));
                oTransaction.setFinger1FileNameWSQ(oCursor.GetString(oCursor.GetColumnIndex("Finger1FileNameWSQ")));
                oTransaction.setFinger2(oCursor.GetInt(oCursor.GetColumnIndex("Finger2")));
                oTransaction.setFinger2FileNameBMP(oCursor.GetString(oCursor.GetColumnIndex("Finger2FileNameBMP")));
                oTransaction.setFinger2FileNameWSQ(oCursor.GetString(oCursor.GetColumnIndex("Finger2FileNameWSQ")));

                // Round-tripping through the invariant culture keeps whole seconds only, so any
                // fraction of a second is lost between setToCVData and this read.
                oTransaction.setDTSendStart(DateTime.Parse(oCursor.GetString(oCursor.GetColumnIndex("DTSendStart")), System.Globalization.CultureInfo.InvariantCulture));
                oTransaction.setDTSendComplete(DateTime.Parse(oCursor.GetString(oCursor.GetColumnIndex("DTSendComplete")), System.Globalization.CultureInfo.InvariantCulture));
                oTransaction.setDTResponse(DateTime.Parse(oCursor.GetString(oCursor.GetColumnIndex("DTResponse")), System.Globalization.CultureInfo.InvariantCulture));
                oTransaction.setDTResponseComplete(DateTime.Parse(oCursor.GetString(oCursor.GetColumnIndex("DTResponseComplete")), System.Globalization.CultureInfo.InvariantCulture));
                oTransaction.setReviewDescription(oCursor.GetString(oCursor.GetColumnIndex("ReviewDescription")));
                oTransaction.setReviewCaseNumber(oCursor.GetString(oCursor.GetColumnIndex("ReviewCaseNumber")));
                oTransaction.setReviewReferenceNumber(oCursor.GetString(oCursor.GetColumnIndex("ReviewReferenceNumber")));
                oTransaction.setReviewComment(oCursor.GetString(oCursor.GetColumnIndex("ReviewComment")));
                if (oCursor.GetInt(oCursor.GetColumnIndex("SendReviewToServer")) == 0)
                {
                    oTransaction.setSendReviewToServer(false);
                }
                else
                {
                    oTransaction.setSendReviewToServer(true);
                }
                oTransaction.setErrorMsg(oCursor.GetString(oCursor.GetColumnIndex("ErrorMsg")));

                sStep = "1";
                String sArrNumHits = oCursor.GetString(oCursor.GetColumnIndex("ArrNumHits"));
                String sArrNumPossibleHits = oCursor.GetString(oCursor.GetColumnIndex("ArrNumPossibleHits"));
                String sArrPending = oCursor.GetString(oCursor.GetColumnIndex("ArrPending"));
                String sArrResultTypeSuccess = oCursor.GetString(oCursor.GetColumnIndex("ArrResultTypeSuccess"));
                String sArrResultTypeErrorStr = oCursor.GetString(oCursor.GetColumnIndex("ArrResultTypeErrorStr"));

                sStep = "2";
                // Mirrors the defaults setToCVData writes for an empty array, so an empty column
                // reads as a single default entry. An empty error list becomes "err".
                if (sArrNumHits.Length == 0)
                {
                    sArrNumHits = "0";
                }
                if (sArrNumPossibleHits.Length == 0)
                {
                    sArrNumPossibleHits = "0";
                }
                if (sArrPending.Length == 0)
                {
                    sArrPending = "true";
                }
                if (sArrResultTypeSuccess.Length == 0)
                {
                    sArrResultTypeSuccess = "true";
                }
                if (sArrResultTypeErrorStr.Length == 0)
                {
                    sArrResultTypeErrorStr = "err";
                }

                sStep = "3";
                Int32 iNumArr = 0;
                // Split keeps empty entries, so "3!~!!~!5" gives three items with an empty middle
                // one.
                String[] sArrArrNumHits = sArrNumHits.Split(TransactionDataSrc.VALUESEPARATOR, System.StringSplitOptions.None);
                String[] sArrArrNumPossibleHits = sArrNumPossibleHits.Split(TransactionDataSrc.VALUESEPARATOR, System.StringSplitOptions.None);
                String[] sArrArrPending = sArrPending.Split(TransactionDataSrc.VALUESEPARATOR, System.StringSplitOptions.None);
                String[] sArrArrResultTypeSuccess = sArrResultTypeSuccess.Split(TransactionDataSrc.VALUESEPARATOR, System.StringSplitOptions.None);
                String[] sArrArrResultTypeErrorStr = sArrResultTypeErrorStr.Split(TransactionDataSrc.VALUESEPARATOR, System.StringSplitOptions.None);

                sStep = "4";
                // Every array gets exactly m_iNumResultTypes entries, whatever the stored lists
                // hold. Entries not read below keep these fills: 0 for counts, true for both flag
                // arrays and "err" for error strings.
                Int32[] iArrNumHits = new Int32[m_iNumResultTypes];
                Arrays.Fill(iArrNumHits, 0);
                Int32[] iArrNumPossibleHits = new Int32[m_iNumResultTypes];
                Arrays.Fill(iArrNumPossibleHits, 0);
                bool[] bArrPending = new bool[m_iNumResultTypes];
                Arrays.Fill(bArrPending, true);
                bool[] bArrResultTypeSuccess = new bool[m_iNumResultTypes];
                Arrays.Fill(bArrResultTypeSuccess, true);
                String[] sArrResultTypeErrorStrValues = new String[m_iNumResultTypes];
                for (int i = 0; i < m_iNumResultTypes; i++)
                {
                    sArrResultTypeErrorStrValues[i] = "err";
                }

                sStep = "5a";
                // The read count is the smaller of m_iNumResultTypes and the number of stored hit
                // counts, and it bounds all five lists. With 3 result types and "3!~!0" stored,
                // iNumArr is 2 and the hits become {3, 0, 0}. A stored list longer than 3 has its
                // extra values dropped.
                iNumArr = m_iNumResultTypes;
                if (sArrArrNumHits.Length < iNumArr)
                {
                    iNumArr = sArrArrNumHits.Length;
                }

                sStep = "5b";
                for (int i = 0; i < iNumArr; i++)
                {
                    if (i < sArrArrNumHits.Length)
                    {
                        sStep = "5c";
                        // TryParse writes 0 into the element when a value fails to parse, so a bad
                        // entry reads as 0 instead of raising an error.
                        Int32.TryParse(sArrArrNumHits[i], out iArrNumHits[i]);
                        sStep = "5d";
                    }
                }

                sStep = "6";
                for (int i = 0; i < iNumArr; i++)
                {
                    if (i < sArrArrNumPossibleHits.Length)
                    {
                        // This list can be shorter than the hit list, so the extra check keeps i
                        // inside it. Entries it does not reach keep their fill.
                        Int32.TryParse(sArrArrNumPossibleHits[i], out iArrNumPossibleHits[i]);
                    }
                }

                sStep = "6a";
                for (int i = 0; i < iNumArr; i++)
                {
                    if (i < sArrArrPending.Length)
                    {
                        // A value that is not "true" or "false" in any letter case turns the
                        // prefilled true into false, because TryParse sets its output to false on
                        // failure.
                        Boolean.TryParse(sArrArrPending[i], out bArrPending[i]);
                    }
                }

                sStep = "7";
                for (int i = 0; i < iNumArr; i++)
                {
                    if (i < sArrArrResultTypeSuccess.Length)
                    {
                        Boolean.TryParse(sArrArrResultTypeSuccess[i], out bArrResultTypeSuccess[i]);
                    }
                }

                sStep = "8";
                for (int i = 0; i < iNumArr; i++)
                {
                    if (i < sArrArrResultTypeErrorStr.Length)
                    {
                        // Entries are copied as stored, so an empty entry inside a longer list
                        // stays empty here instead of taking the "err" fill.
                        sArrResultTypeErrorStrValues[i] = sArrArrResultTypeErrorStr[i];
                    }
                }

                sStep = "9";
                oTransaction.setNumHits(iArrNumHits);
                oTransaction.setNumPossibleHits(iArrNumPossibleHits);
                oTransaction.setPending(bArrPending);
                oTransaction.setResultTypeSuccess(bArrResultTypeSuccess);
                oTransaction.setResultTypeErrorStr(sArrResultTypeErrorStrValues);

                oTransaction.setTCN(oCursor.GetString(oCursor.GetColumnIndex("TCN")));
                oTransaction.setResult(oCursor.GetString(oCursor.GetColumnIndex("Result")));
                oTransaction.setRFP(oCursor.GetString(oCursor.GetColumnIndex("RFP")));
                oTransaction.setMessage(oCursor.GetString(oCursor.GetColumnIndex("Message")));

                oTransaction.setRISCResult(oCursor.GetString(oCursor.GetColumnIndex("RISCResult")));
                oTransaction.setRISCIdFlag(oCursor.GetString(oCursor.GetColumnIndex("RISCIdFlag")));
                oTransaction.setRISCAction(oCursor.GetString(oCursor.GetColumnIndex("RISCAction")));
                if (oCursor.GetInt(oCursor.GetColumnIndex("Match")) == 0)
                {
                    oTransaction.setMatch(false);
                }
                else
                {
                    oTransaction.setMatch(true);
                }
                oTransaction.setMatchKey(oCursor.GetString(oCursor.GetColumnIndex("MatchKey")));
                oTransaction.setMatchValue(oCursor.GetString(oCursor.GetColumnIndex("MatchValue")));
            }
            catch (System.Exception ex)
            {
                // sStep names the last stage reached. For example, "6a" marks a failure while
                // reading the pending flags, "begin" any single-column read before step 1, and "9"
                // the reads after the arrays are assigned.
                m_sLastError = "Error (TransactionDataSrc.CursorToItem) - " + sStep + ": " + ex.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Static fields are initialised in textual order, so this must stay above VALUESEPARATOR.
        /// If it were moved below, the array would capture null instead of the separator.
        /// </summary>
        private static String STRVALUESEPARATOR = "!~!";
        /// <summary>
        /// Array form needed by the String.Split(string[], StringSplitOptions) overload, which
        /// splits on a multi-character separator.
        /// </summary>
        private static String[] VALUESEPARATOR = new String[] { TransactionDataSrc.STRVALUESEPARATOR };
    }
}

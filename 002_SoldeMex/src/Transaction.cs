/*
 * Holds one capture-and-submit record: two finger images, timestamps for capture, send and
 * response, status flags, per-result-type pending, hit and success arrays, and text fields filled
 * from the response. setNumResultTypes has to run before the per-type queries have anything to
 * count, because it allocates the parallel arrays that those methods index up to
 * m_iNumResultTypes. setResponseComplete(true) clears every pending flag, so getCountPending and
 * areAnyPending then report none. TransactionAdapter reads the status flags to pick each row's
 * label, and getStringForStatus supplies the text for states that are not a result.
 */
using System;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Util;
using Android.Widget;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Java.IO;
using Java.Util;

namespace SoldeMex
{
	/// <summary>
	/// Derives from Java.Lang.Object so an instance can be handed back from the list adapter's
	/// GetItem. Newtonsoft serializes the private fields marked JsonProperty, so renaming a field
	/// changes the JSON that screens pass each other in the "Transaction" extra.
	/// </summary>
	public class Transaction : Java.Lang.Object
	{
		#region private fields

		/// <summary>
		/// Status flags that TransactionAdapter.GetView checks in a fixed order: m_bSent first; for
		/// sent records m_bError before m_bResponseComplete, with m_bNewHit adding a marker; and
		/// m_bSending only while the record is not yet sent.
		/// </summary>
		[JsonProperty]
		private bool m_bSent;
		[JsonProperty]
		private bool m_bSending;
		[JsonProperty]
		private bool m_bNewHit;
		[JsonProperty]
		private bool m_bResponseComplete;
		[JsonProperty]
		private bool m_bSendReviewToServer;

		[JsonProperty]
		private String m_sKey = "";
		[JsonProperty]
		private String m_sSearchKey = "";
		[JsonProperty]
		private String m_sReviewDescription = "";
		[JsonProperty]
		private String m_sReviewCaseNumber = "";
		[JsonProperty]
		private String m_sReviewReferenceNumber = "";
		[JsonProperty]
		private String m_sReviewComment = "";

		/// <summary>
		/// new DateTime(0) is zero ticks, the same value as DateTime.MinValue; the send and
		/// response timestamps below start at that value too.
		/// </summary>
		[JsonProperty]
		private DateTime m_dDTCaptured = new DateTime(0);
		[JsonProperty]
		private String m_sMoniker = "";
		[JsonProperty]
		private String m_sDescription = "";
		[JsonProperty]
		private String m_sAssociationFrontViewFileName = "";

		[JsonProperty]
		private String m_sName = "";
		[JsonProperty]
		private bool m_bMatch;
		[JsonProperty]
		private String m_sMatchKey = "";
		[JsonProperty]
		private String m_sMatchValue = "";
		[JsonProperty]
		private int m_iFinger1;
		[JsonProperty]
		private int m_iFinger2;

		/// <summary>
		/// Paths of each finger's image in two formats; isFileInTransaction compares a file's
		/// absolute path against all four.
		/// </summary>
		[JsonProperty]
		private String m_sFinger1FileNameBMP = "";
		[JsonProperty]
		private String m_sFinger1FileNameWSQ = "";
		[JsonProperty]
		private String m_sFinger2FileNameBMP = "";
		[JsonProperty]
		private String m_sFinger2FileNameWSQ = "";

		[JsonProperty]
		private DateTime m_dDTSendStart = new DateTime(0);
		[JsonProperty]
		private DateTime m_dDTSendComplete = new DateTime(0);
		[JsonProperty]
		private DateTime m_dDTResponse = new DateTime(0);
		[JsonProperty]
		private DateTime m_dDTResponseComplete = new DateTime(0);
		[JsonProperty]
		private String m_sErrorMsg = "";

		/// <summary>
		/// Parallel arrays with one slot per result type, null until setNumResultTypes allocates
		/// them; every loop below runs to m_iNumResultTypes, so arrays given through the setters
		/// need at least that many entries.
		/// </summary>
		[JsonProperty]
		private bool[] m_bPending;
		[JsonProperty]
		private int[] m_iNumHits;
		[JsonProperty]
		private int[] m_iNumPossibleHits;
		[JsonProperty]
		private bool[] m_bResultTypeSuccess;
		[JsonProperty]
		private String[] m_sResultTypeErrorStr;
		/// <summary>
		/// Loop bound for all per-result-type methods; while it stays 0 those methods return 0,
		/// false or an empty string without touching the arrays.
		/// </summary>
		[JsonProperty]
		private int m_iNumResultTypes;

		[JsonProperty]
		private bool m_bError;
		[JsonProperty]
		private String m_sTCN = "";
		[JsonProperty]
		private String m_sResult = "";
		[JsonProperty]
		private String m_sRFP = "";
		[JsonProperty]
		private String m_sMessage = "";
		[JsonProperty]
		private String m_sSex = "";
		[JsonProperty]
		private String m_sRace = "";
		[JsonProperty]
		private String m_sHeight = "";
		[JsonProperty]
		private String m_sWeight = "";
		[JsonProperty]
		private String m_sEyeColor = "";
		[JsonProperty]
		private String m_sHairColor = "";
		[JsonProperty]
		private String m_sResidence = "";
		[JsonProperty]
		private String m_sDOB = "";
		[JsonProperty]
		private String m_sSID = "";
		[JsonProperty]
		private String m_sFBI = "";
		[JsonProperty]
		private String m_sRapsheet = "";
		[JsonProperty]
		private String m_sWarrants = "";
		[JsonProperty]
		private String m_sIIIData = "";
		[JsonProperty]
		private String m_sNationalRapSheet = "";
		[JsonProperty]
		private String m_sLocalData = "";
		[JsonProperty]
		private String m_sFrontImageFileName = "";
		[JsonProperty]
		private String m_sRISCResult = "";
		[JsonProperty]
		private String m_sRISCFBI = "";
		[JsonProperty]
		private String m_sRISCMasterName = "";
		[JsonProperty]
		private String m_sRISCIdFlag = "";
		[JsonProperty]
		private String m_sRISCAction = "";

		#endregion

		#region public methods

		/// <summary>
		/// Display states; getStringForStatus maps each one to its label text, while completed rows
		/// in the adapter show m_sResult instead of a status label.
		/// </summary>
		public enum TransactionStatus
		{
			WaitingToSend,
			WaitingForResponse,
			Hit,
			PossibleHit,
			NewHit,
			NoHit,
			NeedsReview,
			Sending,
			Error,
			Unknown
		};

		public Transaction()
		{

		}

		public bool isFileInTransaction(Java.IO.File oFile)
		{
			// Case-insensitive ordinal comparison against both the BMP and WSQ paths of both
			// fingers; true as soon as any one of the four matches.
			return oFile.AbsolutePath.Equals(this.m_sFinger1FileNameWSQ, StringComparison.OrdinalIgnoreCase) ||
				oFile.AbsolutePath.Equals(this.m_sFinger1FileNameBMP, StringComparison.OrdinalIgnoreCase) ||
				oFile.AbsolutePath.Equals(this.m_sFinger2FileNameWSQ, StringComparison.OrdinalIgnoreCase) ||
				oFile.AbsolutePath.Equals(this.m_sFinger2FileNameBMP, StringComparison.OrdinalIgnoreCase);
		}

		public void setKey(String value)
		{
			this.m_sKey = value;
		}

		public String getKey()
		{
			return this.m_sKey;
		}

		public String getSearchKey()
		{
			return this.m_sSearchKey;
		}

		public void setSearchKey(String value)
		{
			this.m_sSearchKey = value;
		}

		public void setSent(bool value)
		{
			m_bSent = value;
		}

		public bool getSent()
		{
			return m_bSent;
		}

		public void setSending(bool value)
		{
			m_bSending = value;
		}

		public bool getSending()
		{
			return m_bSending;
		}

		public void setNewHit(bool value)
		{
			m_bNewHit = value;
		}

		public bool getNewHit()
		{
			return m_bNewHit;
		}

		public void setResponseComplete(bool value)
		{
			m_bResponseComplete = value;
			// Only the true case touches the arrays: every pending flag is cleared, so
			// getCountPending becomes 0 and areAnyPending false. Setting false leaves the flags as
			// they are, so pending status is not restored by it.
			if (m_bResponseComplete)
			{
				for (int i = 0; i < m_iNumResultTypes; i++)
				{
					m_bPending[i] = false;
				}
			}
		}

		public bool getResponseComplete()
		{
			return m_bResponseComplete;
		}

		public String getStringForStatus(TransactionStatus oStatus)
		{
			String sStatus = "Unknown";
			// Reads no instance state; Unknown and any value not listed fall through to the
			// default text.
			switch (oStatus)
			{
				case TransactionStatus.WaitingToSend:
					sStatus = "Waiting to Send";
					break;
				case TransactionStatus.WaitingForResponse:
					sStatus = "Waiting for Response";
					break;
				case TransactionStatus.Hit:
					sStatus = "Hit";
					break;
				case TransactionStatus.PossibleHit:
					sStatus = "Possible Hit";
					break;
				case TransactionStatus.NewHit:
					sStatus = "New Hit";
					break;
				case TransactionStatus.NeedsReview:
					sStatus = "Needs Review";
					break;
				case TransactionStatus.NoHit:
					sStatus = "No Hit";
					break;
				case TransactionStatus.Sending:
					sStatus = "Sending";
					break;
				case TransactionStatus.Error:
					sStatus = "Error";
					break;
				default:
					sStatus = "Unknown";
					break;
			}
			return sStatus;
		}

		public void setNumResultTypes(int value)
		{
			// Reallocates all five arrays, discarding earlier counts and flags: every type starts
			// pending and successful, with zero hits and an empty error text. For example, value 3
			// gives pending {true,true,true}, so getCountPending returns 3 until
			// setResponseComplete(true) or setPending changes it. A negative value makes the array
			// creation throw OverflowException.
			m_iNumResultTypes = value;

			m_bPending = new bool[m_iNumResultTypes];
			Arrays.Fill(m_bPending, true);

			m_iNumHits = new int[m_iNumResultTypes];
			Arrays.Fill(m_iNumHits, 0);

			m_iNumPossibleHits = new int[m_iNumResultTypes];
			Arrays.Fill(m_iNumPossibleHits, 0);

			m_bResultTypeSuccess = new bool[m_iNumResultTypes];
			Arrays.Fill(m_bResultTypeSuccess, true);

			// String arrays start with null slots, so each is set to an empty string explicitly
			// for getAllErrorStr to join.
			m_sResultTypeErrorStr = new String[m_iNumResultTypes];
			for (int i = 0; i < m_iNumResultTypes; i++)
			{
				m_sResultTypeErrorStr[i] = "";
			}
		}

		public int getNumResultTypes()
		{
			return m_iNumResultTypes;
		}

		public void setPending(bool[] value)
		{
			// Stores the caller's array reference, not a copy, so later changes through either
			// side are shared; the same holds for getPending and the other array setters and
			// getters.
			m_bPending = value;
		}

		public bool[] getPending()
		{
			return m_bPending;
		}

		public DateTime getDTCaptured()
		{
			return m_dDTCaptured;
		}

		public void setDTCaptured(DateTime value)
		{
			this.m_dDTCaptured = value;
		}

		public String getMoniker()
		{
			return this.m_sMoniker;
		}

		public void setMoniker(String value)
		{
			m_sMoniker = value;
		}

		public bool getMatch()
		{
			return this.m_bMatch;
		}

		public void setMatch(bool value)
		{
			this.m_bMatch = value;
		}

		public String getMatchKey()
		{
			return this.m_sMatchKey;
		}

		public void setMatchKey(String value)
		{
			this.m_sMatchKey = value;
		}

		public String getMatchValue()
		{
			return this.m_sMatchValue;
		}

		public void setMatchValue(String value)
		{
			this.m_sMatchValue = value;
		}

		public String getName()
		{
			// A null or empty name falls back to the moniker, so the adapter's name column shows
			// the moniker for unnamed records.
			if (string.IsNullOrEmpty(m_sName))
			{
				return m_sMoniker;
			}
			else
			{
				return m_sName;
			}
		}

		public void setName(String value)
		{
			m_sName = value;
		}

		public String getDescription()
		{
			return m_sDescription;
		}

		public void setDescription(String value)
		{
			this.m_sDescription = value;
		}

		public String getAssociationFrontViewFileName()
		{
			return m_sAssociationFrontViewFileName;
		}

		public void setAssociationFrontViewFileName(String value)
		{
			this.m_sAssociationFrontViewFileName = value;
		}

		public DateTime getDTSendStart()
		{
			return this.m_dDTSendStart;
		}

		public void setDTSendStart(DateTime value)
		{
			this.m_dDTSendStart = value;
		}

		public DateTime getDTSendComplete()
		{
			return this.m_dDTSendComplete;
		}

		public void setDTSendComplete(DateTime value)
		{
			this.m_dDTSendComplete = value;
		}

		public DateTime getDTResponse()
		{
			return this.m_dDTResponse;
		}

		public void setDTResponse(DateTime value)
		{
			this.m_dDTResponse = value;
		}

		public DateTime getDTResponseComplete()
		{
			return this.m_dDTResponseComplete;
		}

		public void setDTResponseComplete(DateTime value)
		{
			this.m_dDTResponseComplete = value;
		}

		public int getFinger1()
		{
			return m_iFinger1;
		}

		public void setFinger1(int value)
		{
			m_iFinger1 = value;
		}

		public String getFinger1FileNameBMP()
		{
			return this.m_sFinger1FileNameBMP;
		}

		public void setFinger1FileNameBMP(String value)
		{
			this.m_sFinger1FileNameBMP = value;
		}

		public String getFinger1FileNameWSQ()
		{
			return this.m_sFinger1FileNameWSQ;
		}

		public void setFinger1FileNameWSQ(String value)
		{
			this.m_sFinger1FileNameWSQ = value;
		}

		public int getFinger2()
		{
			return m_iFinger2;
		}

		public void setFinger2(int value)
		{
			m_iFinger2 = value;
		}

		public String getFinger2FileNameBMP()
		{
			return this.m_sFinger2FileNameBMP;
		}

		public void setFinger2FileNameBMP(String value)
		{
			this.m_sFinger2FileNameBMP = value;
		}

		public String getFinger2FileNameWSQ()
		{
			return this.m_sFinger2FileNameWSQ;
		}

		public void setFinger2FileNameWSQ(String value)
		{
			this.m_sFinger2FileNameWSQ = value;
		}

		public bool getError()
		{
			return this.m_bError;
		}

		public void setError(bool value)
		{
			this.m_bError = value;
		}

		public string getErrorMsg()
		{
			return this.m_sErrorMsg;
		}

		public void setErrorMsg(string value)
		{
			this.m_sErrorMsg = value;
		}

		public int[] getNumHits()
		{
			return m_iNumHits;
		}

		public void setNumHits(int[] value)
		{
			m_iNumHits = value;
		}

		public int[] getNumPossibleHits()
		{
			return m_iNumPossibleHits;
		}

		public void setNumPossibleHits(int[] value)
		{
			m_iNumPossibleHits = value;
		}

		public void setResultTypeSuccess(bool[] value)
		{
			m_bResultTypeSuccess = value;
		}

		public bool[] getResultTypeSuccess()
		{
			return m_bResultTypeSuccess;
		}

		public void setResultTypeErrorStr(String[] value)
		{
			this.m_sResultTypeErrorStr = value;
		}

		public String[] getResultTypeErrorStr()
		{
			return this.m_sResultTypeErrorStr;
		}

		public String getStringForFinger(int iFinger)
		{
			// The label comes from Common.getFingerLabel; no field of this instance is read, so
			// any finger number can be passed, not only m_iFinger1 or m_iFinger2.
			return Common.getFingerLabel(iFinger);
		}

		public void setReviewDescription(String value)
		{
			this.m_sReviewDescription = value;
		}

		public String getReviewDescription()
		{
			return this.m_sReviewDescription;
		}

		public void setReviewCaseNumber(string value)
		{
			this.m_sReviewCaseNumber = value;
		}

		public string getReviewCaseNumber()
		{
			return this.m_sReviewCaseNumber;
		}

		public void setReviewReferenceNumber(string value)
		{
			this.m_sReviewReferenceNumber = value;
		}

		public string getReviewReferenceNumber()
		{
			return this.m_sReviewReferenceNumber;
		}

		public void setReviewComment(String value)
		{
			this.m_sReviewComment = value;
		}

		public String getReviewComment()
		{
			return this.m_sReviewComment;
		}

		public void setSendReviewToServer(bool value)
		{
			m_bSendReviewToServer = value;
		}

		public bool getSendReviewToServer()
		{
			return m_bSendReviewToServer;
		}

		public int getCountPending()
		{
			int iPending = 0;
			for (int i = 0; i < m_iNumResultTypes; i++)
			{
				// Counts true slots among the first m_iNumResultTypes entries; pending
				// {true,false,true} returns 2.
				if (m_bPending[i])
					iPending++;
			}
			return iPending;
		}

		public bool areAnyPending()
		{
			bool bPending = false;
			for (int i = 0; i < m_iNumResultTypes; i++)
			{
				// ORs every slot, so the result turns true once any type is still pending; with
				// zero types it stays false.
				bPending |= m_bPending[i];
			}
			return bPending;
		}

		public bool areAnyNotPending()
		{
			bool bNotPending = false;
			for (int i = 0; i < m_iNumResultTypes; i++)
			{
				// Counterpart of areAnyPending: true once any type has finished, so pending
				// {true,false} makes both methods return true.
				bNotPending |= !m_bPending[i];
			}
			return bNotPending;
		}

		public bool areAnyError()
		{
			bool bError = false;
			for (int i = 0; i < m_iNumResultTypes; i++)
			{
				// A type counts as an error when its success flag is false; setNumResultTypes
				// starts them all true, so this returns false until a caller stores a failed flag.
				bError |= !m_bResultTypeSuccess[i];
			}
			return bError;
		}

		public String getAllErrorStr()
		{
			String sError = "";
			int iCount = 0;
			for (int i = 0; i < m_iNumResultTypes; i++)
			{
				// iCount always equals i, so a newline goes before every entry except the first;
				// empty entries are kept, so two types whose texts are empty and 'timeout' give a
				// newline followed by 'timeout'.
				if (iCount > 0)
				{
					sError += System.Environment.NewLine;
				}
				sError += m_sResultTypeErrorStr[i];
				iCount++;
			}
			return sError;
		}

		public int getTotalHitCount()
		{
			int iCount = 0;
			for (int i = 0; i < m_iNumResultTypes; i++)
			{
				// Adds only definite hits; m_iNumPossibleHits is not included. Hits {2,0,1} give a
				// total of 3.
				iCount += m_iNumHits[i];
			}
			return iCount;
		}

		public void setTCN(String value)
		{
			m_sTCN = value;
		}

		public String getTCN()
		{
			return m_sTCN;
		}

		public void setResult(String value)
		{
			m_sResult = value;
		}

		public String getResult()
		{
			return m_sResult;
		}

		public void setRFP(String value)
		{
			m_sRFP = value;
		}

		public String getRFP()
		{
			return m_sRFP;
		}

		public void setMessage(String value)
		{
			m_sMessage = value;
		}

		public String getMessage()
		{
			return m_sMessage;
		}

		public void setRISCResult(String value)
		{
			m_sRISCResult = value;
		}

		public String getRISCResult()
		{
			return m_sRISCResult;
		}

		public void setRISCIdFlag(String value)
		{
			m_sRISCIdFlag = value;
		}

		public String getRISCIdFlag()
		{
			return m_sRISCIdFlag;
		}

		public void setRISCAction(String value)
		{
			m_sRISCAction = value;
		}

		public String getRISCAction()
		{
			return m_sRISCAction;
		}

		#endregion
	}
}

/*
 * Exposes a remote service's operations through one proxy object and turns each call's success
 * flag and error text into an integer result: 0 when the proxy reports success, and 1 when it
 * reports failure or throws. The constructor creates the proxy and points it at the given URL;
 * after that the wrapper imposes no order on the operations. Each forwarding operation passes one
 * shared error string to the proxy by ref, and LastError reads it back. Data results travel back
 * through the caller's ref parameters. UserVerifyAndCheck chains UserVerify and UserVerifyCheck,
 * polling until the answer stops being pending or a wait limit runs out.
 */
using System;
using System.Reflection;
using System.Threading;

namespace FPS
{
    /// <summary>
    /// Each instance holds its own proxy and error string, and nothing is static, so separate
    /// instances keep separate URLs and separate errors.
    /// </summary>
    public class clsFPS
    {
        /// <summary>
        /// Created in the constructor and not reassigned anywhere in this class, so the URL and
        /// timeout set there apply to every later call made through it.
        /// </summary>
        private FPS.FPS m_oFPS;

        /// <summary>
        /// Starts empty. It is overwritten by the proxy, which receives it by ref on each call, or
        /// by this class's catch blocks and timeout path. Nothing here clears it before a call, so
        /// after a successful call it holds whatever the proxy left there, which may be an earlier
        /// message if the proxy did not write to it.
        /// </summary>
        private string m_sLastError = string.Empty;

        /// <summary>
        /// sURL is stored on the proxy as given, with no check for null or format; any problem with
        /// it can only show up later, when an operation calls the proxy.
        /// </summary>
        public clsFPS (string sURL, int iTimeout = 0)
        {
            //Instatiate the FPS wrapper object.
            m_oFPS = new FPS.FPS ();

            //Set the URL of the FPS Web Server application.
            m_oFPS.Url = sURL;

            //Over-ride the default timout, if required.
            if (iTimeout != 0)
            {
                // A value of 0 means "keep the proxy's default", and any other value, negative
                // ones included, is copied onto the proxy unchanged. Because 0 is the marker, this
                // constructor cannot set a timeout of exactly 0.
                m_oFPS.Timeout = iTimeout;
            }
        }

        #region Methods

        /// <summary>
        /// Returns the shared error text as it stands; read it straight after a method returns 1,
        /// because the next operation may overwrite it.
        /// </summary>
        public string LastError ()
        {
            return m_sLastError;
        }

        /// <summary>
        /// The three strings go to the proxy unchanged. The operations below repeat this pattern:
        /// bSuccess and m_sLastError travel by ref, a false bSuccess returns 1 with the proxy's
        /// error text left in place, an exception returns 1 with a message built here, and only the
        /// fall-through returns 0.
        /// </summary>
        public int ChangePassword (string sUserName, string sPassword, string sNewPassword)
        {
            // Starts false, so a proxy call that returns without setting it counts as a failure
            // rather than a success.
            bool bSuccess = false;

            try
            {
                // m_sLastError is handed over by ref so the proxy can write its own error text
                // straight into the field, with no copy step afterwards.
                m_oFPS.ChangePassword (sUserName, sPassword, sNewPassword,
                                       ref bSuccess,
                                       ref m_sLastError);

                // Here the proxy reports failure through the flag rather than by throwing;
                // m_sLastError already holds what the proxy wrote, so nothing is added.
                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                // MethodInfo.GetCurrentMethod is the inherited MethodBase static, so both halves
                // describe the running method. Here the text becomes "Error
                // (clsFPS.ChangePassword): " followed by the exception's ToString(), which
                // includes its type, message and stack trace. Any text the proxy may have written
                // before throwing is replaced.
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            // Reached only when no exception was thrown and bSuccess came back true.
            return 0;
        }

        /// <summary>
        /// Forwards five strings unchanged and returns only the 0/1 code; on failure the only
        /// detail for the caller is what LastError holds.
        /// </summary>
        public int DeviceRegistration (string sMachine, string sMachineType, string sUserName, string sDeviceId, string sDeviceType)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.DeviceRegistration (sMachine, sMachineType, sUserName,
                                           sDeviceId, sDeviceType,
                                           ref bSuccess,
                                           ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// bRegistrationPending is the caller's own variable passed straight through by ref, so the
        /// proxy's value lands in it directly. It is meaningful only when the method returns 0;
        /// otherwise it holds whatever the caller or the proxy last put there.
        /// </summary>
        public int DeviceRegistrationResults (string sDeviceId,
                                              ref bool bRegistrationPending)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.DeviceRegistrationResults (sDeviceId,
                                                  ref bRegistrationPending,
                                                  ref bSuccess,
                                                  ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Same handling as DeviceRegistrationResults, with sMachine added to the request; the
        /// pending flag comes back the same way.
        /// </summary>
        public int DeviceRegistrationResultsEx (string sDeviceId, string sMachine,
                                                ref bool bRegistrationPending)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.DeviceRegistrationResultsEx (sDeviceId, sMachine,
                                                    ref bRegistrationPending,
                                                    ref bSuccess,
                                                    ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// The three arrays and iNumCodes are all passed by ref, so arrays assigned by the proxy
        /// replace the caller's references outright. The wrapper makes no check that iNumCodes
        /// matches any array's Length.
        /// </summary>
        public int EnrollRetrieveCodes (ref string[] sDataTags, ref string[] sCodes, ref string[] sDescriptions, ref int iNumCodes)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.EnrollRetrieveCodes (ref sDataTags, ref sCodes, ref sDescriptions, ref iNumCodes,
                                           ref bSuccess,
                                           ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Six outputs come back by ref: five arrays (three of strings, one of ints, one of bools)
        /// plus iNumDataItems. As in EnrollRetrieveCodes, no length check is made between them.
        /// </summary>
        public int EnrollRetrieveFields (ref string[] sDataPrompts, ref string[] sDataTags, ref string[] sDataTypes, ref int[] iDataLengths, ref bool[] bDataRequireds, ref int iNumDataItems)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.EnrollRetrieveFields (ref sDataPrompts, ref sDataTags, ref sDataTypes, ref iDataLengths, ref bDataRequireds, ref iNumDataItems,
                                             ref bSuccess,
                                             ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// sImageTypes and iNumImageTypes both come back by ref. The caller's array reference may
        /// be replaced, so a copy of it taken before the call may not see the new contents.
        /// </summary>
        public int EnrollRetrieveImageTypes (ref string[] sImageTypes, ref int iNumImageTypes)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.EnrollRetrieveImageTypes (ref sImageTypes, ref iNumImageTypes,
                                             ref bSuccess,
                                             ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// sDataTags and sDataValues are sent as given. iNumDataItems is declared ref here but
        /// handed to the proxy by value, so this method never changes the caller's variable, and no
        /// check ties it to either array's length.
        /// </summary>
        public int EnrollSaveData (string sKey, string[] sDataTags, string[] sDataValues, ref int iNumDataItems)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.EnrollSaveData (sKey, sDataTags, sDataValues, iNumDataItems,
                                       ref bSuccess,
                                       ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// The byte array goes to the proxy as is, with no null or length check here; sKey and
        /// sFinger likewise pass unchanged.
        /// </summary>
        public int EnrollSaveFinger (string sKey, string sFinger, byte[] oImageWSQ)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.EnrollSaveFinger (sKey, sFinger, oImageWSQ,
                                         ref bSuccess,
                                         ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Same shape and handling as EnrollSaveFinger, with sImageType in place of sFinger.
        /// </summary>
        public int EnrollSaveImage (string sKey, string sImageType, byte[] oImage)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.EnrollSaveImage (sKey, sImageType, oImage,
                                        ref bSuccess,
                                        ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// sComment is filled by ref. After a return of 1 it may hold the caller's original value
        /// or whatever the proxy wrote before failing.
        /// </summary>
        public int ReviewCommentRetrieve (string sReferenceId, ref string sComment)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.ReviewCommentRetrieve (sReferenceId, ref sComment,
                                              ref bSuccess,
                                              ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Sends the comment as given; an empty or null sComment is not filtered here.
        /// </summary>
        public int ReviewCommentSet (string sReferenceId, string sComment)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.ReviewCommentSet (sReferenceId, sComment,
                                         ref bSuccess,
                                         ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Every other array-returning operation in this class also returns a count, but this one
        /// does not, so the lengths of iVals and sDescriptions are the only size information the
        /// caller gets.
        /// </summary>
        public int ReviewStatusList (ref int[] iVals, ref string[] sDescriptions)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.ReviewStatusList (ref iVals, ref sDescriptions,
                                         ref bSuccess,
                                         ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// iVal comes back by ref as a plain integer; ReviewStatusList is the operation in this
        /// class that returns int values alongside descriptions.
        /// </summary>
        public int ReviewStatusRetrieve (string sReferenceId, ref int iVal)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.ReviewStatusRetrieve (sReferenceId, ref iVal,
                                             ref bSuccess,
                                             ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Sends iVal unchanged; the wrapper does not check it against the values ReviewStatusList
        /// returns.
        /// </summary>
        public int ReviewStatusSet (string sReferenceId, int iVal)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.ReviewStatusSet (sReferenceId, iVal,
                                        ref bSuccess,
                                        ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// The wrapper takes sDevice by value but the proxy takes it by ref, so the proxy works on
        /// this method's local copy and any change it makes to sDevice never reaches the caller;
        /// only sRFP flows back.
        /// </summary>
        public int RFPGet (string sDevice, ref string sRFP)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.RFPGet (ref sDevice, ref sRFP,
                               ref bSuccess,
                               ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// As in RFPGet, sDevice and sUserName are local copies handed over by ref, so only sRFP is
        /// returned to the caller.
        /// </summary>
        public int RFPGetDU (string sDevice, string sUserName, ref string sRFP)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.RFPGetDU (ref sDevice, ref sUserName, ref sRFP,
                               ref bSuccess,
                               ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// sDevice and sRFP are by value here and by ref on the proxy, so anything the proxy writes
        /// into them is dropped when this method returns.
        /// </summary>
        public int RFPSet (string sDevice, string sRFP)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.RFPSet (ref sDevice, ref sRFP,
                               ref bSuccess,
                               ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Same as RFPSet with sUserName added; all three strings are local copies, so the caller
        /// sees only the 0/1 result.
        /// </summary>
        public int RFPSetDU (string sDevice, string sUserName, string sRFP)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.RFPSetDU (ref sDevice, ref sUserName, ref sRFP,
                               ref bSuccess,
                               ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// iRFPNum and sRFPs are both by ref, so their current values are sent to the proxy as well
        /// as received from it.
        /// </summary>
        public int SearchRFPs (ref int iRFPNum, ref string[] sRFPs)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchRFPs (ref iRFPNum, ref sRFPs,
                                   ref bSuccess,
                                   ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Sends two images, each with its position number, plus the machine, device and user
        /// strings; sReferenceId comes back by ref. Several operations below, such as
        /// SearchActivate, SearchResults and SearchTCN, take a reference id as their input.
        /// </summary>
        public int Search (byte[] oFinger1, int iFinger1Position, byte[] oFinger2, int iFinger2Position, string sMachine, string sDevice, string sUserName, ref string sReferenceId)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.Search (oFinger1, iFinger1Position, oFinger2, iFinger2Position, sMachine, sDevice, sUserName,
                               ref sReferenceId,
                               ref bSuccess,
                               ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Takes only a reference id and returns only the 0/1 code.
        /// </summary>
        public int SearchActivate (string sReferenceId)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchActivate (sReferenceId,
                                       ref bSuccess,
                                       ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Sends the machine, device and user strings and receives sReferenceIds and
        /// iReferenceIdsCount by ref.
        /// </summary>
        public int SearchHistory (string sMachine, string sDevice, string sUserName, ref string[] sReferenceIds, ref int iReferenceIdsCount)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchHistory (sMachine, sDevice, sUserName,
                                      ref sReferenceIds, ref iReferenceIdsCount,
                                      ref bSuccess,
                                      ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Extends SearchHistory with five more by-ref arrays: bSearchPending, iNumberOfHits,
        /// bSearchFailure, sSearchFailureMsg and sSearchDT. The wrapper does nothing to align their
        /// lengths with iReferenceIdsCount.
        /// </summary>
        public int SearchHistoryAll (string sMachine, string sDevice, string sUserName, ref string[] sReferenceIds, ref int iReferenceIdsCount,
                                     ref bool[] bSearchPending, ref int[] iNumberOfHits, ref bool[] bSearchFailure, ref string[] sSearchFailureMsg, ref string[] sSearchDT)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchHistoryAll (sMachine, sDevice, sUserName,
                                         ref sReferenceIds, ref iReferenceIdsCount,
                                         ref bSearchPending, ref iNumberOfHits,
                                         ref bSearchFailure, ref sSearchFailureMsg, ref sSearchDT,
                                         ref bSuccess,
                                         ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Same parameters as Search, returning a reference id by ref in the same way; it differs
        /// only in calling the proxy's SearchQueue operation.
        /// </summary>
        public int SearchQueue (byte[] oFinger1, int iFinger1Position, byte[] oFinger2, int iFinger2Position, string sMachine, string sDevice, string sUserName, ref string sReferenceId)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchQueue (oFinger1, iFinger1Position, oFinger2, iFinger2Position, sMachine, sDevice, sUserName,
                               ref sReferenceId,
                               ref bSuccess,
                               ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Same parameters and handling as Search, calling the proxy's SearchQueueWSQ instead.
        /// </summary>
        public int SearchQueueWSQ (byte[] oFinger1, int iFinger1Position, byte[] oFinger2, int iFinger2Position, string sMachine, string sDevice, string sUserName, ref string sReferenceId)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchQueueWSQ (oFinger1, iFinger1Position, oFinger2, iFinger2Position, sMachine, sDevice, sUserName,
                               ref sReferenceId,
                               ref bSuccess,
                               ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Sends sReferenceId and iHitId; sDataPrompts, sDataVals and iNumDataItems come back by
        /// ref.
        /// </summary>
        public int SearchResultDataReturn (string sReferenceId, int iHitId, ref string[] sDataPrompts, ref string[] sDataVals, ref int iNumDataItems)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchResultDataReturn (sReferenceId, iHitId,
                                               ref sDataPrompts, ref sDataVals, ref iNumDataItems,
                                               ref bSuccess,
                                               ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Same request as SearchResultDataReturn, but it also fills oImage by ref, so the caller's
        /// byte array reference may be replaced by one the proxy supplies.
        /// </summary>
        public int SearchResultReturn (string sReferenceId, int iHitId, ref byte[] oImage, ref string[] sDataPrompts, ref string[] sDataVals, ref int iNumDataItems)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchResultReturn (sReferenceId, iHitId, ref oImage,
                                           ref sDataPrompts, ref sDataVals, ref iNumDataItems,
                                           ref bSuccess,
                                           ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Sends the same reference id and hit id as SearchResultReturn but receives only oImage.
        /// </summary>
        public int SearchResultThumbnailReturn (string sReferenceId, int iHitId, ref byte[] oImage)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchResultThumbnailReturn (sReferenceId, iHitId, ref oImage,
                                                    ref bSuccess,
                                                    ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// iResultTypeNum and sResultType come back by ref; SearchResultsMulti returns its results
        /// under the same two parameter names.
        /// </summary>
        public int SearchResultTypes (ref int iResultTypeNum, ref string[] sResultType)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchResultTypes (ref iResultTypeNum, ref sResultType,
                                          ref bSuccess,
                                          ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// bSearchPending and iNumberOfHits are the caller's variables and should be read only
        /// after a return of 0. No polling happens here; UserVerifyAndCheck is the only method in
        /// this class that waits.
        /// </summary>
        public int SearchResults (string sReferenceId, ref bool bSearchPending, ref int iNumberOfHits)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchResults (sReferenceId, ref bSearchPending, ref iNumberOfHits,
                                      ref bSuccess,
                                      ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Six outputs come back by ref: iResultTypeNum and five arrays. bResultTypeSuccess and
        /// sResultTypeErrorStr are not inspected by the wrapper, so its return of 0 reflects only
        /// the proxy's overall flag.
        /// </summary>
        public int SearchResultsMulti (string sReferenceId, ref int iResultTypeNum, ref string[] sResultType, ref bool[] bSearchPending, ref int[] iNumberOfHits, ref bool[] bResultTypeSuccess, ref string[] sResultTypeErrorStr)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchResultsMulti (sReferenceId, ref iResultTypeNum, ref sResultType, ref bSearchPending, ref iNumberOfHits, ref bResultTypeSuccess, ref sResultTypeErrorStr,
                                           ref bSuccess,
                                           ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Like SearchResults, with one more string, sRISCStatus, returned by ref.
        /// </summary>
        public int SearchResultsRISC (string sReferenceId, ref bool bSearchPending, ref int iNumberOfHits, ref string sRISCStatus)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchResultsRISC (sReferenceId, ref bSearchPending, ref iNumberOfHits, ref sRISCStatus,
                                          ref bSuccess,
                                          ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// sTCN is by ref, so the caller's prior value is sent to the proxy and the proxy's value
        /// comes back in the same variable.
        /// </summary>
        public int SearchTCN (string sReferenceId, ref string sTCN)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchTCN (sReferenceId, ref sTCN,
                                  ref bSuccess,
                                  ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Sends one image array with a single iSlapPosition instead of two images with two
        /// positions; otherwise it is handled as Search and returns a reference id by ref.
        /// </summary>
        public int SearchTwoFingerSlap (byte[] oFingers, int iSlapPosition, string sMachine, string sDevice, string sUserName, ref string sReferenceId)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchTwoFingerSlap(oFingers, iSlapPosition, sMachine, sDevice, sUserName,
                               ref sReferenceId,
                               ref bSuccess,
                               ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Same parameters and handling as Search, calling the proxy's SearchWSQ instead.
        /// </summary>
        public int SearchWSQ (byte[] oFinger1, int iFinger1Position, byte[] oFinger2, int iFinger2Position, string sMachine, string sDevice, string sUserName, ref string sReferenceId)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.SearchWSQ (oFinger1, iFinger1Position, oFinger2, iFinger2Position, sMachine, sDevice, sUserName,
                                   ref sReferenceId,
                                   ref bSuccess,
                                   ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Takes a user name and one finger position and returns only the 0/1 code.
        /// </summary>
        public int UserDelete (string sUserName, int iFingerPosition)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.UserDelete (sUserName, iFingerPosition,
                                    ref bSuccess,
                                    ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// oFingerWSQ goes to the proxy as the same array reference, with no check here for null or
        /// empty data.
        /// </summary>
        public int UserEnroll (string sUserName, int iFingerPosition, byte[] oFingerWSQ)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.UserEnroll (sUserName, iFingerPosition, oFingerWSQ,
                                    ref bSuccess,
                                    ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// The return code and bFound are separate answers: 0 means the check itself succeeded and
        /// bFound then carries the result, while after a 1 bFound is not to be relied on.
        /// </summary>
        public int UserEnrollCheck (string sUserName, int iFingerPosition,
                                    ref bool bFound)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.UserEnrollCheck (sUserName, iFingerPosition,
                                        ref bFound,
                                        ref bSuccess,
                                        ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// bWarning and sWarningMsg are outputs alongside the return code, so a logon that returns
        /// 0 can still carry a warning for the caller.
        /// </summary>
        public int UserLogon (string sUserName, string sPassword,
                              ref bool bWarning, ref string sWarningMsg)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.UserLogon (sUserName, sPassword,
                                  ref bWarning, ref sWarningMsg,
                                  ref bSuccess,
                                  ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Sends sID, sLastName, sFirstName, the new password and one finger image. iMessageId
        /// comes back by ref, and UserPasswordResetCheck takes an int message id as its input.
        /// </summary>
        public int UserPasswordReset (string sID, string sLastName, string sFirstName, string sPassword, int iFingerPosition, byte[] oFingerWSQ, ref int iMessageId)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.UserPasswordReset (sID, sLastName, sFirstName, sPassword, iFingerPosition, oFingerWSQ, ref iMessageId,
                                    ref bSuccess,
                                    ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// bPending and bPasswordReset are the caller's variables, written by the proxy. This
        /// method makes a single check and does not wait, unlike UserVerifyAndCheck for the verify
        /// pair.
        /// </summary>
        public int UserPasswordResetCheck (int iMessageId,
                                           ref bool bPending, ref bool bPasswordReset)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.UserPasswordResetCheck (iMessageId,
                                               ref bPending, ref bPasswordReset,
                                               ref bSuccess,
                                               ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// bVerified is the answer and is separate from the 0/1 code; the question and answer
        /// strings are sent unchanged, with no trimming or case change here.
        /// </summary>
        public int UserQuestionCheck (string sUserName, string sQuestion, string sAnswer, ref bool bVerified)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.UserQuestionCheck (sUserName, sQuestion, sAnswer, ref bVerified,
                                           ref bSuccess,
                                           ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// bFound comes back by ref; after a return of 1 the caller should not rely on it.
        /// </summary>
        public int UserQuestionFound (string sUserName, ref bool bFound)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.UserQuestionFound (sUserName, ref bFound,
                                          ref bSuccess,
                                          ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Three outputs come back by ref: iQuestionTotal plus parallel arrays of question numbers
        /// and texts. UserQuestionSave takes an int question number and a question text.
        /// </summary>
        public int UserQuestionList (ref int iQuestionTotal, ref int[] iQuestionNumbers, ref string[] sQuestions)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.UserQuestionList (ref iQuestionTotal, ref iQuestionNumbers, ref sQuestions,
                                            ref bSuccess,
                                            ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// sQuestion comes back by ref for the given sUserName; after a return of 1 it may still
        /// hold the caller's earlier value.
        /// </summary>
        public int UserQuestionRetrieve (string sUserName, ref string sQuestion)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.UserQuestionRetrieve (sUserName, ref sQuestion,
                                             ref bSuccess,
                                             ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Sends both iQuestionNumber and sQuestion; the wrapper does not check that they agree
        /// with each other or with what UserQuestionList returns.
        /// </summary>
        public int UserQuestionSave (string sUserName, int iQuestionNumber, string sQuestion, string sAnswer)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.UserQuestionSave (sUserName, iQuestionNumber, sQuestion, sAnswer,
                                         ref bSuccess,
                                         ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Starts a verification. The iMessageId written back by ref is what UserVerifyAndCheck
        /// passes to UserVerifyCheck.
        /// </summary>
        public int UserVerify (string sUserName, int iFingerPosition, byte[] oFingerWSQ, ref int iMessageId)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.UserVerify (sUserName, iFingerPosition, oFingerWSQ, ref iMessageId,
                                   ref bSuccess,
                                   ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Makes one poll only: bPending and bVerified come back by ref, and a caller repeats the
        /// call while bPending is true, as UserVerifyAndCheck does.
        /// </summary>
        public int UserVerifyCheck (int iMessageId,
                                    ref bool bPending, ref bool bVerified)
        {
            bool bSuccess = false;

            try
            {
                m_oFPS.UserVerifyCheck (iMessageId,
                                        ref bPending, ref bVerified,
                                        ref bSuccess,
                                        ref m_sLastError);

                if (!bSuccess)
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            return 0;
        }

        // A simple wrapper around UserVerify and  UserVerifyCheck that will wait for several seconds for the result to arrive and return it.
        public int UserVerifyAndCheck (string sUserName, int iFingerPosition, byte[] oFingerWSQ, ref bool bVerified)
        {
            // Filled by UserVerify and handed unchanged to every UserVerifyCheck call.
            int iMessageID = 0;
            // Starts true so the loop body runs at least once; each UserVerifyCheck call then
            // overwrites it.
            bool bVerificationPending = true;
            int iRetValue = 0;
            // Counts completed checks. At 500 ms of sleep each, 120 checks make about 60 seconds
            // of waiting, plus the time the calls themselves take.
            int iAttempts = 0;

            try
            {
                // UserVerify catches its own exceptions and reports them as 1 with m_sLastError
                // already set, so its result is passed straight back without adding text.
                iRetValue = UserVerify (sUserName, iFingerPosition, oFingerWSQ, ref iMessageID);

                if (iRetValue != 0)
                {
                    return iRetValue;
                }

                iAttempts = 0;
                bVerificationPending = true;

                //Fetch the finger verification result for the verification, while waiting for the outcome to arrive.
                while (bVerificationPending)
                {
                    // Sleeping before each check gives the result time to arrive. The first check
                    // happens about 500 ms after UserVerify returns, and the calling thread is
                    // blocked for the whole wait.
                    Thread.Sleep (500);

                    // bVerified is written on every check, so it is final only once
                    // bVerificationPending turns false; on an early return it holds whatever the
                    // last check wrote.
                    iRetValue = UserVerifyCheck (iMessageID, ref bVerificationPending, ref bVerified);

                    // A failed check ends the wait at once; the error text is already in
                    // m_sLastError from UserVerifyCheck.
                    if (iRetValue != 0)
                    {
                        return iRetValue;
                    }

                    iAttempts++;

                    // Example: if every check reports pending, the 120th check brings iAttempts to
                    // 120 and the method gives up with its own message.
                    if (iAttempts >= 120)
                    {
                        // This text replaces whatever the last UserVerifyCheck left, so the caller
                        // sees a timeout rather than a proxy message.
                        m_sLastError = "Timeout waiting for User finger verification.";
                        return 1;
                    }
                }
            }
            catch (Exception oEx)
            {
                // The inner calls handle their own exceptions, so this catch covers what is raised
                // here directly, such as an interrupted Thread.Sleep. The message is built the
                // same way and names UserVerifyAndCheck.
                m_sLastError = "Error (" + MethodInfo.GetCurrentMethod ().DeclaringType.Name + "." + MethodBase.GetCurrentMethod ().Name + "): " + oEx.ToString();
                return 1;
            }

            // Reached when a check reports pending as false before the limit; bVerified then holds
            // the outcome from that last check.
            return 0;
        }

        #endregion
    }
}

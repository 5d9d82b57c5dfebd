// clsFPS calls about people searched for: enrolment of a person, searches in each form with their results, hit
// data and history, and the review of a search. Each test enrols its own person with its own synthetic prints.
using System;
using System.IO;
using System.Text;
using Xunit;

namespace FPS.Tests
{
    /// <summary>
    /// Same shared "Server" collection as the device tests; the fixture also supplies DataDir for
    /// the test that reads the data file's prints.
    /// </summary>
    [Collection ("Server")]
    public class SearchTests
    {
        readonly ServerFixture m_oServer;
        readonly clsFPS m_oFPS;
        /// <summary>
        /// A machine name that is unique to each test instance, so the history calls for it list
        /// only the searches made by the current test.
        /// </summary>
        readonly string m_sMachine = "MACHINE-" + Guid.NewGuid ().ToString ("N");

        public SearchTests (ServerFixture oServer)
        {
            m_oServer = oServer;
            m_oFPS = oServer.Client ();
        }

        /// <summary>Enrols a person with fingers 2 and 3 made from the seeds, and a front photo.</summary>
        void Enrol (int iSeed2, int iSeed3, string sName, byte[] oPhoto)
        {
            // A fresh key for each enrolment, so a person enrolled by one test never collides with
            // a person enrolled by another.
            string sKey = "ENROL-" + Guid.NewGuid ().ToString ("N");
            // Passed by ref as the number of prompt/value pairs, here 3. The value after the call
            // is not checked.
            int iNum = 3;
            Assert.Equal (0, m_oFPS.EnrollSaveData (sKey, new[] { "Name", "DOB", "Sex" }, new[] { sName, "01/02/1990", "F" }, ref iNum));
            Assert.Equal (0, m_oFPS.EnrollSaveFinger (sKey, "2", Prints.Wsq (iSeed2)));
            Assert.Equal (0, m_oFPS.EnrollSaveFinger (sKey, "3", Prints.Wsq (iSeed3)));
            Assert.Equal (0, m_oFPS.EnrollSaveImage (sKey, "Front Photo", oPhoto));
        }

        void AssertResults (string sReferenceId, bool bPending, int iHits)
        {
            // The flag starts as the opposite of what is expected, and the hit count starts at -1.
            // Both assertions can therefore pass only if SearchResults wrote the values.
            bool bSearchPending = !bPending;
            int iNumberOfHits = -1;
            Assert.Equal (0, m_oFPS.SearchResults (sReferenceId, ref bSearchPending, ref iNumberOfHits));
            Assert.Equal (bPending, bSearchPending);
            Assert.Equal (iHits, iNumberOfHits);
        }

        [Fact]
        public void Enrolment_CodesFieldsAndImageTypes_DescribeWhatIsAccepted ()
        {
            string[] sTags = null, sCodes = null, sDescriptions = null;
            int iNumCodes = 0;
            Assert.Equal (0, m_oFPS.EnrollRetrieveCodes (ref sTags, ref sCodes, ref sDescriptions, ref iNumCodes));
            // Eight codes, with Race/B/Black at index 4, as listed in the data the server loaded.
            Assert.Equal (8, iNumCodes);
            Assert.Equal (new[] { "Race", "B", "Black" }, new[] { sTags[4], sCodes[4], sDescriptions[4] });

            string[] sPrompts = null, sFieldTags = null, sTypes = null;
            int[] iLengths = null;
            bool[] bRequireds = null;
            int iNumFields = 0;
            Assert.Equal (0, m_oFPS.EnrollRetrieveFields (ref sPrompts, ref sFieldTags, ref sTypes, ref iLengths, ref bRequireds, ref iNumFields));
            Assert.Equal (5, iNumFields);
            Assert.Equal (new[] { "Date of Birth", "DOB", "Date" }, new[] { sPrompts[1], sFieldTags[1], sTypes[1] });
            // The lengths and required flags are compared as whole arrays, so both order and count
            // count. Only the first three fields (Name, DOB and Sex) are required.
            Assert.Equal (new[] { 50, 10, 1, 1, 10 }, iLengths);
            Assert.Equal (new[] { true, true, true, false, false }, bRequireds);

            string[] sImageTypes = null;
            int iNumImageTypes = 0;
            Assert.Equal (0, m_oFPS.EnrollRetrieveImageTypes (ref sImageTypes, ref iNumImageTypes));
            Assert.Equal (new[] { "Front Photo", "Side Photo" }, sImageTypes);
            Assert.Equal (2, iNumImageTypes);

            // What the lists rule out is refused.
            int iNum = 3;
            // Every field is present, but Q is not one of the Sex codes, so the call returns 1.
            Assert.Equal (1, m_oFPS.EnrollSaveData ("ENROL-X", new[] { "Name", "DOB", "Sex" }, new[] { "X", "01/02/1990", "Q" }, ref iNum));
            Assert.Equal ("Sex code Q is not valid.", m_oFPS.LastError ());
            // Reset to 1 because only one pair follows. Sex M passes, but the required Name is
            // missing.
            iNum = 1;
            Assert.Equal (1, m_oFPS.EnrollSaveData ("ENROL-X", new[] { "Sex" }, new[] { "M" }, ref iNum));
            Assert.Equal ("Name is required.", m_oFPS.LastError ());
            Assert.Equal (1, m_oFPS.EnrollSaveImage ("ENROL-X", "Back Photo", new byte[] { 1 }));
            Assert.Equal ("Unknown image type Back Photo.", m_oFPS.LastError ());
        }

        [Fact]
        public void Search_FindsEnrolledPerson_WithHitDataPhotoTcnAndHistory ()
        {
            // Plain ASCII bytes rather than a real image. The test only checks that the same bytes
            // come back.
            byte[] oPhoto = Encoding.ASCII.GetBytes ("photo of SMITH, ANNA");
            Enrol (501, 502, "SMITH, ANNA", oPhoto);

            string sReferenceId = null;
            // Finger 2 is a BMP of seed 501, which holds the enrolled pixels in another encoding.
            // Position 7 is seed 9501, which no one has enrolled. Exactly one hit is therefore
            // expected.
            Assert.Equal (0, m_oFPS.Search (Prints.Bmp (501), 2, Prints.Bmp (9501), 7, m_sMachine, "DEV-A", "FINGERS", ref sReferenceId));
            AssertResults (sReferenceId, false, 1);

            byte[] oImage = null;
            string[] sPrompts = null, sVals = null;
            int iNum = 0;
            // Hit numbers start at 1. The prompts are the message followed only by the fields this
            // person has, in the server's prompt order, which skips empty values.
            Assert.Equal (0, m_oFPS.SearchResultReturn (sReferenceId, 1, ref oImage, ref sPrompts, ref sVals, ref iNum));
            Assert.Equal (oPhoto, oImage);
            Assert.Equal (new[] { "Message", "Name", "DOB", "Sex" }, sPrompts);
            Assert.Equal (new[] { "HIT", "SMITH, ANNA", "01/02/1990", "F" }, sVals);
            Assert.Equal (4, iNum);

            sPrompts = sVals = null;
            iNum = 0;
            // The data-only variant gives the same four pairs without the image. Name is found by
            // looking up its prompt rather than by its position.
            Assert.Equal (0, m_oFPS.SearchResultDataReturn (sReferenceId, 1, ref sPrompts, ref sVals, ref iNum));
            Assert.Equal ("SMITH, ANNA", sVals[Array.IndexOf (sPrompts, "Name")]);
            Assert.Equal (4, iNum);

            oImage = null;
            Assert.Equal (0, m_oFPS.SearchResultThumbnailReturn (sReferenceId, 1, ref oImage));
            Assert.Equal (oPhoto, oImage);

            string sTCN = null;
            Assert.Equal (0, m_oFPS.SearchTCN (sReferenceId, ref sTCN));
            // Only the prefix is checked. The rest of the TCN holds a date and a counter, so it
            // changes from run to run.
            Assert.StartsWith ("TCN", sTCN);

            string[] sReferenceIds = null;
            int iCount = 0;
            // History is filtered by machine, device and user. Because the machine is unique, only
            // this search can appear.
            Assert.Equal (0, m_oFPS.SearchHistory (m_sMachine, "DEV-A", "FINGERS", ref sReferenceIds, ref iCount));
            Assert.Equal (new[] { sReferenceId }, sReferenceIds);
            Assert.Equal (1, iCount);

            bool[] bPending = null, bFailure = null;
            int[] iHits = null;
            string[] sFailureMsg = null, sDT = null;
            sReferenceIds = null;
            iCount = 0;
            Assert.Equal (0, m_oFPS.SearchHistoryAll (m_sMachine, "DEV-A", "FINGERS", ref sReferenceIds, ref iCount, ref bPending, ref iHits, ref bFailure, ref sFailureMsg, ref sDT));
            Assert.Equal (new[] { sReferenceId }, sReferenceIds);
            Assert.Equal (new[] { false }, bPending);
            Assert.Equal (new[] { 1 }, iHits);
            Assert.Equal (new[] { false }, bFailure);
            // The time stamp is expected to begin with today's local date in yyyy-MM-dd form.
            Assert.StartsWith (DateTime.Now.ToString ("yyyy-MM-dd"), sDT[0]);
        }

        [Fact]
        public void SearchWSQ_AndTwoFingerSlap_FindThePerson_AStrangerIsNoHit ()
        {
            Enrol (601, 602, "JONES, BOB", new byte[] { 6 });

            string sReferenceId = null;
            // Both fingers match the same enrolled person. Hits are counted by person, not by
            // finger, so the count is 1.
            Assert.Equal (0, m_oFPS.SearchWSQ (Prints.Wsq (601), 2, Prints.Wsq (602), 3, m_sMachine, "DEV-B", "FINGERS", ref sReferenceId));
            AssertResults (sReferenceId, false, 1);

            // The slap has seed 9601 on the left, which matches no one, and 602 on the right,
            // which matches enrolled finger 3. One hit is expected.
            Assert.Equal (0, m_oFPS.SearchTwoFingerSlap (Prints.Slap (9601, 602), 13, m_sMachine, "DEV-B", "FINGERS", ref sReferenceId));
            AssertResults (sReferenceId, false, 1);

            // A null second image with position 0 makes a one-finger search. Seed 9602 matches no
            // one, so there are 0 hits, and asking for hit 1 then fails.
            Assert.Equal (0, m_oFPS.SearchWSQ (Prints.Wsq (9602), 2, null, 0, m_sMachine, "DEV-B", "FINGERS", ref sReferenceId));
            AssertResults (sReferenceId, false, 0);
            string[] sPrompts = null, sVals = null;
            int iNum = 0;
            Assert.Equal (1, m_oFPS.SearchResultDataReturn (sReferenceId, 1, ref sPrompts, ref sVals, ref iNum));
            Assert.Equal ("Hit 1 not found for search " + sReferenceId + ".", m_oFPS.LastError ());
        }

        [Fact]
        public void QueuedSearch_IsPendingUntilActivated ()
        {
            Enrol (701, 702, "BROWN, CAROL", new byte[] { 7 });
            string sQueued = null, sQueuedWSQ = null;
            // The BMP and WSQ queued forms are both checked by the loop below.
            Assert.Equal (0, m_oFPS.SearchQueue (Prints.Bmp (701), 2, Prints.Bmp (702), 3, m_sMachine, "DEV-C", "FINGERS", ref sQueued));
            Assert.Equal (0, m_oFPS.SearchQueueWSQ (Prints.Wsq (701), 2, Prints.Wsq (702), 3, m_sMachine, "DEV-C", "FINGERS", ref sQueuedWSQ));

            foreach (string sReferenceId in new[] { sQueued, sQueuedWSQ })
            {
                // A queued search reports pending with 0 hits until it is activated, and then
                // reports the one matching person.
                AssertResults (sReferenceId, true, 0);
                Assert.Equal (0, m_oFPS.SearchActivate (sReferenceId));
                AssertResults (sReferenceId, false, 1);
            }
            // Activation works once: a search that has already been activated is no longer queued,
            // and activating it again is refused.
            Assert.Equal (1, m_oFPS.SearchActivate (sQueued));
            Assert.Equal ("Search " + sQueued + " is not queued.", m_oFPS.LastError ());
        }

        [Fact]
        public void MultiTypeAndRISCResults_CountEachKindOfHit ()
        {
            int iTypes = 0;
            string[] sTypes = null;
            Assert.Equal (0, m_oFPS.SearchResultTypes (ref iTypes, ref sTypes));
            Assert.Equal (new[] { "VALVARO", "RISC" }, sTypes);
            Assert.Equal (2, iTypes);

            // Records of the data file: RISC Y with a RID hit, and RISC R without one.
            string sPrints = Path.Combine (m_oServer.DataDir, "prints");
            string sReferenceId = null;
            // Both print files come from the data folder the fixture serves, not from Prints. Each
            // is sent at the finger position named in its file name.
            Assert.Equal (0, m_oFPS.Search (File.ReadAllBytes (Path.Combine (sPrints, "RISCHITRIDHIT_2.BMP")), 2,
                                            File.ReadAllBytes (Path.Combine (sPrints, "RISCHITRIDNOHIT_7.BMP")), 7,
                                            m_sMachine, "DEV-D", "FINGERS", ref sReferenceId));

            // The outputs are cleared, and iTypes and sTypes are reset, so the assertions show
            // what SearchResultsMulti filled in.
            bool[] bPending = null, bTypeSuccess = null;
            int[] iHits = null;
            string[] sTypeErrors = null;
            iTypes = 0;
            sTypes = null;
            Assert.Equal (0, m_oFPS.SearchResultsMulti (sReferenceId, ref iTypes, ref sTypes, ref bPending, ref iHits, ref bTypeSuccess, ref sTypeErrors));
            Assert.Equal (new[] { "VALVARO", "RISC" }, sTypes);
            Assert.Equal (new[] { false, false }, bPending);
            // VALVARO counts only the record with a RID hit, which gives 1. RISC counts both
            // records, since both have a RISC result of Y or R, which gives 2.
            Assert.Equal (new[] { 1, 2 }, iHits);
            Assert.Equal (new[] { true, true }, bTypeSuccess);

            bool bRISCPending = true;
            int iRISCHits = 0;
            string sRISCStatus = null;
            Assert.Equal (0, m_oFPS.SearchResultsRISC (sReferenceId, ref bRISCPending, ref iRISCHits, ref sRISCStatus));
            Assert.False (bRISCPending);
            Assert.Equal (2, iRISCHits);
            // The two records have RISC results Y and R, and the search as a whole is expected to
            // report R.
            Assert.Equal ("R", sRISCStatus);
        }

        [Fact]
        public void Review_StatusAndCommentAreKeptPerSearch ()
        {
            int[] iVals = null;
            string[] sDescriptions = null;
            Assert.Equal (0, m_oFPS.ReviewStatusList (ref iVals, ref sDescriptions));
            // Four statuses are expected, with Not Reviewed at 0, ahead of Needs Review, No Match
            // and Other.
            Assert.Equal (new[] { 0, 1, 2, 3 }, iVals);
            Assert.Equal (new[] { "Not Reviewed", "Needs Review", "No Match", "Other" }, sDescriptions);

            string sReferenceId = null;
            // A one-finger search with a seed that no one enrolled. Review works on a search
            // whatever its hit count.
            Assert.Equal (0, m_oFPS.SearchWSQ (Prints.Wsq (801), 2, null, 0, m_sMachine, "DEV-E", "FINGERS", ref sReferenceId));
            int iVal = -1;
            Assert.Equal (0, m_oFPS.ReviewStatusRetrieve (sReferenceId, ref iVal));
            // A new search starts at status 0.
            Assert.Equal (0, iVal);
            Assert.Equal (0, m_oFPS.ReviewStatusSet (sReferenceId, 2));
            Assert.Equal (0, m_oFPS.ReviewStatusRetrieve (sReferenceId, ref iVal));
            Assert.Equal (2, iVal);
            // 9 is not one of the listed values, so the call is refused with 1.
            Assert.Equal (1, m_oFPS.ReviewStatusSet (sReferenceId, 9));
            Assert.Equal ("Unknown review status 9.", m_oFPS.LastError ());

            string sComment = null;
            Assert.Equal (0, m_oFPS.ReviewCommentSet (sReferenceId, "Prints checked by hand"));
            Assert.Equal (0, m_oFPS.ReviewCommentRetrieve (sReferenceId, ref sComment));
            Assert.Equal ("Prints checked by hand", sComment);
            // A reference that no search has is refused, and the same "not found" message is used
            // here as for other lookups of a missing search.
            Assert.Equal (1, m_oFPS.ReviewCommentRetrieve ("REF-NONE", ref sComment));
            Assert.Equal ("Search REF-NONE not found.", m_oFPS.LastError ());
        }
    }
}

// clsFPS calls about the operator: logon and passwords, the operator's own fingers, security questions, and how a
// failed call reports itself. Users are those of stubs/Servers/data/standin-data.json; each test changes only its own.
using System;
using Xunit;

namespace FPS.Tests
{
    /// <summary>
    /// xUnit makes a new instance of this class for each test, so each test has its own client. The
    /// server and its data, however, last for the whole collection.
    /// </summary>
    [Collection ("Server")]
    public class UserTests
    {
        readonly clsFPS m_oFPS;

        public UserTests (ServerFixture oServer)
        {
            m_oFPS = oServer.Client ();
        }

        /// <summary>
        /// Resets the ref arguments before each call, so a warning left over from an earlier logon
        /// cannot be mistaken for this one's, and hands them back as out values.
        /// </summary>
        int Logon (string sUserName, string sPassword, out bool bWarning, out string sWarningMsg)
        {
            bWarning = false;
            sWarningMsg = null;
            return m_oFPS.UserLogon (sUserName, sPassword, ref bWarning, ref sWarningMsg);
        }

        [Fact]
        public void Logon_WarnsOfExpiredPassword_UntilItIsChanged ()
        {
            // Calls report 0 for success and 1 for failure, with the reason then available from
            // LastError.
            Assert.Equal (0, Logon ("EXPIRED", "expired1", out bool bWarning, out string sMsg));
            Assert.True (bWarning);
            Assert.Contains ("expired", sMsg);

            // After the change the old password is refused and the new one logs on with no
            // warning, so the warning belonged to the expired password.
            Assert.Equal (0, m_oFPS.ChangePassword ("EXPIRED", "expired1", "changed-1"));

            Assert.Equal (1, Logon ("EXPIRED", "expired1", out bWarning, out sMsg));
            Assert.Contains ("Invalid username or password", m_oFPS.LastError ());
            Assert.Equal (0, Logon ("EXPIRED", "changed-1", out bWarning, out sMsg));
            Assert.False (bWarning);
        }

        [Fact]
        public void PasswordReset_NeedsTheEnrolledFinger ()
        {
            // Finger 1 of WARNING is enrolled with print 401. The first reset then sends print 402
            // and the second sends 401.
            Assert.Equal (0, m_oFPS.UserEnroll ("WARNING", 1, Prints.Wsq (401)));
            int iMessageId = 0;
            // Both flags start as true so that the false values asserted after the check prove the
            // check wrote them.
            bool bPending = true, bReset = true;

            Assert.Equal (0, m_oFPS.UserPasswordReset ("1006", "Warned", "Wanda", "reset-1", 1, Prints.Wsq (402), ref iMessageId));
            Assert.Equal (0, m_oFPS.UserPasswordResetCheck (iMessageId, ref bPending, ref bReset));
            Assert.False (bPending);
            Assert.False (bReset);
            // The reset with the wrong finger did not take effect, so the new password is still
            // refused.
            Assert.Equal (1, Logon ("WARNING", "reset-1", out bool bWarning, out string sMsg));

            // iMessageId is passed again as ref and replaced by the new request's id.
            Assert.Equal (0, m_oFPS.UserPasswordReset ("1006", "Warned", "Wanda", "reset-1", 1, Prints.Wsq (401), ref iMessageId));
            Assert.Equal (0, m_oFPS.UserPasswordResetCheck (iMessageId, ref bPending, ref bReset));
            Assert.True (bReset);
            Assert.Equal (0, Logon ("WARNING", "reset-1", out bWarning, out sMsg));

            // An id the server never issued is a failed call, not a pending one.
            Assert.Equal (1, m_oFPS.UserPasswordResetCheck (-5, ref bPending, ref bReset));
            Assert.Contains ("Unknown message id", m_oFPS.LastError ());
        }

        [Fact]
        public void UserFinger_EnrolledIsVerified_OtherIsNot_DeletedIsGone ()
        {
            // The same bytes are enrolled and then verified, so this finger must match.
            byte[] oFinger = Prints.Wsq (301);
            // Each flag starts opposite to what the first check should return.
            bool bFound = true, bVerified = false, bPending = true;
            Assert.Equal (0, m_oFPS.UserEnrollCheck ("ROVER", 3, ref bFound));
            Assert.False (bFound);

            Assert.Equal (0, m_oFPS.UserEnroll ("ROVER", 3, oFinger));
            Assert.Equal (0, m_oFPS.UserEnrollCheck ("ROVER", 3, ref bFound));
            Assert.True (bFound);

            Assert.Equal (0, m_oFPS.UserVerifyAndCheck ("ROVER", 3, oFinger, ref bVerified));
            Assert.True (bVerified);

            // Another finger: the call succeeds, the finger is not verified.
            int iMessageId = 0;
            // The two-step form: UserVerify queues the request and returns a message id, and
            // UserVerifyCheck reads the result using that id.
            Assert.Equal (0, m_oFPS.UserVerify ("ROVER", 3, Prints.Wsq (302), ref iMessageId));
            Assert.Equal (0, m_oFPS.UserVerifyCheck (iMessageId, ref bPending, ref bVerified));
            Assert.False (bPending);
            Assert.False (bVerified);

            // After deletion, verifying is a failed call ("not enrolled") rather than a successful
            // call with bVerified false.
            Assert.Equal (0, m_oFPS.UserDelete ("ROVER", 3));
            Assert.Equal (0, m_oFPS.UserEnrollCheck ("ROVER", 3, ref bFound));
            Assert.False (bFound);
            Assert.Equal (1, m_oFPS.UserVerifyAndCheck ("ROVER", 3, oFinger, ref bVerified));
            Assert.Contains ("not enrolled", m_oFPS.LastError ());
        }

        [Fact]
        public void SecurityQuestions_SavedAnswersAreChecked ()
        {
            // The list holds 9 questions numbered 1,1,1,2,2,2,3,3,3. Indexes 0-2 belong to slot 1,
            // 3-5 to slot 2 and 6-8 to slot 3.
            int iTotal = 0;
            int[] iNumbers = null;
            string[] sQuestions = null;
            Assert.Equal (0, m_oFPS.UserQuestionList (ref iTotal, ref iNumbers, ref sQuestions));
            Assert.Equal (9, iTotal);
            // sChosen below takes indexes 1, 4 and 7: one question per slot, saved under slot i +
            // 1.
            Assert.Equal (new[] { 1, 1, 1, 2, 2, 2, 3, 3, 3 }, iNumbers);
            Assert.Equal ("In what city were you born?", sQuestions[3]);

            bool bFound = true;
            Assert.Equal (0, m_oFPS.UserQuestionFound ("NEWUSER", ref bFound));
            Assert.False (bFound);

            string[] sAnswers = { "Felix", "Paris", "Teal" };
            string[] sChosen = { sQuestions[1], sQuestions[4], sQuestions[7] };
            for (int i = 0; i < 3; i++)
                Assert.Equal (0, m_oFPS.UserQuestionSave ("NEWUSER", i + 1, sChosen[i], sAnswers[i]));
            // A question outside the offered list is refused, even for a slot that already has
            // one.
            Assert.Equal (1, m_oFPS.UserQuestionSave ("NEWUSER", 1, "Favourite number?", "7"));
            Assert.Contains ("not one of the questions offered", m_oFPS.LastError ());

            Assert.Equal (0, m_oFPS.UserQuestionFound ("NEWUSER", ref bFound));
            Assert.True (bFound);

            string sQuestion = null;
            Assert.Equal (0, m_oFPS.UserQuestionRetrieve ("NEWUSER", ref sQuestion));
            // Which saved question is asked is not fixed. IndexOf maps it back to its answer, and
            // -1 would fail the next assert.
            int iAsked = Array.IndexOf (sChosen, sQuestion);
            Assert.True (iAsked >= 0, "asked: " + sQuestion);

            bool bVerified = false;
            // "PARIS" or "FELIX" is accepted for the saved "Paris" or "Felix", so this server
            // ignores case when comparing answers.
            Assert.Equal (0, m_oFPS.UserQuestionCheck ("NEWUSER", sQuestion, sAnswers[iAsked].ToUpper (), ref bVerified));
            Assert.True (bVerified);
            // bVerified is still true from the previous check, so false here shows this call
            // overwrote it.
            Assert.Equal (0, m_oFPS.UserQuestionCheck ("NEWUSER", sQuestion, "wrong", ref bVerified));
            Assert.False (bVerified);
        }

        [Fact]
        public void FailedCall_Returns1_AndLastErrorTellsWhy ()
        {
            Assert.Equal (1, Logon ("FINGERS", "wrong", out bool bWarning, out string sMsg));
            // The exact text is checked here, including the final full stop.
            Assert.Equal ("Invalid username or password.", m_oFPS.LastError ());

            Assert.Equal (1, Logon ("DISABLED", "disabled1", out bWarning, out sMsg));
            Assert.Contains ("account has been disabled", m_oFPS.LastError ());

            bool bFound = false;
            // An unknown user makes the call fail; it does not just report bFound as false.
            Assert.Equal (1, m_oFPS.UserEnrollCheck ("NOBODY", 2, ref bFound));
            Assert.Equal ("User NOBODY not found.", m_oFPS.LastError ());
        }

        [Fact]
        public void DeadAddress_Returns1_WithoutThrowing ()
        {
            // FreePort stops its listener before returning, so nothing listens on this port and
            // every connection is refused.
            var oFPS = new clsFPS ("http://127.0.0.1:" + ServerFixture.FreePort () + "/fps/fps.asmx", 5000);
            bool bWarning = false, bVerified = false;
            string sMsg = null, sReferenceId = null;

            Assert.Equal (1, oFPS.UserLogon ("FINGERS", "fingers1", ref bWarning, ref sMsg));
            // A transport failure is caught and returned as 1. LastError holds "Error
            // (clsFPS.<method>): " followed by the exception.
            Assert.StartsWith ("Error (clsFPS.UserLogon): System.Net.WebException", oFPS.LastError ());

            Assert.Equal (1, oFPS.UserVerifyAndCheck ("FINGERS", 2, Prints.Wsq (1), ref bVerified));
            // UserVerifyAndCheck reports its error under UserVerify, the step that failed.
            Assert.StartsWith ("Error (clsFPS.UserVerify): System.Net.WebException", oFPS.LastError ());

            Assert.Equal (1, oFPS.SearchQueueWSQ (Prints.Wsq (1), 2, null, 0, "M", "D", "FINGERS", ref sReferenceId));
            Assert.StartsWith ("Error (clsFPS.SearchQueueWSQ): System.Net.WebException", oFPS.LastError ());
        }
    }
}

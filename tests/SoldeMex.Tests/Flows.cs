using System.Text.RegularExpressions;

namespace SoldeMex.Tests
{
    /// <summary>The steps that many jobs begin with, as a person takes them on the screen.</summary>
    public abstract class FlowTest : AppTest
    {
        protected FlowTest(AppFixture server) : base(server) { }

        /// <summary>First start: the URL shortcut code, then the scanner serial; ends on the login screen.</summary>
        protected string ToLogin()
        {
            Phone.Start();
            return Do("type txtURL DEMO", "tap btnOK");
        }

        /// <summary>Logs in with a password and the security question the server asks (the answers to the data file's
        /// questions about the first pet, the city and the colour, in that order); ends on the screen that follows.</summary>
        protected string LoginWithQuestion(string user, string password, params string[] answers)
        {
            string sScreen = Do("type etUserName " + user, "type etPassword " + password, "tap btnSignIn");
            return Do("type txtQuestionAnswer " + AnswerTo(sScreen, answers), "tap btnNext");
        }

        protected static string AnswerTo(string screen, string[] answers)
        {
            string sQuestion = Regex.Match(screen, "txtQuestion: TextView \"([^\"]*)\"").Groups[1].Value;
            return sQuestion.Contains("pet") ? answers[0] : sQuestion.Contains("city") ? answers[1] : answers[2];
        }

        /// <summary>First start, login as QUESTIONS, and the device registration pulled from the server: the main screen.</summary>
        protected string ToMain()
        {
            ToLogin();
            LoginWithQuestion("QUESTIONS", "questions1", "Rex", "Springfield", "Blue");
            return Do("tap btnPullRegistration");
        }
    }
}

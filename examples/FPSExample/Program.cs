// Example caller of the FPS library: logs a user on through clsFPS, then asks whether the user
// has security questions and whether finger 2 (right index) is enrolled, printing what comes back.
// Usage: FPSExample [url] [user] [password]   (run with mono on Linux)
using System;
using FPS;

namespace FPSExample
{
    class Program
    {
        static int Main (string[] args)
        {
            string sURL = args.Length > 0 ? args[0] : "http://localhost:5080/fps/fps.asmx";
            string sUserName = args.Length > 1 ? args[1] : "QUESTIONS";
            string sPassword = args.Length > 2 ? args[2] : "questions1";
            int iFailures = 0;

            Console.WriteLine ("FPS service: " + sURL);
            Console.WriteLine ("User:        " + sUserName);

            // A timeout of 0 keeps the proxy's default (100 s), as the app does.
            clsFPS oFPS = new clsFPS (sURL, 0);

            // Password logon. A successful logon may still carry a warning.
            bool bWarning = false;
            string sWarningMsg = string.Empty;
            int iRet = oFPS.UserLogon (sUserName, sPassword, ref bWarning, ref sWarningMsg);
            Report ("UserLogon", iRet, oFPS, "Warning=" + bWarning + ", WarningMsg=\"" + sWarningMsg + "\"");
            if (iRet != 0) iFailures++;

            // Has the user enrolled security questions?
            bool bQuestionsFound = false;
            iRet = oFPS.UserQuestionFound (sUserName, ref bQuestionsFound);
            Report ("UserQuestionFound", iRet, oFPS, "Found=" + bQuestionsFound);
            if (iRet != 0) iFailures++;

            // Is finger 2 (right index) enrolled?
            bool bFingerFound = false;
            iRet = oFPS.UserEnrollCheck (sUserName, 2, ref bFingerFound);
            Report ("UserEnrollCheck(finger 2)", iRet, oFPS, "Found=" + bFingerFound);
            if (iRet != 0) iFailures++;

            Console.WriteLine (iFailures == 0 ? "All calls succeeded." : iFailures + " call(s) failed.");
            return iFailures == 0 ? 0 : 1;
        }

        // Prints one call's return code and, on success, the values it returned; on failure the
        // wrapper's LastError text (the service's ErrorStr or the exception it caught).
        static void Report (string sCall, int iRet, clsFPS oFPS, string sValues)
        {
            Console.WriteLine ();
            Console.WriteLine (sCall + " returned " + iRet);
            if (iRet == 0)
            {
                Console.WriteLine ("  " + sValues);
            }
            else
            {
                Console.WriteLine ("  LastError: " + (oFPS.LastError () ?? "(null)"));
            }
        }
    }
}

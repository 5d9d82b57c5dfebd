// Stand-in for the missing EvolutionSubmitData library, which submits a device's data (its shell serial number and
// the fingerprint scanner's serial number) to the device-data service. Its protocol is not known; this one is a plain
// HTTPS POST of two form fields to the service's root, answered by the stand-in in stubs/Servers:
//   POST <sURL>  ShellNumber=<shell>&ScannerSerialNumber=<scanner>  ->  200 "OK <id>", or an error status with the reason.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace EvolutionSubmitData
{
    public class clsEvolutionSubmitData
    {
        private string m_sURL;
        private int m_iTimeout;

        /// <summary>
        /// sURL is the address of the service. iTimeout is in milliseconds; 0 keeps the default.
        /// </summary>
        public clsEvolutionSubmitData (string sURL, int iTimeout)
        {
            m_sURL = sURL;
            m_iTimeout = iTimeout;
        }

        /// <summary>
        /// Submits the device data. Throws when it could not be sent or the service refused it.
        /// </summary>
        public void submitData (string sShellNum, string sScannerNum)
        {
            byte[] bBody = Encoding.UTF8.GetBytes ("ShellNumber=" + Uri.EscapeDataString (sShellNum ?? "") +
                                                   "&ScannerSerialNumber=" + Uri.EscapeDataString (sScannerNum ?? ""));

            HttpWebRequest oRequest = (HttpWebRequest)WebRequest.Create (m_sURL);
            oRequest.Method = "POST";
            oRequest.ContentType = "application/x-www-form-urlencoded";
            oRequest.ContentLength = bBody.Length;
            if (m_iTimeout != 0)
            {
                oRequest.Timeout = m_iTimeout;
            }

            using (Stream oStream = oRequest.GetRequestStream ())
            {
                oStream.Write (bBody, 0, bBody.Length);
            }

            try
            {
                using (HttpWebResponse oResponse = (HttpWebResponse)oRequest.GetResponse ())
                {
                }
            }
            catch (WebException oEx) when (oEx.Response != null)
            {
                // The service says why it refused the data in the body of its answer.
                using (StreamReader oReader = new StreamReader (oEx.Response.GetResponseStream ()))
                {
                    throw new Exception ("Device data not accepted: " + oReader.ReadToEnd (), oEx);
                }
            }
        }
    }
}

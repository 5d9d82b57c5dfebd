// Stand-in for the MUGRemoteServer back end (MUGRemoteService.asmx, namespace http://tempuri.org/) that the app's
// SOAP client SoldeMex.MUGRemoteServer.MUGRemoteService calls: HandleRequest with the handler class
// MUGRemoteServerHandlerSoldeMex.clsMUGRemoteServerHandlerSoldeMex and the methods the app uses, each reading and
// writing its object[] by index as the app does (shared/notes/servers.md section 1.4). Answers are computed from what
// is sent and what earlier calls stored (Store). Failure: return 1 and sError "Server Error Msg: <text>";
// success: return 0 and sError "".
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace Servers
{
    [ServiceContract(Name = "MUGRemoteServiceSoap", Namespace = "http://tempuri.org/")]
    public class MugService
    {
        const string HandlerClass = "MUGRemoteServerHandlerSoldeMex.clsMUGRemoteServerHandlerSoldeMex";
        readonly Store S;

        public MugService(Store oStore)
        {
            S = oStore;
        }

        [OperationContract]
        public int HandleRequest(int iVersion, string sClass, string sMethod, ref object[] oParams, ref string sError)
        {
            object[] p = oParams ?? new object[0];
            int iRet = 0;
            string sErr = "";
            try
            {
                if (sClass != HandlerClass)
                    throw new StandInError("Unknown handler class " + sClass + ".");
                lock (S)
                {
                    switch (sMethod)
                    {
                        case "LoginEx": LoginEx(p); break;
                        case "ChangePassword": ChangePassword(p); break;
                        case "RegisterDeviceVersion300": RegisterDevice(p); break;
                        case "RetrieveDeviceRegistrationInfoBySerialNumber": RetrieveDevice(p); break;
                        case "RetrieveReviewDescriptions": Need(p, 1); p[0] = S.Data.ReviewDescriptions; break;
                        case "RetrieveUserSettings": RetrieveUserSettings(p); break;
                        case "SubmitAndWaitVersion300": Submit(p); break;
                        case "RetrieveHitResults": RetrieveHitResults(p); break;
                        case "RetrieveHitFrontImage": Need(p, 3); p[2] = HitRecord(p, out _).PhotoBytes; break;
                        case "ReviewTransactionWithRefNum": Review(p); break;
                        default: throw new StandInError("Unknown method " + sMethod + ".");
                    }
                }
            }
            catch (Exception e)
            {
                iRet = 1;
                sErr = "Server Error Msg: " + (e is StandInError ? e.Message : e.GetType().Name + ": " + e.Message);
            }
            oParams = p;
            sError = sErr;
            Console.WriteLine("MUG " + sMethod + ": " + (iRet == 0 ? "ok" : sErr));
            return iRet;
        }

        static void Need(object[] p, int n)
        {
            if (p.Length < n)
                throw new StandInError("Expected " + n + " parameters, got " + p.Length + ".");
        }

        static string Str(object[] p, int i)
        {
            return p[i] == null || p[i] is string ? (string)p[i] : throw new StandInError("Parameter " + i + " must be a string.");
        }

        static int Int(object[] p, int i)
        {
            return p[i] is int v ? v : throw new StandInError("Parameter " + i + " must be an int.");
        }

        /// <summary>[0] username, [1] password; out [2] U_ID, [3] AllowPasswordChange, [4] PasswordExpired,
        /// [5] PasswordExpireWarning, [6] message.</summary>
        void LoginEx(object[] p)
        {
            Need(p, 7);
            var u = S.Data.Users.FirstOrDefault(x => string.Equals(x.Username, Str(p, 0), StringComparison.OrdinalIgnoreCase));
            if (u == null || u.Password != Str(p, 1))
                throw new StandInError("Invalid username or password.");
            p[2] = u.UID;
            p[3] = u.AllowPasswordChange;
            p[4] = u.PasswordExpired;
            p[5] = u.PasswordExpireWarning;
            p[6] = u.PasswordExpired || u.PasswordExpireWarning ? u.PasswordMessage ?? "" : "";
        }

        /// <summary>[0] username, [1] U_ID, [2] old password, [3] new password.</summary>
        void ChangePassword(object[] p)
        {
            Need(p, 4);
            var u = S.ActiveUser(Str(p, 0));
            if (!string.IsNullOrEmpty(Str(p, 1)) && Str(p, 1) != u.UID)
                throw new StandInError("User id does not match the user.");
            if (!u.AllowPasswordChange)
                throw new StandInError("Password change is not allowed for this user.");
            if (u.Password != Str(p, 2))
                throw new StandInError("Old password is incorrect.");
            if (string.IsNullOrEmpty(Str(p, 3)))
                throw new StandInError("New password cannot be blank.");
            u.Password = Str(p, 3);
            u.PasswordExpired = u.PasswordExpireWarning = false;
        }

        /// <summary>[0] U_ID, [1] agency ORI, [2] device ORI, [3] mnemonic, [4] device type, [5] scanner serial,
        /// [6] Falcon user id, [7] device type code; out [8] the new device identifier.</summary>
        void RegisterDevice(object[] p)
        {
            Need(p, 9);
            var u = S.FindUserByUID(Str(p, 0));
            string[] sNames = { null, "Agency ORI", "Device ORI", "Device Mnemonic" };
            for (int i = 1; i <= 3; i++)
                if ((Str(p, i) ?? "").Length != 9)
                    throw new StandInError(sNames[i] + " must be 9 characters.");
            if (string.IsNullOrWhiteSpace(Str(p, 5)))
                throw new StandInError("Scanner serial number is required.");
            var d = new Device
            {
                Serial = Str(p, 5), AgencyORI = Str(p, 1), DeviceORI = Str(p, 2), DeviceMnemonic = Str(p, 3),
                DeviceType = Str(p, 4), FalconUserID = Str(p, 6), UID = u.UID, DeviceIdentifier = "DEV" + S.Next().ToString("D6"),
            };
            S.Devices[d.Serial] = d;
            p[8] = d.DeviceIdentifier;
        }

        /// <summary>[0] scanner serial; out [1] agency ORI, [2] device ORI, [3] mnemonic, [4] device identifier.</summary>
        void RetrieveDevice(object[] p)
        {
            Need(p, 5);
            if (Str(p, 0) == null || !S.Devices.TryGetValue(Str(p, 0), out var d))
                throw new StandInError("No registration found for scanner serial number " + Str(p, 0) + ".");
            p[1] = d.AgencyORI;
            p[2] = d.DeviceORI;
            p[3] = d.DeviceMnemonic;
            p[4] = d.DeviceIdentifier;
        }

        /// <summary>[0] U_ID; out [1] settings, [2] RFP code, [3] available settings, [4] available RFPs.</summary>
        void RetrieveUserSettings(object[] p)
        {
            Need(p, 5);
            var u = S.FindUserByUID(Str(p, 0));
            p[1] = u.Settings;
            p[2] = u.RFP;
            p[3] = u.AvailableSettings;
            p[4] = u.AvailableRFPs;
        }

        /// <summary>[0] U_ID, [1] false, [2..4] ORIs and mnemonic, [5] device identifier, [6] device type, [7] RFP,
        /// [8] settings, [9] "," + field names, [10] data row by those names; out [10] the response row.
        /// Search: Print01 and Print02 are compared with the records' prints. Match (settings start with 2): the record
        /// named by the SID, DOC or FBI sent must have a print matching Print01.</summary>
        void Submit(object[] p)
        {
            Need(p, 11);
            var u = S.FindUserByUID(Str(p, 0));
            if (u.Disabled)
                throw new StandInError("User account has been disabled.");
            if (string.IsNullOrEmpty(Str(p, 5)))
                throw new StandInError("Device is not registered.");
            if (!S.Data.RFPs.Contains(Str(p, 7) ?? ""))
                throw new StandInError("Unknown RFP " + Str(p, 7) + ".");
            string[] sFields = (Str(p, 9) ?? "").TrimStart(',').Split(',');
            var oRow = p[10] as object[] ?? throw new StandInError("Parameter 10 must be the data row.");
            if (oRow.Length < sFields.Length)
                throw new StandInError("The data row has " + oRow.Length + " values for " + sFields.Length + " fields.");
            object Sent(string sName) => Array.IndexOf(sFields, sName) is int i && i >= 0 ? oRow[i] : null;

            var oPrints = new List<Grey> { Grey.Decode(Sent("Print01") as byte[]) ?? throw new StandInError("Print01 could not be read.") };
            if (Sent("Print02") is byte[] b2)
                oPrints.Add(Grey.Decode(b2) ?? throw new StandInError("Print02 could not be read."));

            Record r = null;
            string sMessage = "NO HIT";
            string sKey = (Str(p, 8) ?? "").StartsWith("2") ? new[] { "SID", "DOC", "FBI" }.FirstOrDefault(k => !string.IsNullOrEmpty(Sent(k) as string)) : null;
            if (sKey != null)
            {
                var oNamed = S.Data.Records.Concat(S.Enrolments.Values)
                    .FirstOrDefault(x => string.Equals(x.Field(sKey), (string)Sent(sKey), StringComparison.OrdinalIgnoreCase));
                if (oNamed == null)
                    sMessage = "NO RECORD";
                else if (oNamed.MatchesAny(oPrints.Take(1)))
                    r = oNamed;
            }
            else
            {
                r = S.MatchRecords(oPrints).FirstOrDefault();
            }

            var s = new Submission
            {
                TCN = S.NewTCN(), UID = u.UID, DeviceIdentifier = Str(p, 5), RFP = Str(p, 7), Record = r,
                Message = r?.Message ?? sMessage, RISCResult = r?.RISCResult ?? "G",
            };
            if (r != null && r.IsMessageHit)
                s.HitIsRISC.Add(false);
            if (r != null && r.IsRISCHit)
                s.HitIsRISC.Add(true);
            S.Submissions[s.TCN] = s;
            Console.WriteLine("SUBMIT " + s.TCN + ": RFP " + s.RFP + ", settings " + Str(p, 8) + (sKey != null ? ", " + sKey + " " + Sent(sKey) : "")
                + " -> " + (r?.Id ?? "no record") + ", " + s.Message + ", RISC " + s.RISCResult);

            var oResponse = new object[sFields.Length];
            for (int i = 0; i < sFields.Length; i++)
            {
                switch (sFields[i])
                {
                    case "TCN": oResponse[i] = s.TCN; break;
                    case "Message": case "Result": oResponse[i] = s.Message; break;
                    case "RISCResult": oResponse[i] = s.RISCResult; break;
                    case "Print01": case "Print02": break;
                    default: oResponse[i] = r?.Field(sFields[i]) ?? oRow[i] as string; break;
                }
            }
            p[10] = oResponse;
        }

        /// <summary>The submission named by [0] TCN and its hit [1] HitId (1-based).</summary>
        Record HitRecord(object[] p, out bool bRISC)
        {
            string sTCN = Str(p, 0);
            if (sTCN == null || !S.Submissions.TryGetValue(sTCN, out var s))
                throw new StandInError("Transaction " + sTCN + " not found.");
            int iHit = Int(p, 1);
            if (iHit < 1 || iHit > s.HitIsRISC.Count)
                throw new StandInError("Hit " + iHit + " not found for transaction " + sTCN + ".");
            bRISC = s.HitIsRISC[iHit - 1];
            return s.Record;
        }

        /// <summary>[0] TCN, [1] HitId, [5] splitter; out [2] prompts, [3] values (joined with the splitter), [4] count.</summary>
        void RetrieveHitResults(object[] p)
        {
            Need(p, 6);
            var r = HitRecord(p, out bool bRISC);
            string sSplitter = string.IsNullOrEmpty(Str(p, 5)) ? "/!~/" : Str(p, 5);
            var oPrompts = new List<string>();
            var oValues = new List<string>();
            r.HitData(bRISC, oPrompts, oValues);
            p[2] = string.Join(sSplitter, oPrompts);
            p[3] = string.Join(sSplitter, oValues);
            p[4] = oPrompts.Count;
        }

        /// <summary>[0] U_ID, [1] TCN, [2] comment, [3] case number, [4] reference number, [5] review description.</summary>
        void Review(object[] p)
        {
            Need(p, 6);
            S.FindUserByUID(Str(p, 0));
            string sTCN = Str(p, 1);
            if (sTCN == null || !S.Submissions.TryGetValue(sTCN, out var s))
                throw new StandInError("Transaction " + sTCN + " not found.");
            var oDescriptions = S.Data.ReviewDescriptions.Split(',').Where((x, i) => i % 3 == 0);
            if (!oDescriptions.Contains(Str(p, 5)))
                throw new StandInError("Unknown review description '" + Str(p, 5) + "'.");
            s.ReviewComment = Str(p, 2);
            s.ReviewCaseNumber = Str(p, 3);
            s.ReviewRefNumber = Str(p, 4);
            s.ReviewDescription = Str(p, 5);
            Console.WriteLine("REVIEW " + sTCN + ": " + s.ReviewDescription + ", case " + s.ReviewCaseNumber + ", ref " + s.ReviewRefNumber
                + ", comment " + s.ReviewComment);
        }
    }
}

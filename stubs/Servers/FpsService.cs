// Stand-in for the FPS fingerprint web service (fps.asmx, namespace http://calnenex.com/FPS/FPSService) that
// 001_FPS's generated client FPS.FPS.FPS and its wrapper clsFPS call: every operation clsFPS uses, with the SOAP
// actions, element names and ref parameters of FPS.cs. Answers are computed from what is sent and what earlier calls
// stored (Store), starting from the data file. Failures answer Success=false with the reason in ErrorStr;
// ErrorStr is "" on success, never null.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace Servers
{
    [ServiceContract(Name = "FPSSoap", Namespace = "http://calnenex.com/FPS/FPSService")]
    public class FpsService
    {
        readonly Store S;

        public FpsService(Store oStore)
        {
            S = oStore;
        }

        /// <summary>Runs one operation under the store's lock and turns its outcome into Success and ErrorStr.</summary>
        void Do(string sOp, ref bool Success, ref string ErrorStr, Action a)
        {
            try
            {
                lock (S)
                    a();
                Success = true;
                ErrorStr = "";
            }
            catch (StandInError e)
            {
                Success = false;
                ErrorStr = e.Message;
            }
            catch (Exception e)
            {
                Success = false;
                ErrorStr = "Server error: " + e.Message;
            }
            Console.WriteLine("FPS " + sOp + ": " + (Success ? "ok" : ErrorStr));
        }

        static Grey Image(byte[] b, string sWhat)
        {
            return Grey.Decode(b) ?? throw new StandInError(sWhat + " image could not be read.");
        }

        static void CheckFinger(int iFinger)
        {
            if (iFinger < 1 || iFinger > 10)
                throw new StandInError("Invalid finger position " + iFinger + ".");
        }

        static byte[] Enrolled(User u, int iFinger)
        {
            return u.EnrolledWSQ.TryGetValue(iFinger, out var b) ? b
                : throw new StandInError("Finger " + iFinger + " is not enrolled for user " + u.Username + ".");
        }

        // ---- Logon and passwords ----

        [OperationContract]
        public void UserLogon(string UserName, string Password, ref bool Warning, ref string WarningMsg, ref bool Success, ref string ErrorStr)
        {
            bool bWarning = false;
            string sMsg = "";
            Do("UserLogon", ref Success, ref ErrorStr, () =>
            {
                var u = S.FindUser(UserName);
                if (u.Password != Password)
                    throw new StandInError("Invalid username or password.");
                if (u.Disabled)
                    throw new StandInError("User account has been disabled.");
                bWarning = u.PasswordExpired || u.PasswordExpireWarning;
                sMsg = bWarning ? u.PasswordMessage ?? "" : "";
            });
            Warning = bWarning;
            WarningMsg = sMsg;
        }

        [OperationContract]
        public void ChangePassword(string UserName, string Password, string NewPassword, ref bool Success, ref string ErrorStr)
        {
            Do("ChangePassword", ref Success, ref ErrorStr, () =>
            {
                var u = S.ActiveUser(UserName);
                if (u.Password != Password)
                    throw new StandInError("Invalid username or password.");
                if (string.IsNullOrEmpty(NewPassword))
                    throw new StandInError("New password cannot be blank.");
                u.Password = NewPassword;
                u.PasswordExpired = u.PasswordExpireWarning = false;
            });
        }

        /// <summary>Resets the password when the names and the finger match the user (ID = user id or username).</summary>
        [OperationContract]
        public void UserPasswordReset(string ID, string LastName, string FirstName, string Password, int FingerPosition, byte[] FingerWSQ, ref int MessageId, ref bool Success, ref string ErrorStr)
        {
            int iId = 0;
            Do("UserPasswordReset", ref Success, ref ErrorStr, () =>
            {
                var u = S.Data.Users.FirstOrDefault(x => x.UID == ID) ?? S.FindUser(ID);
                if (u.Disabled)
                    throw new StandInError("User account has been disabled.");
                if (string.IsNullOrEmpty(Password))
                    throw new StandInError("New password cannot be blank.");
                CheckFinger(FingerPosition);
                var oSent = Image(FingerWSQ, "Finger");
                bool bOk = string.Equals(u.LastName, LastName, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(u.FirstName, FirstName, StringComparison.OrdinalIgnoreCase)
                    && u.EnrolledWSQ.TryGetValue(FingerPosition, out var b) && Grey.Decode(b).Matches(oSent);
                if (bOk)
                {
                    u.Password = Password;
                    u.PasswordExpired = u.PasswordExpireWarning = false;
                }
                iId = S.Next();
                S.ResetResults[iId] = bOk;
            });
            MessageId = iId;
        }

        [OperationContract]
        public void UserPasswordResetCheck(int MessageId, ref bool Pending, ref bool PasswordReset, ref bool Success, ref string ErrorStr)
        {
            bool bReset = false;
            Do("UserPasswordResetCheck", ref Success, ref ErrorStr, () =>
            {
                if (!S.ResetResults.TryGetValue(MessageId, out bReset))
                    throw new StandInError("Unknown message id " + MessageId + ".");
            });
            Pending = false;
            PasswordReset = bReset;
        }

        // ---- Device registration ----

        [OperationContract]
        public void DeviceRegistration(string Machine, string MachineType, string UserName, string DeviceId, string DeviceType, ref bool Success, ref string ErrorStr)
        {
            Do("DeviceRegistration", ref Success, ref ErrorStr, () =>
            {
                S.ActiveUser(UserName);
                if (string.IsNullOrEmpty(DeviceId))
                    throw new StandInError("Device id is required.");
                S.FpsDevices[DeviceId] = new[] { Machine ?? "", MachineType ?? "", UserName, DeviceType ?? "" };
            });
        }

        [OperationContract]
        public void DeviceRegistrationResults(string DeviceId, ref bool RegistrationPending, ref bool Success, ref string ErrorStr)
        {
            Do("DeviceRegistrationResults", ref Success, ref ErrorStr, () => FpsDevice(DeviceId));
            RegistrationPending = false;
        }

        [OperationContract]
        public void DeviceRegistrationResultsEx(string DeviceId, string Machine, ref bool RegistrationPending, ref bool Success, ref string ErrorStr)
        {
            Do("DeviceRegistrationResultsEx", ref Success, ref ErrorStr, () =>
            {
                if (!string.Equals(FpsDevice(DeviceId)[0], Machine ?? "", StringComparison.OrdinalIgnoreCase))
                    throw new StandInError("Device " + DeviceId + " is registered to another machine.");
            });
            RegistrationPending = false;
        }

        string[] FpsDevice(string sDeviceId)
        {
            return sDeviceId != null && S.FpsDevices.TryGetValue(sDeviceId, out var d) ? d
                : throw new StandInError("Device " + sDeviceId + " is not registered.");
        }

        // ---- Enrolment of a person (data, fingers, images); enrolled people are found by later searches ----

        [OperationContract]
        public void EnrollRetrieveCodes(ref string[] DataTags, ref string[] Codes, ref string[] Descriptions, ref int NumCodes, ref bool Success, ref string ErrorStr)
        {
            var c = S.Data.EnrollCodes;
            DataTags = c.Select(x => x.Tag).ToArray();
            Codes = c.Select(x => x.Code).ToArray();
            Descriptions = c.Select(x => x.Description).ToArray();
            NumCodes = c.Count;
            Do("EnrollRetrieveCodes", ref Success, ref ErrorStr, () => { });
        }

        [OperationContract]
        public void EnrollRetrieveFields(ref string[] DataPrompts, ref string[] DataTags, ref string[] DataTypes, ref int[] DataLengths, ref bool[] DataRequireds, ref int NumDataItems, ref bool Success, ref string ErrorStr)
        {
            var f = S.Data.EnrollFields;
            DataPrompts = f.Select(x => x.Prompt).ToArray();
            DataTags = f.Select(x => x.Tag).ToArray();
            DataTypes = f.Select(x => x.Type).ToArray();
            DataLengths = f.Select(x => x.Length).ToArray();
            DataRequireds = f.Select(x => x.Required).ToArray();
            NumDataItems = f.Count;
            Do("EnrollRetrieveFields", ref Success, ref ErrorStr, () => { });
        }

        [OperationContract]
        public void EnrollRetrieveImageTypes(ref string[] ImageTypes, ref int NumImageTypes, ref bool Success, ref string ErrorStr)
        {
            ImageTypes = S.Data.EnrollImageTypes.ToArray();
            NumImageTypes = ImageTypes.Length;
            Do("EnrollRetrieveImageTypes", ref Success, ref ErrorStr, () => { });
        }

        Record Enrolment(string sKey)
        {
            if (string.IsNullOrEmpty(sKey))
                throw new StandInError("Enrolment key is required.");
            if (!S.Enrolments.TryGetValue(sKey, out var r))
                S.Enrolments[sKey] = r = new Record { Id = sKey };
            return r;
        }

        [OperationContract]
        public void EnrollSaveData(string sKey, string[] sDataTags, string[] sDataValues, int iNumDataItems, ref bool Success, ref string ErrorStr)
        {
            Do("EnrollSaveData", ref Success, ref ErrorStr, () =>
            {
                sDataTags ??= new string[0];
                sDataValues ??= new string[0];
                if (iNumDataItems < 0 || iNumDataItems > sDataTags.Length || iNumDataItems > sDataValues.Length)
                    throw new StandInError("Data item count " + iNumDataItems + " does not match the data sent.");
                var oValues = new Dictionary<string, string>();
                for (int i = 0; i < iNumDataItems; i++)
                {
                    var f = S.Data.EnrollFields.FirstOrDefault(x => x.Tag == sDataTags[i]) ?? throw new StandInError("Unknown data tag " + sDataTags[i] + ".");
                    string v = sDataValues[i] ?? "";
                    if (f.Length > 0 && v.Length > f.Length)
                        throw new StandInError(f.Prompt + " is longer than " + f.Length + " characters.");
                    var oCodes = S.Data.EnrollCodes.Where(c => c.Tag == f.Tag).ToList();
                    if (v != "" && oCodes.Count > 0 && !oCodes.Any(c => c.Code == v))
                        throw new StandInError(f.Prompt + " code " + v + " is not valid.");
                    oValues[f.Tag] = v;
                }
                var r = Enrolment(sKey);
                foreach (var f in S.Data.EnrollFields.Where(x => x.Required))
                    if (string.IsNullOrEmpty(oValues.TryGetValue(f.Tag, out var v) ? v : r.Field(f.Tag)))
                        throw new StandInError(f.Prompt + " is required.");
                foreach (var kv in oValues)
                    r.Fields[kv.Key] = kv.Value;
            });
        }

        [OperationContract]
        public void EnrollSaveFinger(string sKey, string sFinger, byte[] oImageWSQ, ref bool Success, ref string ErrorStr)
        {
            Do("EnrollSaveFinger", ref Success, ref ErrorStr, () =>
            {
                if (!int.TryParse(sFinger, out int iFinger))
                    throw new StandInError("Invalid finger position " + sFinger + ".");
                CheckFinger(iFinger);
                var g = Image(oImageWSQ, "Finger");
                var r = Enrolment(sKey);
                r.Prints[sFinger] = "(enrolled)";
                r.PrintImages.Add(g);
            });
        }

        [OperationContract]
        public void EnrollSaveImage(string sKey, string sImageType, byte[] oImage, ref bool Success, ref string ErrorStr)
        {
            Do("EnrollSaveImage", ref Success, ref ErrorStr, () =>
            {
                int i = S.Data.EnrollImageTypes.IndexOf(sImageType);
                if (i < 0)
                    throw new StandInError("Unknown image type " + sImageType + ".");
                if (oImage == null || oImage.Length == 0)
                    throw new StandInError("Image is empty.");
                var r = Enrolment(sKey);
                if (i == 0)
                    r.PhotoBytes = oImage;
            });
        }

        // ---- Review of searches ----

        [OperationContract]
        public void ReviewStatusList(ref int[] Vals, ref string[] Descriptions, ref bool Success, ref string ErrorStr)
        {
            Vals = S.Data.ReviewStatuses.Select(x => x.Val).ToArray();
            Descriptions = S.Data.ReviewStatuses.Select(x => x.Description).ToArray();
            Do("ReviewStatusList", ref Success, ref ErrorStr, () => { });
        }

        [OperationContract]
        public void ReviewStatusSet(string ReferenceId, int Val, ref bool Success, ref string ErrorStr)
        {
            Do("ReviewStatusSet", ref Success, ref ErrorStr, () =>
            {
                var s = S.FindSearch(ReferenceId);
                if (!S.Data.ReviewStatuses.Any(x => x.Val == Val))
                    throw new StandInError("Unknown review status " + Val + ".");
                s.ReviewStatus = Val;
            });
        }

        [OperationContract]
        public void ReviewStatusRetrieve(string ReferenceId, ref int Val, ref bool Success, ref string ErrorStr)
        {
            int v = 0;
            Do("ReviewStatusRetrieve", ref Success, ref ErrorStr, () => v = S.FindSearch(ReferenceId).ReviewStatus);
            Val = v;
        }

        [OperationContract]
        public void ReviewCommentSet(string ReferenceId, string Comment, ref bool Success, ref string ErrorStr)
        {
            Do("ReviewCommentSet", ref Success, ref ErrorStr, () => S.FindSearch(ReferenceId).Comment = Comment ?? "");
        }

        [OperationContract]
        public void ReviewCommentRetrieve(string ReferenceId, ref string Comment, ref bool Success, ref string ErrorStr)
        {
            string c = "";
            Do("ReviewCommentRetrieve", ref Success, ref ErrorStr, () => c = S.FindSearch(ReferenceId).Comment);
            Comment = c;
        }

        // ---- Reason fingerprinted (RFP) per device and per device and user ----

        [OperationContract]
        public void SearchRFPs(ref int RFPNum, ref string[] RFP, ref bool Success, ref string ErrorStr)
        {
            RFP = S.Data.RFPs.ToArray();
            RFPNum = RFP.Length;
            Do("SearchRFPs", ref Success, ref ErrorStr, () => { });
        }

        void CheckRFP(string sDevice, string sRFP)
        {
            if (string.IsNullOrEmpty(sDevice))
                throw new StandInError("Device is required.");
            if (sRFP != null && !S.Data.RFPs.Contains(sRFP))
                throw new StandInError("Unknown RFP " + sRFP + ".");
        }

        string GetRFP(string sKey, string sFallbackKey)
        {
            return S.RFPByDevice.TryGetValue(sKey, out var r) ? r
                : sFallbackKey != null && S.RFPByDevice.TryGetValue(sFallbackKey, out r) ? r : "003";
        }

        [OperationContract]
        public void RFPSet(ref string Device, ref string RFP, ref bool Success, ref string ErrorStr)
        {
            string d = Device, r = RFP;
            Do("RFPSet", ref Success, ref ErrorStr, () => { CheckRFP(d, r ?? ""); S.RFPByDevice[d] = r; });
        }

        [OperationContract]
        public void RFPGet(ref string Device, ref string RFP, ref bool Success, ref string ErrorStr)
        {
            string d = Device, r = "";
            Do("RFPGet", ref Success, ref ErrorStr, () => { CheckRFP(d, null); r = GetRFP(d, null); });
            RFP = r;
        }

        [OperationContract]
        public void RFPSetDU(ref string Device, ref string UserName, ref string RFP, ref bool Success, ref string ErrorStr)
        {
            string d = Device, u = UserName, r = RFP;
            Do("RFPSetDU", ref Success, ref ErrorStr, () => { CheckRFP(d, r ?? ""); S.FindUser(u); S.RFPByDevice[d + "|" + u] = r; });
        }

        [OperationContract]
        public void RFPGetDU(ref string Device, ref string UserName, ref string RFP, ref bool Success, ref string ErrorStr)
        {
            string d = Device, u = UserName, r = "";
            Do("RFPGetDU", ref Success, ref ErrorStr, () => { CheckRFP(d, null); S.FindUser(u); r = GetRFP(d + "|" + u, d); });
            RFP = r;
        }

        // ---- Searches ----

        /// <summary>Stores a new search of the prints and, unless queued, compares them with the records now.</summary>
        string NewSearch(List<Grey> oPrints, string sMachine, string sDevice, string sUserName, bool bQueued)
        {
            S.ActiveUser(sUserName);
            var s = new FpsSearch
            {
                ReferenceId = "REF" + S.Next().ToString("D6"), TCN = S.NewTCN(), Machine = sMachine ?? "", Device = sDevice ?? "",
                UserName = sUserName, When = DateTime.Now, Queued = bQueued, Prints = oPrints,
            };
            if (!bQueued)
                s.Hits = S.MatchRecords(oPrints);
            S.Searches[s.ReferenceId] = s;
            return s.ReferenceId;
        }

        string TwoFingerSearch(byte[] Finger1, byte[] Finger2, string Machine, string Device, string UserName, bool bQueued)
        {
            var oPrints = new List<Grey> { Image(Finger1, "Finger 1") };
            if (Finger2 != null && Finger2.Length > 0)
                oPrints.Add(Image(Finger2, "Finger 2"));
            return NewSearch(oPrints, Machine, Device, UserName, bQueued);
        }

        [OperationContract]
        public void Search(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, ref string ReferenceId, ref bool Success, ref string ErrorStr)
        {
            string r = "";
            Do("Search", ref Success, ref ErrorStr, () => r = TwoFingerSearch(Finger1, Finger2, Machine, Device, UserName, false));
            ReferenceId = r;
        }

        [OperationContract]
        public void SearchWSQ(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, ref string ReferenceId, ref bool Success, ref string ErrorStr)
        {
            string r = "";
            Do("SearchWSQ", ref Success, ref ErrorStr, () => r = TwoFingerSearch(Finger1, Finger2, Machine, Device, UserName, false));
            ReferenceId = r;
        }

        [OperationContract]
        public void SearchQueue(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, ref string ReferenceId, ref bool Success, ref string ErrorStr)
        {
            string r = "";
            Do("SearchQueue", ref Success, ref ErrorStr, () => r = TwoFingerSearch(Finger1, Finger2, Machine, Device, UserName, true));
            ReferenceId = r;
        }

        [OperationContract]
        public void SearchQueueWSQ(byte[] Finger1, int Finger1Position, byte[] Finger2, int Finger2Position, string Machine, string Device, string UserName, ref string ReferenceId, ref bool Success, ref string ErrorStr)
        {
            string r = "";
            Do("SearchQueueWSQ", ref Success, ref ErrorStr, () => r = TwoFingerSearch(Finger1, Finger2, Machine, Device, UserName, true));
            ReferenceId = r;
        }

        [OperationContract]
        public void SearchActivate(string ReferenceId, ref bool Success, ref string ErrorStr)
        {
            Do("SearchActivate", ref Success, ref ErrorStr, () =>
            {
                var s = S.FindSearch(ReferenceId);
                if (!s.Queued)
                    throw new StandInError("Search " + ReferenceId + " is not queued.");
                s.Queued = false;
                s.Hits = S.MatchRecords(s.Prints);
            });
        }

        /// <summary>One image holding two fingers side by side: each half (and the whole) is compared.</summary>
        [OperationContract]
        public void SearchTwoFingerSlap(byte[] Fingers, int SlapPosition, string Machine, string Device, string UserName, ref string ReferenceId, ref bool Success, ref string ErrorStr)
        {
            string r = "";
            Do("SearchTwoFingerSlap", ref Success, ref ErrorStr, () =>
            {
                var g = Image(Fingers, "Slap");
                r = NewSearch(new List<Grey> { g, g.Half(false), g.Half(true) }, Machine, Device, UserName, false);
            });
            ReferenceId = r;
        }

        [OperationContract]
        public void SearchResults(string ReferenceId, ref bool SearchPending, ref int NumberOfHits, ref bool Success, ref string ErrorStr)
        {
            bool p = false;
            int n = 0;
            Do("SearchResults", ref Success, ref ErrorStr, () => { var s = S.FindSearch(ReferenceId); p = s.Queued; n = s.Hits.Count; });
            SearchPending = p;
            NumberOfHits = n;
        }

        [OperationContract]
        public void SearchResultTypes(ref int ResultTypeNum, ref string[] ResultType, ref bool Success, ref string ErrorStr)
        {
            ResultType = S.Data.ResultTypes.ToArray();
            ResultTypeNum = ResultType.Length;
            Do("SearchResultTypes", ref Success, ref ErrorStr, () => { });
        }

        /// <summary>Hits per result type: VALVARO counts records whose message is a hit, RISC those with RISC R or Y.</summary>
        [OperationContract]
        public void SearchResultsMulti(string ReferenceId, ref int ResultTypeNum, ref string[] ResultType, ref bool[] SearchPending, ref int[] NumberOfHits, ref bool[] ResultTypeSuccess, ref string[] ResultTypeErrorStr, ref bool Success, ref string ErrorStr)
        {
            string[] t = S.Data.ResultTypes.ToArray();
            bool[] p = new bool[t.Length];
            int[] n = new int[t.Length];
            Do("SearchResultsMulti", ref Success, ref ErrorStr, () =>
            {
                var s = S.FindSearch(ReferenceId);
                for (int i = 0; i < t.Length; i++)
                {
                    p[i] = s.Queued;
                    n[i] = t[i] == "RISC" ? s.Hits.Count(h => h.IsRISCHit) : t[i] == "VALVARO" ? s.Hits.Count(h => h.IsMessageHit) : 0;
                }
            });
            ResultTypeNum = t.Length;
            ResultType = t;
            SearchPending = p;
            NumberOfHits = n;
            bool bOk = Success;
            ResultTypeSuccess = t.Select(x => bOk).ToArray();
            ResultTypeErrorStr = t.Select(x => "").ToArray();
        }

        [OperationContract]
        public void SearchResultsRISC(string ReferenceId, ref bool SearchPending, ref int NumberOfHits, ref string RISCStatus, ref bool Success, ref string ErrorStr)
        {
            bool p = false;
            int n = 0;
            string r = "";
            Do("SearchResultsRISC", ref Success, ref ErrorStr, () =>
            {
                var s = S.FindSearch(ReferenceId);
                p = s.Queued;
                n = s.Hits.Count(h => h.IsRISCHit);
                r = p ? "" : s.Hits.Any(h => h.RISCResult == "R") ? "R" : s.Hits.Any(h => h.RISCResult == "Y") ? "Y" : "G";
            });
            SearchPending = p;
            NumberOfHits = n;
            RISCStatus = r;
        }

        [OperationContract]
        public void SearchTCN(string ReferenceId, ref string TCN, ref bool Success, ref string ErrorStr)
        {
            string t = "";
            Do("SearchTCN", ref Success, ref ErrorStr, () => t = S.FindSearch(ReferenceId).TCN);
            TCN = t;
        }

        Record Hit(string sReferenceId, int iHitId)
        {
            var s = S.FindSearch(sReferenceId);
            if (s.Queued)
                throw new StandInError("Search " + sReferenceId + " is still pending.");
            if (iHitId < 1 || iHitId > s.Hits.Count)
                throw new StandInError("Hit " + iHitId + " not found for search " + sReferenceId + ".");
            return s.Hits[iHitId - 1];
        }

        [OperationContract]
        public void SearchResultReturn(string ReferenceId, int HitId, ref byte[] Image, ref string[] DataPrompts, ref string[] DataVals, ref int NumDataItems, ref bool Success, ref string ErrorStr)
        {
            byte[] i = null;
            var p = new List<string>();
            var v = new List<string>();
            Do("SearchResultReturn", ref Success, ref ErrorStr, () => { var h = Hit(ReferenceId, HitId); i = h.PhotoBytes; h.HitData(false, p, v); });
            Image = i;
            DataPrompts = p.ToArray();
            DataVals = v.ToArray();
            NumDataItems = p.Count;
        }

        [OperationContract]
        public void SearchResultDataReturn(string ReferenceId, int HitId, ref string[] DataPrompts, ref string[] DataVals, ref int NumDataItems, ref bool Success, ref string ErrorStr)
        {
            var p = new List<string>();
            var v = new List<string>();
            Do("SearchResultDataReturn", ref Success, ref ErrorStr, () => Hit(ReferenceId, HitId).HitData(false, p, v));
            DataPrompts = p.ToArray();
            DataVals = v.ToArray();
            NumDataItems = p.Count;
        }

        [OperationContract]
        public void SearchResultThumbnailReturn(string ReferenceId, int HitId, ref byte[] Image, ref bool Success, ref string ErrorStr)
        {
            byte[] i = null;
            Do("SearchResultThumbnailReturn", ref Success, ref ErrorStr, () => i = Hit(ReferenceId, HitId).PhotoBytes);
            Image = i;
        }

        List<FpsSearch> History(string sMachine, string sDevice, string sUserName)
        {
            bool Same(string q, string v) => string.IsNullOrEmpty(q) || string.Equals(q, v, StringComparison.OrdinalIgnoreCase);
            return S.Searches.Values.Where(s => Same(sMachine, s.Machine) && Same(sDevice, s.Device) && Same(sUserName, s.UserName))
                .OrderBy(s => s.When).ToList();
        }

        [OperationContract]
        public void SearchHistory(string Machine, string Device, string UserName, ref string[] ReferenceIds, ref int ReferenceIdsCount, ref bool Success, ref string ErrorStr)
        {
            var h = new List<FpsSearch>();
            Do("SearchHistory", ref Success, ref ErrorStr, () => h = History(Machine, Device, UserName));
            ReferenceIds = h.Select(s => s.ReferenceId).ToArray();
            ReferenceIdsCount = h.Count;
        }

        [OperationContract]
        public void SearchHistoryAll(string Machine, string Device, string UserName, ref string[] ReferenceIds, ref int ReferenceIdsCount, ref bool[] SearchPending, ref int[] NumberOfHits, ref bool[] SearchFailure, ref string[] SearchFailureMsg, ref string[] SearchDT, ref bool Success, ref string ErrorStr)
        {
            var h = new List<FpsSearch>();
            Do("SearchHistoryAll", ref Success, ref ErrorStr, () => h = History(Machine, Device, UserName));
            ReferenceIds = h.Select(s => s.ReferenceId).ToArray();
            ReferenceIdsCount = h.Count;
            SearchPending = h.Select(s => s.Queued).ToArray();
            NumberOfHits = h.Select(s => s.Hits.Count).ToArray();
            SearchFailure = h.Select(s => false).ToArray();
            SearchFailureMsg = h.Select(s => "").ToArray();
            SearchDT = h.Select(s => s.When.ToString("yyyy-MM-dd HH:mm:ss")).ToArray();
        }

        // ---- The user's own fingers ----

        [OperationContract]
        public void UserEnroll(string UserName, int FingerPosition, byte[] FingerWSQ, ref bool Success, ref string ErrorStr)
        {
            Do("UserEnroll", ref Success, ref ErrorStr, () =>
            {
                var u = S.ActiveUser(UserName);
                CheckFinger(FingerPosition);
                Image(FingerWSQ, "Finger");
                u.EnrolledWSQ[FingerPosition] = FingerWSQ;
            });
        }

        [OperationContract]
        public void UserEnrollCheck(string UserName, int FingerPosition, ref bool Found, ref bool Success, ref string ErrorStr)
        {
            bool f = false;
            Do("UserEnrollCheck", ref Success, ref ErrorStr, () => { CheckFinger(FingerPosition); f = S.FindUser(UserName).EnrolledWSQ.ContainsKey(FingerPosition); });
            Found = f;
        }

        [OperationContract]
        public void UserDelete(string UserName, int FingerPosition, ref bool Success, ref string ErrorStr)
        {
            Do("UserDelete", ref Success, ref ErrorStr, () =>
            {
                var u = S.FindUser(UserName);
                Enrolled(u, FingerPosition);
                u.EnrolledWSQ.Remove(FingerPosition);
            });
        }

        /// <summary>Compares the finger sent with the one enrolled; the result is read with UserVerifyCheck.</summary>
        [OperationContract]
        public void UserVerify(string UserName, int FingerPosition, byte[] FingerWSQ, ref int MessageId, ref bool Success, ref string ErrorStr)
        {
            int iId = 0;
            Do("UserVerify", ref Success, ref ErrorStr, () =>
            {
                var u = S.ActiveUser(UserName);
                var oEnrolled = Grey.Decode(Enrolled(u, FingerPosition));
                bool bMatch = oEnrolled != null && oEnrolled.Matches(Image(FingerWSQ, "Finger"));
                iId = S.Next();
                S.VerifyResults[iId] = bMatch;
            });
            MessageId = iId;
        }

        [OperationContract]
        public void UserVerifyCheck(int MessageId, ref bool Pending, ref bool Verified, ref bool Success, ref string ErrorStr)
        {
            bool v = false;
            Do("UserVerifyCheck", ref Success, ref ErrorStr, () =>
            {
                if (!S.VerifyResults.TryGetValue(MessageId, out v))
                    throw new StandInError("Unknown message id " + MessageId + ".");
            });
            Pending = false;
            Verified = v;
        }

        // ---- Security questions ----

        [OperationContract]
        public void UserQuestionList(ref int QuestionTotal, ref int[] QuestionNumber, ref string[] Question, ref bool Success, ref string ErrorStr)
        {
            QuestionNumber = S.Data.Questions.Select(q => q.Number).ToArray();
            Question = S.Data.Questions.Select(q => q.Question).ToArray();
            QuestionTotal = Question.Length;
            Do("UserQuestionList", ref Success, ref ErrorStr, () => { });
        }

        [OperationContract]
        public void UserQuestionSave(string UserName, int QuestionNumber, string Question, string Answer, ref bool Success, ref string ErrorStr)
        {
            Do("UserQuestionSave", ref Success, ref ErrorStr, () =>
            {
                var u = S.ActiveUser(UserName);
                if (!S.Data.Questions.Any(q => q.Number == QuestionNumber && q.Question == Question))
                    throw new StandInError("Question " + QuestionNumber + " '" + Question + "' is not one of the questions offered.");
                if (string.IsNullOrWhiteSpace(Answer))
                    throw new StandInError("An answer is required.");
                u.Questions.RemoveAll(q => q.Number == QuestionNumber);
                u.Questions.Add(new UserQuestion { Number = QuestionNumber, Question = Question, Answer = Answer.Trim() });
                u.Questions.Sort((a, b) => a.Number.CompareTo(b.Number));
            });
        }

        /// <summary>Found = the user has answered all three questions.</summary>
        [OperationContract]
        public void UserQuestionFound(string UserName, ref bool Found, ref bool Success, ref string ErrorStr)
        {
            bool f = false;
            Do("UserQuestionFound", ref Success, ref ErrorStr, () => f = S.FindUser(UserName).Questions.Select(q => q.Number).Distinct().Count() >= 3);
            Found = f;
        }

        /// <summary>One of the user's questions, taking them in turn.</summary>
        [OperationContract]
        public void UserQuestionRetrieve(string UserName, ref string Question, ref bool Success, ref string ErrorStr)
        {
            string q = "";
            Do("UserQuestionRetrieve", ref Success, ref ErrorStr, () =>
            {
                var u = S.FindUser(UserName);
                if (u.Questions.Count == 0)
                    throw new StandInError("No security questions are enrolled for user " + u.Username + ".");
                q = u.Questions[u.NextQuestion++ % u.Questions.Count].Question;
            });
            Question = q;
        }

        [OperationContract]
        public void UserQuestionCheck(string UserName, string Question, string Answer, ref bool Verified, ref bool Success, ref string ErrorStr)
        {
            bool v = false;
            Do("UserQuestionCheck", ref Success, ref ErrorStr, () =>
            {
                var u = S.ActiveUser(UserName);
                if (u.Questions.Count == 0)
                    throw new StandInError("No security questions are enrolled for user " + u.Username + ".");
                var q = u.Questions.FirstOrDefault(x => x.Question == Question);
                v = q != null && string.Equals(q.Answer, (Answer ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
            });
            Verified = v;
        }
    }
}

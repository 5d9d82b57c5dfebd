// Stand-in for the databases behind the FPS and MUGRemoteServer services: users (passwords, enrolled fingers and
// security questions, settings), criminal records (prints, data, RISC result, hit message, photo) and everything the
// calls store (devices, searches, submissions, reviews), loaded from a small JSON file and then kept in memory only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Servers
{
    /// <summary>A failure that the services report to the caller as their error text.</summary>
    public class StandInError : Exception
    {
        public StandInError(string sMessage) : base(sMessage) { }
    }

    public class UserQuestion
    {
        public int Number { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
    }

    public class User
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string UID { get; set; }
        public string FirstName { get; set; } = "";
        public string LastName { get; set; } = "";
        public bool Disabled { get; set; }
        public bool AllowPasswordChange { get; set; } = true;
        public bool PasswordExpired { get; set; }
        public bool PasswordExpireWarning { get; set; }
        public string PasswordMessage { get; set; } = "";
        public string Settings { get; set; } = "1100111";
        public string RFP { get; set; } = "003";
        public string AvailableSettings { get; set; } = "3111111";
        public string AvailableRFPs { get; set; } = "1111111111111111";
        /// <summary>Finger position (1..10) to image file, read at load and kept as the stand-in WSQ encoding.</summary>
        public Dictionary<string, string> Fingers { get; set; } = new Dictionary<string, string>();
        public List<UserQuestion> Questions { get; set; } = new List<UserQuestion>();

        [JsonIgnore] public Dictionary<int, byte[]> EnrolledWSQ = new Dictionary<int, byte[]>();
        [JsonIgnore] public int NextQuestion;
    }

    public class Record
    {
        public string Id { get; set; }
        /// <summary>Finger position to image file.</summary>
        public Dictionary<string, string> Prints { get; set; } = new Dictionary<string, string>();
        public string Message { get; set; } = "HIT";
        public string RISCResult { get; set; } = "G";
        public string Photo { get; set; }
        /// <summary>Values by the app's field names (Name, SID, FBI, DOB, ..., RISCFBI, RISCMasterName, ...).</summary>
        public Dictionary<string, string> Fields { get; set; } = new Dictionary<string, string>();

        [JsonIgnore] public List<Grey> PrintImages = new List<Grey>();
        [JsonIgnore] public byte[] PhotoBytes;

        public string Field(string sName) => Fields.TryGetValue(sName, out var v) ? v : null;

        /// <summary>VALVARO (RID) hit, as the app reads the message: not one of the no-hit texts, and HIT or AMBIGUOUS.</summary>
        public bool IsMessageHit
        {
            get
            {
                string m = (Message ?? "").Trim().ToUpperInvariant();
                if (m == "NO HIT" || m == "NO_HIT" || m == "NO RECORD" || m == "NO_RECORD")
                    return false;
                return m.Contains("HIT") || m.Contains("AMBIGUOUS");
            }
        }

        public bool IsRISCHit => RISCResult == "R" || RISCResult == "Y";

        public bool MatchesAny(IEnumerable<Grey> oPrints) => oPrints.Any(p => PrintImages.Any(r => r.Matches(p)));

        static readonly string[][] DataPrompts =
        {
            new[] { "Name", "Name" }, new[] { "SID", "SID" }, new[] { "FBI", "FBI" }, new[] { "SSN", "SSN" },
            new[] { "DOB", "DOB" }, new[] { "POB", "POB" }, new[] { "Sex", "Sex" }, new[] { "Race", "Race" },
            new[] { "Height", "Height" }, new[] { "Weight", "Weight" }, new[] { "EyeColor", "Eye Color" },
            new[] { "HairColor", "Hair Color" }, new[] { "Residence", "Residence" }, new[] { "OBTS", "OBTS" },
            new[] { "DOC", "DOC" }, new[] { "Warrants", "Warrants" }, new[] { "Rapsheet", "Rap Sheet" },
            new[] { "IIIData", "III Data" }, new[] { "NationalRapSheet", "National Rap Sheet" }, new[] { "LocalData", "Local Data" },
        };

        /// <summary>The prompts and values shown for a hit: the record's data (RID hit) or its RISC data.</summary>
        public void HitData(bool bRISC, List<string> oPrompts, List<string> oValues)
        {
            void Add(string p, string v) { if (!string.IsNullOrEmpty(v)) { oPrompts.Add(p); oValues.Add(v); } }
            if (bRISC)
            {
                Add("Name", Field("RISCMasterName") ?? Field("Name"));
                Add("RISC Result", RISCResult == "R" ? "IDENTIFIED" : RISCResult == "Y" ? "AMBIGUOUS" : "NOT IDENTIFIED");
                Add("RISC FBI", Field("RISCFBI"));
                Add("RISC Id Flag", Field("RISCIdFlag"));
                Add("RISC Action", Field("RISCAction"));
                return;
            }
            Add("Message", Message);
            foreach (var p in DataPrompts)
                Add(p[1], Field(p[0]));
        }
    }

    public class Device
    {
        public string Serial { get; set; }
        public string AgencyORI { get; set; }
        public string DeviceORI { get; set; }
        public string DeviceMnemonic { get; set; }
        public string DeviceIdentifier { get; set; }
        public string FalconUserID { get; set; }
        public string DeviceType { get; set; }
        public string UID { get; set; }
    }

    public class EnrollField
    {
        public string Prompt { get; set; }
        public string Tag { get; set; }
        public string Type { get; set; }
        public int Length { get; set; }
        public bool Required { get; set; }
    }

    public class EnrollCode
    {
        public string Tag { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class ReviewStatus
    {
        public int Val { get; set; }
        public string Description { get; set; }
    }

    public class DataFile
    {
        public List<User> Users { get; set; } = new List<User>();
        public List<Record> Records { get; set; } = new List<Record>();
        public List<Device> Devices { get; set; } = new List<Device>();
        /// <summary>Security questions offered (Number 1..3 says which of the three lists), Answer unused.</summary>
        public List<UserQuestion> Questions { get; set; } = new List<UserQuestion>();
        public string ReviewDescriptions { get; set; } = "Needs Review,1,0,No Match,0,0,Other,0,0";
        public List<ReviewStatus> ReviewStatuses { get; set; } = new List<ReviewStatus>();
        public List<string> RFPs { get; set; } = new List<string>();
        public List<string> ResultTypes { get; set; } = new List<string> { "VALVARO", "RISC" };
        public List<EnrollField> EnrollFields { get; set; } = new List<EnrollField>();
        public List<EnrollCode> EnrollCodes { get; set; } = new List<EnrollCode>();
        public List<string> EnrollImageTypes { get; set; } = new List<string>();
    }

    /// <summary>A fingerprint search made through the FPS service.</summary>
    public class FpsSearch
    {
        public string ReferenceId, TCN, Machine, Device, UserName;
        public DateTime When;
        public bool Queued;
        public List<Grey> Prints = new List<Grey>();
        public List<Record> Hits = new List<Record>();
        public int ReviewStatus;
        public string Comment = "";
    }

    /// <summary>A transaction submitted through MUGRemoteServer SubmitAndWaitVersion300.</summary>
    public class Submission
    {
        public string TCN, UID, DeviceIdentifier, RFP, Message, RISCResult;
        public Record Record;
        /// <summary>The hits in HitId order: the record's RID hit, then its RISC hit (true).</summary>
        public List<bool> HitIsRISC = new List<bool>();
        public string ReviewComment, ReviewCaseNumber, ReviewRefNumber, ReviewDescription;
    }

    public class Store
    {
        public DataFile Data;
        public Dictionary<string, Device> Devices = new Dictionary<string, Device>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, Submission> Submissions = new Dictionary<string, Submission>();
        public Dictionary<string, FpsSearch> Searches = new Dictionary<string, FpsSearch>();
        public Dictionary<string, string[]> FpsDevices = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> RFPByDevice = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, Record> Enrolments = new Dictionary<string, Record>();
        public Dictionary<int, bool> VerifyResults = new Dictionary<int, bool>();
        public Dictionary<int, bool> ResetResults = new Dictionary<int, bool>();
        int m_iCounter;

        public int Next() => ++m_iCounter;

        public static Store Load(string sDataFile)
        {
            var oOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
            var s = new Store { Data = JsonSerializer.Deserialize<DataFile>(File.ReadAllText(sDataFile), oOptions) };
            string sDir = Path.GetDirectoryName(Path.GetFullPath(sDataFile));

            foreach (var u in s.Data.Users)
            {
                foreach (var f in u.Fingers)
                {
                    var g = ReadImage(sDir, f.Value);
                    if (g != null)
                        u.EnrolledWSQ[int.Parse(f.Key)] = g.ToRawGrey();
                }
            }
            foreach (var r in s.Data.Records)
            {
                foreach (var p in r.Prints)
                {
                    var g = ReadImage(sDir, p.Value);
                    if (g != null)
                        r.PrintImages.Add(g);
                }
                if (!string.IsNullOrEmpty(r.Photo))
                    r.PhotoBytes = ReadFile(sDir, r.Photo);
            }
            foreach (var d in s.Data.Devices)
                s.Devices[d.Serial] = d;
            return s;
        }

        /// <summary>A file named relative to the data file's folder, else to the data folder beside the program.</summary>
        static byte[] ReadFile(string sDir, string sName)
        {
            foreach (var sPath in new[] { Path.Combine(sDir, sName), Path.Combine(AppContext.BaseDirectory, "data", sName) })
                if (File.Exists(sPath))
                    return File.ReadAllBytes(sPath);
            Console.Error.WriteLine("standin-data: file not found: " + sName);
            return null;
        }

        static Grey ReadImage(string sDir, string sName)
        {
            var g = Grey.Decode(ReadFile(sDir, sName));
            if (g == null)
                Console.Error.WriteLine("standin-data: not a readable image: " + sName);
            return g;
        }

        public User FindUser(string sUserName)
        {
            return Data.Users.FirstOrDefault(u => string.Equals(u.Username, sUserName, StringComparison.OrdinalIgnoreCase))
                ?? throw new StandInError("User " + sUserName + " not found.");
        }

        public User FindUserByUID(string sUID)
        {
            return Data.Users.FirstOrDefault(u => !string.IsNullOrEmpty(sUID) && u.UID == sUID)
                ?? throw new StandInError("Unknown user id '" + sUID + "'.");
        }

        /// <summary>A user that may act: not disabled.</summary>
        public User ActiveUser(string sUserName)
        {
            var u = FindUser(sUserName);
            if (u.Disabled)
                throw new StandInError("User account has been disabled.");
            return u;
        }

        /// <summary>The records (from the data file and enrolled since) whose prints match any of the prints.</summary>
        public List<Record> MatchRecords(List<Grey> oPrints)
        {
            return Data.Records.Concat(Enrolments.Values).Where(r => r.MatchesAny(oPrints)).ToList();
        }

        public FpsSearch FindSearch(string sReferenceId)
        {
            if (sReferenceId == null || !Searches.TryGetValue(sReferenceId, out var s))
                throw new StandInError("Search " + sReferenceId + " not found.");
            return s;
        }

        public string NewTCN() => "TCN" + DateTime.Now.ToString("yyyyMMdd") + Next().ToString("D6");
    }
}

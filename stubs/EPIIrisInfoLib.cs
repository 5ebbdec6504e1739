// STAND-IN for the host's EPIIrisInfoLib type library, which only the host program supplies and
// which these machines lack: eye flags, the iris info object, the iris settings kept in the
// registry, and the face settings interface the face code names.
using System;
using System.Collections.Generic;
using EPIBUILDER;
using Microsoft.Win32;

namespace EPIIrisInfoLib
{
    [Flags]
    public enum EyeType
    {
        IRISIDI_RIGHT_IRIS = 1,
        IRISIDI_LEFT_IRIS = 2,
        BOTH = 3
    }

    public interface IEPIIrisInfo
    {
        EyeType Eye { get; set; }
        IGAImage Image { get; set; }
        byte[] Template { get; set; }
        int Quality { get; set; }
        int MissingReason { get; set; }
        void ClearData();
    }

    public interface EPIIrisInfo : IEPIIrisInfo
    {
    }

    /// <summary>One eye's capture result.</summary>
    public class EPIIrisInfoClass : EPIIrisInfo
    {
        public EyeType Eye { get; set; }
        public IGAImage Image { get; set; }
        public byte[] Template { get; set; }
        public int Quality { get; set; }
        public int MissingReason { get; set; }

        /// <summary>Drops the captured data; the eye and its missing reason stay.</summary>
        public void ClearData()
        {
            Image = null;
            Template = null;
            Quality = 0;
        }
    }

    public class EPIMissingReason
    {
        public string Name { get; set; }
    }

    /// <summary>The operator's reasons for a missing eye; index 0 means "not missing".</summary>
    public class EPIMissingReasonStrings
    {
        internal readonly List<EPIMissingReason> Reasons = new List<EPIMissingReason>();

        public int Count
        {
            get { return Reasons.Count; }
        }

        public EPIMissingReason Item(int index)
        {
            return Reasons[index];
        }
    }

    public interface IEPIIrisSettings
    {
        string IPAddress { get; set; }
        EyeType WhichEyes { get; set; }
        int Purpose { get; set; }
        int Timeout { get; set; }
        bool VoicePrompts { get; set; }
        int SoundVolume { get; set; }
        bool FakeEyeDetection { get; set; }
        bool ReturnTemplates { get; set; }
        bool ShowNumericQualityScore { get; set; }
        bool PromptMissingEyeReason { get; set; }
        EPIMissingReasonStrings MissingReasonStrings { get; }
        void Load(string stName);
        void Save(string stName);
        void Merge(IEPIIrisSettings other);
    }

    /// <summary>
    /// Iris settings kept under HKCU\SOFTWARE\CalveRio Systems\EPIBUILDER\6\name; a value that
    /// was never saved reads as its default.
    /// </summary>
    public class EPIIrisSettings : IEPIIrisSettings
    {
        const string stRegKey = @"SOFTWARE\CalveRio Systems\EPIBUILDER\6\";

        public string IPAddress { get; set; }
        public EyeType WhichEyes { get; set; }
        public int Purpose { get; set; }
        public int Timeout { get; set; }
        public bool VoicePrompts { get; set; }
        public int SoundVolume { get; set; }
        public bool FakeEyeDetection { get; set; }
        public bool ReturnTemplates { get; set; }
        public bool ShowNumericQualityScore { get; set; }
        public bool PromptMissingEyeReason { get; set; }
        public EPIMissingReasonStrings MissingReasonStrings { get; private set; }

        public EPIIrisSettings()
        {
            Load(null);
        }

        public void Load(string stName)
        {
            using (RegistryKey key = stName == null ? null : Registry.CurrentUser.OpenSubKey(stRegKey + stName))
            {
                Func<string, object, object> read = (name, def) => key == null ? def : key.GetValue(name, def);
                IPAddress = (string)read("IPAddress", "");
                WhichEyes = (EyeType)(int)read("WhichEyes", (int)EyeType.BOTH);
                Purpose = (int)read("Purpose", (int)EPIBioBIRPurpose.ENROLL);
                Timeout = (int)read("Timeout", 10);
                VoicePrompts = (int)read("VoicePrompts", 0) != 0;
                SoundVolume = (int)read("SoundVolume", 5);
                FakeEyeDetection = (int)read("FakeEyeDetection", 0) != 0;
                ReturnTemplates = (int)read("ReturnTemplates", 1) != 0;
                ShowNumericQualityScore = (int)read("ShowNumericQualityScore", 0) != 0;
                PromptMissingEyeReason = (int)read("PromptMissingEyeReason", 0) != 0;
                MissingReasonStrings = new EPIMissingReasonStrings();
                foreach (string st in (string[])read("MissingReasonStrings", new string[0]))
                    MissingReasonStrings.Reasons.Add(new EPIMissingReason { Name = st });
            }
        }

        public void Save(string stName)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(stRegKey + stName))
            {
                key.SetValue("IPAddress", IPAddress ?? "");
                key.SetValue("WhichEyes", (int)WhichEyes);
                key.SetValue("Purpose", Purpose);
                key.SetValue("Timeout", Timeout);
                key.SetValue("VoicePrompts", VoicePrompts ? 1 : 0);
                key.SetValue("SoundVolume", SoundVolume);
                key.SetValue("FakeEyeDetection", FakeEyeDetection ? 1 : 0);
                key.SetValue("ReturnTemplates", ReturnTemplates ? 1 : 0);
                key.SetValue("ShowNumericQualityScore", ShowNumericQualityScore ? 1 : 0);
                key.SetValue("PromptMissingEyeReason", PromptMissingEyeReason ? 1 : 0);
                key.SetValue("MissingReasonStrings", MissingReasonStrings.Reasons.ConvertAll(r => r.Name).ToArray(), RegistryValueKind.MultiString);
            }
        }

        public void Merge(IEPIIrisSettings other)
        {
            IPAddress = other.IPAddress;
            WhichEyes = other.WhichEyes;
            Purpose = other.Purpose;
            Timeout = other.Timeout;
            VoicePrompts = other.VoicePrompts;
            SoundVolume = other.SoundVolume;
            FakeEyeDetection = other.FakeEyeDetection;
            ReturnTemplates = other.ReturnTemplates;
            ShowNumericQualityScore = other.ShowNumericQualityScore;
            PromptMissingEyeReason = other.PromptMissingEyeReason;
            MissingReasonStrings = other.MissingReasonStrings;
        }
    }

    /// <summary>Only so that the face code compiles; nothing in this program implements it.</summary>
    public interface IEPIFaceCamSettings
    {
        string IPAddress { get; }
        bool VoicePrompts { get; }
        int SoundVolume { get; }
    }
}

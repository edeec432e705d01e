// AppRegistry.cs

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using ControlsLib.Serializable;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Singleton;
using TalnoZa.Patterns;
using Microsoft.Win32;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.RegistryData
{
    /// <summary>
    /// Gives typed access to settings kept in three stores. Database settings go through GetValue
    /// and SetValue, which use SystemKeySettings rows copied into _dictionary. Machine-wide values
    /// live in an XML file and go through GetMachineValue and SetMachineValue. Per-user values are
    /// read and written directly on registry keys under HKEY_CURRENT_USER, and some getters fall
    /// back to HKEY_LOCAL_MACHINE. OnCreate opens the keys and sets the file path. Database-backed
    /// properties return only their defaults, and their setters store nothing, until
    /// StartDatabaseDictionary has run.
    /// </summary>
    public class AppRegistry : SingletonPattern<AppRegistry>
    {
        #region Dictionary
        /// <summary>
        /// Copy of the settings table, keyed by KeyName and filled by UpdateDictionary and by each
        /// SetValue that gets past its start check. It is also the lock object shared by GetValue,
        /// SetValue and UpdateDictionary, so it must exist before any of them runs; OnCreate
        /// creates it before it touches the registry.
        /// </summary>
        private Dictionary<string, string> _dictionary;
        /// <summary>
        /// Set only by StartDatabaseDictionary. While it is false, GetValue returns each caller's
        /// default and SetValue writes nothing, neither to the table nor to the cache.
        /// </summary>
        private bool _databaseDictionaryStarted;
        /// <summary>
        /// Start time of the last cache refresh. VerifyUpdateDictionary queues a new refresh once
        /// this time plus 10 minutes lies in the past.
        /// </summary>
        private DateTime _lastUpdatedKeys = DateTime.MinValue;
        /// <summary>
        /// Lock held by LoadMachineKeys and SaveMachineKeys, so that reading and rewriting the
        /// machine file do not interleave between threads.
        /// </summary>
        private readonly object _synkMachine = new object();
        /// <summary>
        /// Holds only a bare file name until OnCreate puts a directory in front of it. Every
        /// machine-file read and write uses whatever this field holds at that moment.
        /// </summary>
        private string _fileName = "intellibodyKeys.txt";
        /// <summary>
        /// In-memory table of machine-wide values, replaced as a whole each time the file is
        /// reloaded. GetMachineValue treats a null from its indexer as "not set" and returns the
        /// caller's default.
        /// </summary>
        private HashtableSerailizable _machineKey = new HashtableSerailizable();
        /// <summary>
        /// Last write time of the machine file seen by GetMachineValue. Starting at MinValue makes
        /// the first lookup load the file whenever the file exists.
        /// </summary>
        private DateTime _lastMachineUpdate = DateTime.MinValue;
        #endregion

        #region UserKey
        /// <summary>
        /// Static although the class is a singleton, so every instance shares one key under
        /// HKCU\Caldazo\BodyBuilder. It is null if that key could not be created.
        /// </summary>
        private static RegistryKey _userKey;
        /// <summary>
        /// HKLM\SOFTWARE\Caldazo\Intellibody, opened read-only. It is null when it is missing and
        /// could not be created.
        /// </summary>
        private static RegistryKey _softwareKey;

        /// <summary>
        /// Exposes the same static key that the per-user properties below read directly. It is null
        /// as well when OnCreate could not create the key.
        /// </summary>
        public RegistryKey UserKey { get { return _userKey; } }

        #endregion

        #region Config
        /// <summary>
        /// Missing or empty text gives 45. Any other text must be a whole number, or
        /// Convert.ToInt32 throws FormatException.
        /// </summary>
        public int DaysToRegistrationCount
        {
            get
            {
                // Passing an empty default makes "not set" and "cache not started" look the same
                // as a stored empty string.
                string valueStr = GetValue("DaysToRegistrationCount", "");
                if (valueStr != string.Empty)
                    return Convert.ToInt32(valueStr);
                return 45;
            }

            set
            {
                // Stored as current-culture integer text, which Convert.ToInt32 reads back.
                SetValue("DaysToRegistrationCount", value.ToString());
            }
        }

        /// <summary>
        /// An empty string gives false. Other text goes to Convert.ToBoolean, which accepts "True"
        /// or "False" in any letter case, the form bool.ToString writes, and throws FormatException
        /// on anything else.
        /// </summary>
        public bool ReportPresenceExamination
        {
            get
            {
                string valueStr = GetValue("ReportPresenceExamination", "");
                // The && short-circuit keeps empty text away from Convert.ToBoolean, which would
                // throw on it.
                return (valueStr != string.Empty && Convert.ToBoolean(valueStr));
            }

            set
            {
                SetValue("ReportPresenceExamination", value.ToString());
            }
        }

        /// <summary>
        /// Same rule as ReportPresenceExamination: empty is false, otherwise the text must be
        /// boolean text.
        /// </summary>
        public bool ReportPresenceNumberInRows
        {
            get
            {
                string valueStr = GetValue("ReportPresenceNumberInRows", "");
                return (valueStr != string.Empty && Convert.ToBoolean(valueStr));
            }

            set
            {
                SetValue("ReportPresenceNumberInRows", value.ToString());
            }
        }

        /// <summary>
        /// Unset reads as 0. Stored text must parse as a whole number.
        /// </summary>
        public int ReportPresenceOrderBy
        {
            get
            {
                string valueStr = GetValue("ReportPresenceOrderBy", "");
                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set
            {
                SetValue("ReportPresenceOrderBy", value.ToString());
            }
        }

        /// <summary>
        /// Unset reads as 24. Stored text must be a whole number.
        /// </summary>
        public int PaymentfractionateMaxPeriod
        {
            get
            {
                string valueStr = GetValue("PaymentfractionateMaxPeriod", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 24;
            }

            set
            {
                SetValue("PaymentfractionateMaxPeriod", value.ToString());
            }
        }

        /// <summary>
        /// An empty string gives false. The setter writes "True" or "False", which the getter
        /// parses back.
        /// </summary>
        public bool PrintExtraClasses
        {
            get
            {
                string valueStr = GetValue("PrintExtraClasses", "");
                return (valueStr != string.Empty && Convert.ToBoolean(valueStr));
            }

            set
            {
                SetValue("PrintExtraClasses", value.ToString());
            }
        }

        /// <summary>
        /// Same empty-is-false rule, stored as bool.ToString text.
        /// </summary>
        public bool PrintReserveClasses
        {
            get
            {
                string valueStr = GetValue("PrintReserveClasses", "");
                return (valueStr != string.Empty && Convert.ToBoolean(valueStr));
            }

            set
            {
                SetValue("PrintReserveClasses", value.ToString());
            }
        }

        /// <summary>
        /// Unset reads as 1, unlike PrintExtraClass below, which reads as 0.
        /// </summary>
        public int PrintReserveClass
        {
            get
            {
                string valueStr = GetValue("PrintReserveClass", "");
                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 1;
            }

            set
            {
                SetValue("PrintReserveClass", value.ToString());
            }
        }

        /// <summary>
        /// Unset reads as 0.
        /// </summary>
        public int PrintExtraClass
        {
            get
            {
                string valueStr = GetValue("PrintExtraClass", "");
                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set
            {
                SetValue("PrintExtraClass", value.ToString());
            }
        }

        /// <summary>
        /// Empty text is replaced by "false" before parsing, so an unset key reads false rather
        /// than reaching Convert with an empty string.
        /// </summary>
        public bool UseOldPaymentMode
        {
            get
            {
                string valueStr = GetValue("UseOldPaymentMode", "");
                if (valueStr == string.Empty)
                    valueStr = "false";
                return (valueStr != string.Empty && Convert.ToBoolean(valueStr));
            }

            set
            {
                SetValue("UseOldPaymentMode", value.ToString());
            }
        }

        /// <summary>
        /// Raw text, not parsed here. It is empty when unset or when the cache has not started.
        /// </summary>
        public string PaymentRasonsFilters
        {
            get
            {
                return GetValue("PaymentRasonsFilters", "");
            }
            set
            {
                SetValue("PaymentRasonsFilters", value);
            }
        }

        /// <summary>
        /// Raw text handed back unchanged. It is empty when unset or before the cache starts.
        /// </summary>
        public string PupilActiveReportFilters
        {
            get
            {
                return GetValue("PupilActiveReportFilters", "");
            }
            set
            {
                SetValue("PupilActiveReportFilters", value);
            }
        }
        /// <summary>
        /// "10000" is what GetValue returns when the key is absent, and it is then converted to a
        /// long.
        /// </summary>
        public long InitialVisitorCode
        {
            get
            {
                return DataConvert.ToInt64(GetValue("InitialVisitorCode", "10000"));
            }

            set { SetValue("InitialVisitorCode", value.ToString()); }
        }
        /// <summary>
        /// Maps each fidelity time to a parcel count. Entries come from the SchemeFidelity rows,
        /// and the stored "key=value;" text can override them.
        /// </summary>
        public Dictionary<int, int> PaymentFidelityParcelsX
        {
            get
            {
                // Starts from an empty map, so a failure anywhere in the try returns whatever was
                // added before it.
                Dictionary<int, int> dict = new Dictionary<int, int>();
                try
                {
                    // Each row's FidelityTime becomes both key and value, so a time with no
                    // override maps to itself, e.g. 6 maps to 6.
                    foreach (SchemeFidelity item in SchemeFidelity.SelectAll())
                    {
                        // Dictionary.Add throws ArgumentException when a FidelityTime repeats. The
                        // catch below then returns the map built so far, without any overrides
                        // applied.
                        dict.Add((int)item.FidelityTime, (int)item.FidelityTime);
                    }

                    string key = GetValue("PaymentFidelityParcels", "");
                    int existent;
                    // Matches pairs of digits separated by "=" and ended by ";". A pair without
                    // its semicolon, or one with a sign or decimal point, is skipped.
                    var regex = new System.Text.RegularExpressions.Regex("(?<key>[0-9]+)\\=(?<value>[0-9]+);");

                    foreach (System.Text.RegularExpressions.Match m in regex.Matches(key))
                    {
                        // Only keys already present from SchemeFidelity are overridden. With rows
                        // 3, 6 and 12 and stored text "3=2;9=5;", the result is {3:2, 6:6, 12:12},
                        // and 9 is ignored.
                        if (dict.TryGetValue(Convert.ToInt32(m.Groups["key"].Value), out existent))
                            dict[Convert.ToInt32(m.Groups["key"].Value)] = Convert.ToInt32(m.Groups["value"].Value);
                    }
                }
                catch (Exception)
                {

                }
                // Returns a map that may be partial when the query, a duplicate key or a
                // conversion failed.
                return dict;
            }

            set
            {
                // Builds one "k=v;" pair per entry, in the dictionary's enumeration order. For
                // example, {3:2, 6:6} becomes "3=2;6=6;", which the getter's pattern reads back.
                string retorno = string.Empty;
                foreach (int item in value.Keys)
                {
                    retorno += item + "=" + value[item] + ";";
                }
                SetValue("PaymentFidelityParcels", retorno);
            }
        }
        /// <summary>
        /// The first call, with a null default, only tests whether the machine file holds the key.
        /// Only then is the value read again and unboxed as bool. An unset value falls back to
        /// TurnstilesRemoteEnable and its own chain of sources.
        /// </summary>
        public bool ReceiveAccessDeniedNotify
        {
            get
            {
                if (GetMachineValue("ReceiveAccessDeniedNotify", null) != null)
                    return (bool)GetMachineValue("ReceiveAccessDeniedNotify", false);
                return TurnstilesRemoteEnable;
            }

            set
            {
                SetMachineValue("ReceiveAccessDeniedNotify", value);
            }
        }

        /// <summary>
        /// Same two-step lookup as ReceiveAccessDeniedNotify, with the same fallback to
        /// TurnstilesRemoteEnable when the file has no entry.
        /// </summary>
        public bool ReceiveAccessGrantedNotify
        {
            get
            {
                if (GetMachineValue("ReceiveAccessGrantedNotify", null) != null)
                    return (bool)GetMachineValue("ReceiveAccessGrantedNotify", false);
                return TurnstilesRemoteEnable;
            }

            set
            {
                SetMachineValue("ReceiveAccessGrantedNotify", value);
            }
        }

        /// <summary>
        /// Machine file only, with no fallback. Unset reads false.
        /// </summary>
        public bool ReceiveNotIdentifiedNotify
        {
            get
            {
                return (bool)GetMachineValue("ReceiveNotIdentifiedNotify", false);
            }

            set
            {
                SetMachineValue("ReceiveNotIdentifiedNotify", value);
            }
        }

        /// <summary>
        /// Machine file only. Unset reads false.
        /// </summary>
        public bool ReceivePresenceNotify
        {
            get
            {
                return (bool)GetMachineValue("ReceivePresenceNotify", false);
            }

            set
            {
                SetMachineValue("ReceivePresenceNotify", value);
            }
        }

        /// <summary>
        /// "15000" is the default text when the key is absent.
        /// </summary>
        public long InitialPersonalTrainerCode
        {
            get
            {
                return DataConvert.ToInt64(GetValue("InitialPersonalTrainerCode", "15000"));
            }

            set { SetValue("InitialPersonalTrainerCode", value.ToString()); }
        }

        /// <summary>
        /// Per-user registry value. RegistryKey.SetValue stores a bool as the string "True" or
        /// "False", which Convert.ToBoolean reads back. A missing value reads true.
        /// </summary>
        public bool SoundEnable
        {
            get { return Convert.ToBoolean(_userKey.GetValue("SoundEnable", true)); }
            set { _userKey.SetValue("SoundEnable", value); }
        }

        /// <summary>
        /// The setter writes with the current culture's date format, so reading back depends on
        /// DataConvert parsing that same format.
        /// </summary>
        public DateTime LastPupilSummaryReportDate
        {
            get
            {
                return DataConvert.ToDateTime(GetValue("LastPupilSummaryReportDate", "01/01/2000"));
            }

            set { SetValue("LastPupilSummaryReportDate", value.ToString()); }
        }

        /// <summary>
        /// Raw text in the settings table. This value and the two below read as empty when unset.
        /// </summary>
        public string LocawebToken
        {
            get { return GetValue("LocawebToken", ""); }
            set { SetValue("LocawebToken", value); }
        }

        public string LocawebCountId
        {
            get { return GetValue("LocawebCountId", ""); }
            set { SetValue("LocawebCountId", value); }
        }

        public string LocawebUrlAddress
        {
            get { return GetValue("LocawebUrlAddress", ""); }
            set { SetValue("LocawebUrlAddress", value); }
        }

        /// <summary>
        /// "60" is the text used when the key is absent. The second argument goes to
        /// DataConvert.ToInt32 along with it.
        /// </summary>
        public int TimeOnePersonaltrainerCredit
        {
            get { return DataConvert.ToInt32(GetValue("TimeOnePersonaltrainerCredit", "60"), 0); }
            set { SetValue("TimeOnePersonaltrainerCredit", value.ToString()); }
        }

        /// <summary>
        /// Default text "false" is used when the key is absent or the cache has not started.
        /// </summary>
        public bool FicheTeacherConfirm
        {
            get { return DataConvert.ToBoolean(GetValue("FicheTeacherConfirm", "false")); }
            set { SetValue("FicheTeacherConfirm", value.ToString()); }
        }

        /// <summary>
        /// Absent reads from "true", so this is on until something stores "False".
        /// </summary>
        public bool UseBioIdentifier
        {
            get { return DataConvert.ToBoolean(GetValue("UseBioIdentifier", "true")); }
            set { SetValue("UseBioIdentifier", value.ToString()); }
        }

        /// <summary>
        /// Per-user registry value that reads true when missing. The setter skips the write when
        /// the user key is null.
        /// </summary>
        public bool UseBioAuthorization
        {
            get { return DataConvert.ToBoolean(_userKey.GetValue("UseBioAuthorization", true)); }
            set
            {
                if (_userKey != null)
                    _userKey.SetValue("UseBioAuthorization", value);
            }
        }
        public string UseBioAuthorizationProvider
        {

            // A missing value passes null on to DataConvert.ToString together with an empty
            // fallback.
            get { return DataConvert.ToString(_userKey.GetValue("UseBioAuthorizationProvider"), ""); }
            set
            {
                // Null is stored as an empty string, because RegistryKey.SetValue throws
                // ArgumentNullException for a null value.
                if (_userKey != null)
                    _userKey.SetValue("UseBioAuthorizationProvider", value ?? string.Empty);
            }
        }
        /// <summary>
        /// Machine-file value, or the 80 default when unset. ClearPrinterFichePageWidth turns a
        /// stored -1 back into 80.
        /// </summary>
        public decimal PrinterFichePageWidth
        {
            get
            {
                // The default is boxed as a decimal, so the cast works when the key is absent.
                return (decimal)GetMachineValue("PrinterFichePageWidth", _DEFAULT_PAGE_WIDTH);
            }
            set
            {
                SetMachineValue("PrinterFichePageWidth", value);
            }
        }

        /// <summary>
        /// Same as the fiche width, for the receipt printer. ClearPrinterReceiptPageWidth handles
        /// -1.
        /// </summary>
        public decimal PrinterReceiptPageWidth
        {
            get
            {
                return (decimal)GetMachineValue("PrinterReceiptPageWidth", _DEFAULT_PAGE_WIDTH);
            }
            set
            {
                SetMachineValue("PrinterReceiptPageWidth", value);
            }
        }

        /// <summary>
        /// Machine-file value that reads true when unset.
        /// </summary>
        public bool PrinterReceiptMini
        {
            get
            {
                return DataConvert.ToBoolean(GetMachineValue("PrinterReceiptMini", true));
            }
            set
            {
                SetMachineValue("PrinterReceiptMini", value);
            }
        }
        /// <summary>
        /// Machine-file value, true when unset. It is kept apart from the receipt printer's flag.
        /// </summary>
        public bool PrinterFicheMini
        {
            get
            {
                return DataConvert.ToBoolean(GetMachineValue("PrinterFicheMini", true));
            }
            set
            {
                SetMachineValue("PrinterFicheMini", value);
            }
        }

        /// <summary>
        /// Empty default text goes to DataConvert.ToDateTime. The setter writes current-culture
        /// date text.
        /// </summary>
        public DateTime LastTiketSaleStartDate
        {
            get { return DataConvert.ToDateTime(GetValue("LastTiketSaleStartDate", "")); }
            set { SetValue("LastTiketSaleStartDate", value.ToString()); }
        }
        /// <summary>
        /// Written and read the same way as the start date above.
        /// </summary>
        public DateTime LastTiketSaleEndDate
        {
            get { return DataConvert.ToDateTime(GetValue("LastTiketSaleEndDate", "")); }
            set { SetValue("LastTiketSaleEndDate", value.ToString()); }
        }

        /// <summary>
        /// Each flag from here to the end of the Config block uses the settings table through
        /// DataConvert.ToBoolean with the default text shown. The setter writes bool.ToString text.
        /// </summary>
        public bool HasLoyalty
        {
            get { return DataConvert.ToBoolean(GetValue("HasLoyalty", "false")); }
            set { SetValue("HasLoyalty", value.ToString()); }
        }
        public bool OnlyMultipleCashier
        {
            get { return DataConvert.ToBoolean(GetValue("OnlyMultipleCashier", "false")); }
            set { SetValue("OnlyMultipleCashier", value.ToString()); }
        }

        public bool DiscountOnlyInPlans
        {
            get { return DataConvert.ToBoolean(GetValue("DiscountOnlyInPlans", "false")); }
            set { SetValue("DiscountOnlyInPlans", value.ToString()); }
        }

        public bool FirtParcelAlwaysPaid
        {
            get { return DataConvert.ToBoolean(GetValue("FirtParcelAlwaysPaid", "false")); }
            set { SetValue("FirtParcelAlwaysPaid", value.ToString()); }
        }

        public bool IdentifyWhoRegisterPersons
        {
            get { return DataConvert.ToBoolean(GetValue("IdentifyWhoRegisterPersons", "false")); }
            set { SetValue("IdentifyWhoRegisterPersons", value.ToString()); }
        }

        public bool AutomaticPromoters
        {
            get { return DataConvert.ToBoolean(GetValue("AutomaticPromoters", "false")); }
            set { SetValue("AutomaticPromoters", value.ToString()); }
        }

        public bool MandatoryPupilPicture
        {
            get { return DataConvert.ToBoolean(GetValue("MandatoryPupilPicture", "false")); }
            set { SetValue("MandatoryPupilPicture", value.ToString()); }
        }
        public bool TotemBiometric
        {
            get { return DataConvert.ToBoolean(GetValue("TotemBiometric", "false")); }
            set { SetValue("TotemBiometric", value.ToString()); }
        }

        /// <summary>
        /// Unlike most neighbours, this one reads true when unset.
        /// </summary>
        public bool TotemKeyboard
        {
            get { return DataConvert.ToBoolean(GetValue("TotemKeyboard", "true")); }
            set { SetValue("TotemKeyboard", value.ToString()); }
        }

        /// <summary>
        /// Reads true when unset.
        /// </summary>
        public bool TotemTouchscreen
        {
            get { return DataConvert.ToBoolean(GetValue("TotemTouchscreen", "true")); }
            set { SetValue("TotemTouchscreen", value.ToString()); }
        }

        public bool MandatoryRasonManualAccess
        {
            get { return DataConvert.ToBoolean(GetValue("MandatoryRasonManualAccess", "false")); }
            set { SetValue("MandatoryRasonManualAccess", value.ToString()); }
        }

        /// <summary>
        /// Reads true when unset.
        /// </summary>
        public bool AlwaysGetSchemeMaturityDate
        {
            get { return DataConvert.ToBoolean(GetValue("AlwaysGetSchemeMaturityDate", "true")); }
            set { SetValue("AlwaysGetSchemeMaturityDate", value.ToString()); }
        }

        /// <summary>
        /// Default text "0" when absent. Stored as current-culture integer text.
        /// </summary>
        public long LastEmployIdToCloneFiche
        {
            get { return DataConvert.ToInt64(GetValue("LastEmployIdToCloneFiche", "0")); }
            set { SetValue("LastEmployIdToCloneFiche", value.ToString()); }
        }

        /// <summary>
        /// Reads true when unset.
        /// </summary>
        public bool PrintFicheExerciseInOneLine
        {
            get { return DataConvert.ToBoolean(GetValue("PrintFicheExerciseInOneLine", "true")); }
            set { SetValue("PrintFicheExerciseInOneLine", value.ToString()); }
        }

        public bool BlockAddPupilsInBodyBuilder
        {
            get { return DataConvert.ToBoolean(GetValue("BlockAddPupilsInBodyBuilder", "false")); }
            set { SetValue("BlockAddPupilsInBodyBuilder", value.ToString()); }
        }

        public bool BodyBuilderPrintFicheName
        {
            get { return DataConvert.ToBoolean(GetValue("BodyBuilderPrintFicheName", "false")); }
            set { SetValue("BodyBuilderPrintFicheName", value.ToString()); }
        }

        public bool PaymentSettingsDiscountInFirst
        {
            get { return DataConvert.ToBoolean(GetValue("PaymentSettingsDiscountInFirst", "false")); }
            set { SetValue("PaymentSettingsDiscountInFirst", value.ToString()); }
        }

        /// <summary>
        /// "100" when absent. The SMS rate below defaults to "600".
        /// </summary>
        public int MailSpeed
        {
            get { return DataConvert.ToInt32(GetValue("MailSpeed", "100")); }
            set { SetValue("MailSpeed", value.ToString()); }
        }

        public int SmsSpeed
        {
            get { return DataConvert.ToInt32(GetValue("SmsSpeed", "600")); }
            set { SetValue("SmsSpeed", value.ToString()); }
        }

        public bool UseMeasurementBehavior
        {
            get { return DataConvert.ToBoolean(GetValue("UseMeasurementBehavior", "false")); }
            set { SetValue("UseMeasurementBehavior", value.ToString()); }
        }

        /// <summary>
        /// bool.TrueString is "True", so an unset key reads true.
        /// </summary>
        public bool CanUserChangeWeightOnMobile
        {
            get { return DataConvert.ToBoolean(GetValue("CanUserChangeWeightOnMobile", bool.TrueString)); }
            set { SetValue("CanUserChangeWeightOnMobile", value.ToString()); }
        }

        public bool UseRestIntervalPerExercise
        {
            get { return DataConvert.ToBoolean(GetValue("UseRestIntervalPerExercise", "false")); }
            set { SetValue("UseRestIntervalPerExercise", value.ToString()); }
        }
        /// <summary>
        /// "7" when absent.
        /// </summary>
        public int MeasurementDaysForSchedule
        {
            get { return DataConvert.ToInt32(GetValue("MeasurementDaysForSchedule", "7")); }
            set { SetValue("MeasurementDaysForSchedule", value.ToString()); }
        }

        public bool PhysicalAssessmentAbdominalItemAllwaysVisible
        {
            get { return DataConvert.ToBoolean(GetValue("PhysicalAssessmentAbdominalItemAllwaysVisible", "false")); }
            set { SetValue("PhysicalAssessmentAbdominalItemAllwaysVisible", value.ToString()); }
        }

        public bool PhysicalAssessmentTricepsItemAllwaysVisible
        {
            get { return DataConvert.ToBoolean(GetValue("PhysicalAssessmentTricepsItemAllwaysVisible", "false")); }
            set { SetValue("PhysicalAssessmentTricepsItemAllwaysVisible", value.ToString()); }
        }

        /// <summary>
        /// Reads true when unset.
        /// </summary>
        public bool PaymentChangePalnAjustAuto
        {
            get { return DataConvert.ToBoolean(GetValue("PaymentChangePalnAjustAuto", "true")); }
            set { SetValue("PaymentChangePalnAjustAuto", value.ToString()); }
        }

        public bool BodyBuilderExclusive
        {
            get { return DataConvert.ToBoolean(GetValue("BodyBuilderExclusive", "false")); }
            set { SetValue("BodyBuilderExclusive", value.ToString()); }
        }
        public bool DontUpdate
        {
            get
            {
                // Per-user registry value, false when missing. It is read and written directly,
                // with no cache involved.
                bool _B = Convert.ToBoolean(_userKey.GetValue("DontUpdate", false));
                return _B;
            }
            set { _userKey.SetValue("DontUpdate", value); }
        }

        public bool PhysicalAssessmentAllwaysQuestionType
        {
            get { return DataConvert.ToBoolean(GetValue("PhysicalAssessmentAllwaysQuestionType", "false")); }
            set { SetValue("PhysicalAssessmentAllwaysQuestionType", value.ToString()); }
        }

        /// <summary>
        /// Reads true when unset.
        /// </summary>
        public bool ShowSomatotype
        {
            get { return DataConvert.ToBoolean(GetValue("ShowSomatotype", "true")); }
            set { SetValue("ShowSomatotype", value.ToString()); }
        }

        public bool PrintIntellibodyAppMessage
        {
            get { return DataConvert.ToBoolean(GetValue("PrintIntellibodyAppMessage", "false")); }
            set { SetValue("PrintIntellibodyAppMessage", value.ToString()); }
        }

        /// <summary>
        /// "0" when absent. Stored as integer text.
        /// </summary>
        public int PhysicalAssessmentCalcMuscleMethod
        {
            get { return DataConvert.ToInt32(GetValue("PhysicalAssessmentCalcMuscleMethod", "0")); }
            set { SetValue("PhysicalAssessmentCalcMuscleMethod", value.ToString()); }
        }

        /// <summary>
        /// Raw text from the settings table, empty when unset. The password below is handled the
        /// same way.
        /// </summary>
        public string SmsUser
        {
            get { return GetValue("SmsUser", ""); }
            set { SetValue("SmsUser", value); }
        }

        public string SmsPassword
        {
            get { return GetValue("SmsPassword", ""); }
            set { SetValue("SmsPassword", value); }
        }

        public int BodyBuilderVisibilityFactor
        {
            // Empty default text goes to DataConvert.ToInt32 together with 100.
            get { return DataConvert.ToInt32(GetValue("BodyBuilderVisibilityFactor", ""), 100); }
            set { SetValue("BodyBuilderVisibilityFactor", value.ToString()); }
        }

        public decimal BodyBuilderRemoveTeacherDays
        {
            // The decimal property is read through DataConvert.ToInt32 with 3600 passed along, so
            // a read yields a whole number even if the setter stored a fraction.
            get { return DataConvert.ToInt32(GetValue("BodyBuilderRemoveTeacherDays", ""), 3600); }
            set { SetValue("BodyBuilderRemoveTeacherDays", value.ToString()); }
        }

        /// <summary>
        /// Raw text, empty when unset. The file and folder settings that follow are stored and
        /// returned the same way.
        /// </summary>
        public string EnoveUser
        {
            get { return GetValue("EnoveUser", ""); }
            set { SetValue("EnoveUser", value); }
        }

        public string PontoFitnessFolder
        {
            get { return GetValue("PontoFitnessFolder", ""); }
            set { SetValue("PontoFitnessFolder", value); }
        }
        public string GinasiumFile
        {
            get { return GetValue("GinasiumFile", ""); }
            set { SetValue("GinasiumFile", value); }
        }
        public string GinasiumPath
        {
            get { return GetValue("GinasiumPath", ""); }
            set { SetValue("GinasiumPath", value); }
        }

        public string SCAFile
        {
            get { return GetValue("SCAFile", ""); }
            set { SetValue("SCAFile", value); }
        }
        public string SCAPath
        {
            get { return GetValue("SCAPath", ""); }
            set { SetValue("SCAPath", value); }
        }

        /// <summary>
        /// Raw text address, empty when unset. TimelineSyncIntervalInSecs sets the interval that
        /// goes with it.
        /// </summary>
        public string TimelineSyncServer
        {
            get { return GetValue("TimelineSyncServer", ""); }
            set { SetValue("TimelineSyncServer", value); }
        }

        /// <summary>
        /// Raw text, empty when unset.
        /// </summary>
        public string AuditMail
        {
            get { return GetValue("AuditMail", ""); }
            set { SetValue("AuditMail", value); }
        }

        public string FinancesMail
        {
            get { return GetValue("FinancesMail", ""); }
            set { SetValue("FinancesMail", value); }
        }

        /// <summary>
        /// Deletes only from the per-user registry key, never from the settings table or the
        /// machine file.
        /// </summary>
        public void DeleteValue(string valueName)
        {
            if (String.IsNullOrEmpty(valueName))
            {
                // Null and empty names are both rejected with ArgumentNullException before the
                // registry is touched.
                throw new ArgumentNullException("valueName");
            }
            // The single-argument RegistryKey.DeleteValue throws ArgumentException when no value
            // of that name exists.
            _userKey.DeleteValue(valueName);
        }

        public void ClearPrinterFichePageWidth()
        {
            // Only the marker -1 is replaced. Any other width stays, and assigning the property
            // rewrites the machine file.
            if (PrinterFichePageWidth == -1)
                PrinterFichePageWidth = _DEFAULT_PAGE_WIDTH;
        }

        public void ClearPrinterReceiptPageWidth()
        {
            // Same -1 check as for the fiche printer, applied to the receipt width.
            if (PrinterReceiptPageWidth == -1)
                PrinterReceiptPageWidth = _DEFAULT_PAGE_WIDTH;
        }

        /// <summary>
        /// Static and public, read once in OnCreate. Setting it has an effect only before the
        /// singleton is created. When true, the file path comes from the program folder; when
        /// false, it comes from the stored path value.
        /// </summary>
        public static bool LoadRegistryKeysOnlyRoot = true;

        /// <summary>
        /// Decimal constant used as both the unset default and the reset value for the two page
        /// widths.
        /// </summary>
        private const decimal _DEFAULT_PAGE_WIDTH = 80M;

        #endregion

        #region Protected Methods
        /// <summary>
        /// Prepares the registry keys and the machine-file path. It does not load the database
        /// cache; StartDatabaseDictionary does that later.
        /// </summary>
        protected override void OnCreate()
        {
            // Base setup runs first, before any field of this class is prepared.
            base.OnCreate();
            // Created here so that the lock object exists before any getter can reach GetValue.
            _dictionary = new Dictionary<string, string>();

            // Created outside the try, so an exception thrown here leaves OnCreate rather than
            // being swallowed.
            RegistryKey userCaldazoKey = Registry.CurrentUser.CreateSubKey("Caldazo");
            try
            {
                // Throwing lands in the catch just below, so a null parent leaves the user key
                // unset.
                if (userCaldazoKey == null)
                    throw new NullReferenceException("A referência à chave de registro 'registryKey' não pode ser nula");
                _userKey = userCaldazoKey.CreateSubKey("BodyBuilder");
            }
            catch
            {
                // ignored
            }
            try
            {
                // Each level is opened if it exists and created otherwise. Any exception, such as
                // missing rights to write under HKEY_LOCAL_MACHINE, is caught below.
                if (Registry.LocalMachine != null)
                {
                    var softwareKey = Registry.LocalMachine.OpenSubKey("SOFTWARE") ??
                                      Registry.LocalMachine.CreateSubKey("SOFTWARE");
                    if (softwareKey != null)
                    {
                        var caldazoKey = softwareKey.OpenSubKey("Caldazo") ??
                                              softwareKey.CreateSubKey("Caldazo");
                        if (caldazoKey != null)
                        {
                            var intellibodyKey = caldazoKey.OpenSubKey("Intellibody") ??
                                                 caldazoKey.CreateSubKey("Intellibody");
                            _softwareKey = intellibodyKey;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var e = ex.Message;
            }

            // Stores the program folder as the per-user path and builds the file path from it.
            // AppDomain.BaseDirectory normally ends with a separator, so the name appends into a
            // full path.
            if (LoadRegistryKeysOnlyRoot)
            {
                // Writes to the user key, so the program folder is saved again on every start
                // while the flag is true.
                IntelliBodyPath = AppDomain.CurrentDomain.BaseDirectory;
                _fileName = AppDomain.CurrentDomain.BaseDirectory + _fileName;
                return;
            }
            // Uses the stored path as it is. It must end with a separator because the name is
            // appended directly; an empty path leaves a bare name, which resolves against the
            // current directory.
            _fileName = IntelliBodyPath + _fileName;
        }

        #endregion

        #region UserKeys
        /// <summary>
        /// Per-user registry value with a fixed folder as its default when missing.
        /// </summary>
        public string BluePath
        {
            get { return Convert.ToString(_userKey.GetValue("BluePath", @"c:\blue")); }
            set { _userKey.SetValue("BluePath", value); }
        }

        public int LastNotificationId
        {
            // A default of 0 when missing. An int is stored as a DWORD and Convert.ToInt32 reads
            // it back.
            get { return Convert.ToInt32(_userKey.GetValue("LastNotificationId", 0)); }
            set { _userKey.SetValue("LastNotificationId", value); }
        }

        public bool TopDataConfirmCapture
        {
            // Reads true when missing from the user key.
            get { return Convert.ToBoolean(_userKey.GetValue("TopDataConfirmCapture", true)); }
            set { _userKey.SetValue("TopDataConfirmCapture", value); }
        }

        public string MachineUsersNames
        {
            // Raw text from the user key, empty when missing.
            get { return Convert.ToString(_userKey.GetValue("MachineUsersNames", "")); }
            set { _userKey.SetValue("MachineUsersNames", value); }
        }

        public int PrintReceipts
        {
            // Count from the user key that reads 1 when missing.
            get { return Convert.ToInt32(_userKey.GetValue("PrintReceipts", 1)); }
            set { _userKey.SetValue("PrintReceipts", value); }
        }

        public bool FirstRun
        {
            // Reads true until something stores false, so the first-run state ends only through an
            // explicit set.
            get { return Convert.ToBoolean(_userKey.GetValue("FirstRun", true)); }
            set { _userKey.SetValue("FirstRun", value); }
        }

        public String ProductVersion
        {
            // Missing reads as an empty string. ToString on a string value returns it unchanged.
            get { return _userKey.GetValue("ProductVersion", "").ToString(); }
            set { _userKey.SetValue("ProductVersion", value); }
        }

        public String IntelliBodyPath
        {
            // Written by OnCreate when LoadRegistryKeysOnlyRoot is true, and read there otherwise
            // to build the machine-file path.
            get { return _userKey.GetValue("IntelliBodyPath", "").ToString(); }
            set { _userKey.SetValue("IntelliBodyPath", value); }
        }

        /// <summary>
        /// Base address of the update web service and packs (Updater.asmx, SoftwarePack.aspx), the
        /// same value the update program (UpdateClient) reads.
        /// </summary>
        public string UpdateServer
        {
            get { return Convert.ToString(_userKey.GetValue("UpdateServer", "http://www.updates.example/webupdate/")); }
            set { _userKey.SetValue("UpdateServer", value); }
        }

        /// <summary>
        /// Base address of the licence server the licence Validator asks.
        /// </summary>
        public string LicenseServer
        {
            get { return Convert.ToString(_userKey.GetValue("LicenseServer", "http://www.vendor.example/license/")); }
            set { _userKey.SetValue("LicenseServer", value); }
        }

        /// <summary>
        /// True picks the simple login window (DlgLogin2, users in a list) instead of DlgLogin.
        /// </summary>
        public bool IsSimpleLogin
        {
            get { return DataConvert.ToBoolean(_userKey.GetValue("IsSimpleLogin", false)); }
            set { _userKey.SetValue("IsSimpleLogin", value); }
        }

        /// <summary>
        /// True makes IntelliPdfConverter run wkhtmltopdf.exe of the program folder instead of
        /// its embedded converter.
        /// </summary>
        public bool NewPdf
        {
            get { return DataConvert.ToBoolean(_userKey.GetValue("NewPdf", false)); }
            set { _userKey.SetValue("NewPdf", value); }
        }

        /// <summary>
        /// Checks three sources in order: the machine file, the value under HKEY_LOCAL_MACHINE,
        /// then the value of the same name in the user key's RemoteClientEnable subkey. It reads
        /// false when all are absent.
        /// </summary>
        public bool TurnstilesRemoteEnable
        {
            get
            {
                if (GetMachineValue("TurnstilesRemoteEnable", null) != null)
                    return (bool)GetMachineValue("TurnstilesRemoteEnable", false);
                // The null-conditional skips the machine hive when OnCreate could not open it.
                var regValue = _softwareKey?.GetValue("TurnstilesRemoteEnable");
                if (regValue != null)
                {
                    return Convert.ToBoolean(regValue);
                }

                // Opens the per-user subkey read-only on every read, and returns false when that
                // subkey does not exist.
                var keyRemoteEnable = _userKey.OpenSubKey("RemoteClientEnable");
                if (keyRemoteEnable == null)
                    return false;
                return Convert.ToBoolean(keyRemoteEnable.GetValue("RemoteClientEnable", false));
            }
            set
            {
                // Writes only the machine file, so after a set the file value shadows both
                // registry sources.
                SetMachineValue("TurnstilesRemoteEnable", value);
            }
        }

        public bool DatabasePooling
        {
            // Machine-file value that reads true when unset.
            get { return (bool)GetMachineValue("DatabasePooling", true); }
            set { SetMachineValue("DatabasePooling", value); }
        }

        public string DatabaseLocation
        {
            get
            {
                // Machine file only. The lines that follow return an empty string when the key is
                // unset.
                if (GetMachineValue("DatabaseLocation", null) != null)
                    return (string)GetMachineValue("DatabaseLocation", "");

                string databaseLocationKey = string.Empty;
                return databaseLocationKey;
            }

            set
            {
                SetMachineValue("DatabaseLocation", value);
            }
        }

        public string NumericKeyboardDeviceName
        {
            get
            {
                // Checks the machine file, then a non-empty value under HKEY_LOCAL_MACHINE, then
                // the user key. An empty machine-hive value falls through to the user key.
                if (GetMachineValue("NumericKeyboardDeviceName", null) != null)
                    return (string)GetMachineValue("NumericKeyboardDeviceName", "");
                if (_softwareKey != null)
                {
                    string retornoC = _softwareKey.GetValue("NumericKeyboardDeviceName", string.Empty).ToString();
                    if (retornoC != string.Empty)
                        return retornoC;
                }
                return _userKey.GetValue("NumericKeyboardDeviceName", "").ToString();


            }

            set
            {

                // The setter writes only the machine file, which is checked first on the next
                // read.
                SetMachineValue("NumericKeyboardDeviceName", value);
            }
        }

        public bool PrinterReceiptIsThermical
        {
            get
            {
                // Machine-file value, false when unset.
                return (bool)GetMachineValue("PrinterReceiptIsThermical", false);
            }
            set
            {
                SetMachineValue("PrinterReceiptIsThermical", value);
            }
        }

        public bool IsFirebirdEmbedded
        {
            // Per-user registry value that reads false when missing. Unlike the printer and
            // database settings around it, it is not in the machine file.
            get { return Convert.ToBoolean(_userKey.GetValue("IsFirebirdEmbedded", false)); }
            set { _userKey.SetValue("IsFirebirdEmbedded", value); }
        }

        public bool PrinterFicheIsThermical
        {
            get
            {
                // Machine-file value, false when unset.
                return (bool)GetMachineValue("PrinterFicheIsThermical", false);
            }
            set
            {
                SetMachineValue("PrinterFicheIsThermical", value);
            }
        }

        /// <summary>
        /// Checks the machine file, then a non-empty machine-hive value, then the user key's value
        /// named "PrinterName". That last name is shared with PrinterReceiptName, so with no other
        /// source both printers resolve to the same name.
        /// </summary>
        public string PrinterFicheName
        {
            get
            {
                if (GetMachineValue("PrinterFicheName", null) != null)
                    return (string)GetMachineValue("PrinterFicheName", "");

                if (_softwareKey != null)
                {
                    string retornoC = _softwareKey.GetValue("PrinterFicheName", string.Empty).ToString();
                    if (retornoC != string.Empty)
                        return retornoC;
                }
                return _userKey.GetValue("PrinterName", "").ToString();
            }


            set
            {
                SetMachineValue("PrinterFicheName", value);
            }
        }

        /// <summary>
        /// Same chain as PrinterFicheName, ending at the same shared "PrinterName" value in the
        /// user key.
        /// </summary>
        public string PrinterReceiptName
        {
            get
            {
                if (GetMachineValue("PrinterReceiptName", null) != null)
                    return (string)GetMachineValue("PrinterReceiptName", "");

                if (_softwareKey != null)
                {
                    string retornoC = _softwareKey.GetValue("PrinterReceiptName", string.Empty).ToString();
                    if (retornoC != string.Empty)
                        return retornoC;
                }
                return _userKey.GetValue("PrinterName", "").ToString();
            }
            set
            {

                SetMachineValue("PrinterReceiptName", value);
            }
        }

        /// <summary>
        /// Checks the machine file, then the machine-hive value, then the user key's
        /// "EndDocLineFeed", which is shared with the receipt printer. It reads 0 when all are
        /// absent.
        /// </summary>
        public int PrinterFicheEndDocLineFeed
        {
            get
            {
                if (GetMachineValue("PrinterFicheEndDocLineFeed", null) != null)
                    return (int)GetMachineValue("PrinterFicheEndDocLineFeed", 0);
                if (_softwareKey != null)
                {
                    var regValue = _softwareKey.GetValue("PrinterFicheEndDocLineFeed");
                    if (regValue != null)
                    {
                        return Convert.ToInt32(regValue);
                    }
                }
                return Convert.ToInt32(_userKey.GetValue("EndDocLineFeed", 0));
            }


            set
            {
                SetMachineValue("PrinterFicheEndDocLineFeed", value);
            }
        }
        /// <summary>
        /// Same chain as the fiche printer, ending at the same shared "EndDocLineFeed" value.
        /// </summary>
        public int PrinterReceiptEndDocLineFeed
        {
            get
            {
                if (GetMachineValue("PrinterReceiptEndDocLineFeed", null) != null)
                    return (int)GetMachineValue("PrinterReceiptEndDocLineFeed", 0);
                if (_softwareKey != null)
                {
                    var regValue = _softwareKey.GetValue("PrinterReceiptEndDocLineFeed");
                    if (regValue != null)
                    {
                        return Convert.ToInt32(regValue);
                    }
                }
                return Convert.ToInt32(_userKey.GetValue("EndDocLineFeed", 0));
            }

            set
            {
                SetMachineValue("PrinterReceiptEndDocLineFeed", value);
            }
        }

        /// <summary>
        /// Machine file only. It is empty when unset.
        /// </summary>
        public string DatabaseServerAddress
        {
            get
            {
                if (GetMachineValue("DatabaseServerAddress", null) != null)
                    return (string)GetMachineValue("DatabaseServerAddress", "");
                return string.Empty;
            }
            set
            {
                SetMachineValue("DatabaseServerAddress", value);
            }
        }

        /// <summary>
        /// Stored as "1" or "0" instead of "True" or "False".
        /// </summary>
        public bool ShowTopDataWindow
        {
            get
            {
                string valueStr = GetValue("ShowTopDataWindow", "");
                // The text passes through Convert.ToInt16 and then Convert.ToBoolean: "1" gives
                // true and "0" gives false. Text such as "True" throws FormatException at the
                // Int16 step.
                bool retorno = valueStr != string.Empty ? Convert.ToBoolean(Convert.ToInt16(valueStr)) : false;
                return retorno;
            }
            set
            {
                SetValue("ShowTopDataWindow", value ? "1" : "0");
            }
        }

        /// <summary>
        /// Raw text, empty when unset.
        /// </summary>
        public string ReceiptSpecificFineText
        {
            get { return GetValue("ReceiptSpecificFineText", ""); }
            set { SetValue("ReceiptSpecificFineText", value); }
        }

        /// <summary>
        /// When the value is empty, it falls back to the machine's DNS host name and stores that,
        /// so later reads return the stored name even after a rename. Before the cache starts,
        /// SetValue stores nothing, so each read looks the name up again.
        /// </summary>
        public string RemoteServerAddress
        {
            get
            {
                string value = GetValue("RemoteServerAddress", "");
                if (value == string.Empty)
                {
                    value = Dns.GetHostName();
                    SetValue("RemoteServerAddress", value);
                }
                return value;
            }
            set { SetValue("RemoteServerAddress", value); }
        }

        /// <summary>
        /// Same fill-on-first-read rule as RemoteServerAddress, with the local host name as the
        /// value.
        /// </summary>
        public string BackgroudServers
        {
            get
            {
                string value = GetValue("BackgroudServers", "");
                if (value == string.Empty)
                {
                    value = Dns.GetHostName();
                    SetValue("BackgroudServers", value);
                }
                return value;
            }
            set { SetValue("BackgroudServers", value); }
        }

        public string Mail
        {
            get
            {
                string valueStr = GetValue("Mail", "");
                // Both branches give the stored text: empty stays empty, and anything else is
                // returned unchanged.
                string retorno = valueStr != string.Empty ? Convert.ToString(valueStr) : string.Empty;
                return retorno;
            }
            set { SetValue("Mail", value); }
        }

        public string Password
        {
            get
            {
                string valueStr = GetValue("Password", "");
                // Both branches return the stored text, or an empty string when unset.
                return (valueStr != string.Empty) ? (Convert.ToString(valueStr)) : (string.Empty);
            }
            set { SetValue("Password", value); }
        }

        public string Smtp
        {
            get
            {
                string valueStr = GetValue("Smtp", "");
                // Both branches return the stored text, or an empty string when unset.
                return (valueStr != String.Empty) ? (Convert.ToString(valueStr)) : (string.Empty);
            }
            set { SetValue("Smtp", value); }
        }

        /// <summary>
        /// Address of the GetNet card API; empty keeps GetNetTef's own default.
        /// </summary>
        public string UrlApiGetnet
        {
            get { return GetValue("UrlApiGetnet", ""); }
            set { SetValue("UrlApiGetnet", value); }
        }

        /// <summary>
        /// Empty default text passed with 0 to DataConvert.ToInt32.
        /// </summary>
        public int DoublePassTime
        {
            get { return DataConvert.ToInt32(GetValue("DoublePassTime", ""), 0); }
            set { SetValue("DoublePassTime", value.ToString()); }
        }

        /// <summary>
        /// Empty default text passed with 0 to DataConvert.ToInt32.
        /// </summary>
        public int DefaultPersonAccessControlMode
        {
            get { return DataConvert.ToInt32(GetValue("DefaultPersonAccessControlMode", ""), 0); }
            set { SetValue("DefaultPersonAccessControlMode", value.ToString()); }
        }


        /// <summary>
        /// Reads 587, the usual mail submission port, when unset. The setter writes
        /// invariant-culture digits.
        /// </summary>
        public int SmtpPort
        {
            get
            {
                string valueStr = GetValue("SmtpPort", "");
                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 587;
            }
            set { SetValue("SmtpPort", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Stored as "1" or "0". Reading goes through Convert.ToInt32 and then Convert.ToBoolean,
        /// so any non-zero whole number is true and "True" throws FormatException.
        /// </summary>
        public bool SmtpEnableSsl
        {
            get
            {
                string valueStr = GetValue("SmtpEnableSsl", "");
                return (valueStr != string.Empty && Convert.ToBoolean(Convert.ToInt32(valueStr)));
            }
            set { SetValue("SmtpEnableSsl", (value) ? "1" : "0"); }
        }

        /// <summary>
        /// Same "1"/"0" storage and parsing as SmtpEnableSsl.
        /// </summary>
        public bool SmtpUseDefaultCredentials
        {
            get
            {
                string valueStr = GetValue("SmtpUseDefaultCredentials", "");
                return (valueStr != string.Empty && Convert.ToBoolean(Convert.ToInt32(valueStr)));
            }
            set { SetValue("SmtpUseDefaultCredentials", (value) ? "1" : "0"); }
        }

        /// <summary>
        /// A value in the settings table wins. Otherwise the "ShowCode" value in the user key's
        /// "Printing" subkey is used, and true is returned when that subkey is missing.
        /// </summary>
        public bool PrintFicheShowCode
        {
            get
            {
                string valueStr = GetValue("PrintFicheShowCode", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                // The subkey is opened read-only on every read that misses the table.
                RegistryKey keyPrinting = _userKey.OpenSubKey("Printing");
                if (keyPrinting == null)
                    return true;
                return Convert.ToBoolean(keyPrinting.GetValue("ShowCode", true));
            }

            set { SetValue("PrintFicheShowCode", value.ToString()); }
        }

        /// <summary>
        /// Same table-then-Printing-subkey chain, using the "ShowExpiration" value there. It
        /// defaults to true.
        /// </summary>
        public bool PrintFicheShowExpiration
        {
            get
            {
                string valueStr = GetValue("PrintFicheShowExpiration", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                RegistryKey keyPrinting = _userKey.OpenSubKey("Printing");
                if (keyPrinting == null)
                    return true;
                return Convert.ToBoolean(keyPrinting.GetValue("ShowExpiration", true));
            }

            set { SetValue("PrintFicheShowExpiration", value.ToString()); }
        }

        /// <summary>
        /// Same chain, using the "ShowInterval" value in the Printing subkey. It defaults to true.
        /// </summary>
        public bool PrintFicheShowInterval
        {
            get
            {
                string valueStr = GetValue("PrintFicheShowInterval", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                RegistryKey keyPrinting = _userKey.OpenSubKey("Printing");
                if (keyPrinting == null)
                    return true;
                return Convert.ToBoolean(keyPrinting.GetValue("ShowInterval", true));

            }

            set { SetValue("PrintFicheShowInterval", value.ToString()); }
        }

        public bool PrintReceiptPaymentMethod
        {
            get
            {
                return true;
            }

            set { }
        }

        /// <summary>
        /// Same chain, using the "ShowLastTraining" value. It defaults to true.
        /// </summary>
        public bool PrintFicheShowLastTraining
        {
            get
            {
                string valueStr = GetValue("PrintFicheShowLastTraining", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                RegistryKey keyPrinting = _userKey.OpenSubKey("Printing");
                if (keyPrinting == null)
                    return true;
                return Convert.ToBoolean(keyPrinting.GetValue("ShowLastTraining", true));
            }

            set { SetValue("PrintFicheShowLastTraining", value.ToString()); }
        }

        public bool PrintFicheShowMuscleGroup
        {
            get
            {
                string valueStr = GetValue("PrintFicheShowMuscleGroup", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                RegistryKey keyPrinting = _userKey.OpenSubKey("Printing");
                // The || form returns true for a missing subkey and reads "ShowMuscleGroup"
                // otherwise, which matches the if-form of its neighbours.
                return keyPrinting == null || Convert.ToBoolean(keyPrinting.GetValue("ShowMuscleGroup", true));
            }

            set { SetValue("PrintFicheShowMuscleGroup", value.ToString()); }
        }

        public bool PrintFicheShowJoinExercises
        {
            get
            {
                string valueStr = GetValue("PrintFicheShowJoinExercises", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                RegistryKey keyPrinting = _userKey.OpenSubKey("Printing");
                // Here the legacy value inside Printing carries the property's own name, unlike
                // the shorter names used by its neighbours.
                return keyPrinting == null || Convert.ToBoolean(keyPrinting.GetValue("PrintFicheShowJoinExercises", true));
            }

            set { SetValue("PrintFicheShowJoinExercises", value.ToString()); }
        }

        public bool PrintFicheNumber
        {
            get
            {
                string valueStr = GetValue("PrintFicheNumber", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                RegistryKey keyPrinting = _userKey.OpenSubKey("Printing");
                // A missing Printing subkey gives true, while a present subkey without
                // "FicheNumber" gives false.
                return keyPrinting == null || Convert.ToBoolean(keyPrinting.GetValue("FicheNumber", false));
            }

            set { SetValue("PrintFicheNumber", value.ToString()); }
        }

        public bool PrintFicheShowName
        {
            get
            {
                string valueStr = GetValue("PrintFicheShowName", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                RegistryKey keyPrinting = _userKey.OpenSubKey("Printing");
                // Missing subkey or missing "ShowName" value: both read true.
                return keyPrinting == null || Convert.ToBoolean(keyPrinting.GetValue("ShowName", true));
            }

            set { SetValue("PrintFicheShowName", value.ToString()); }
        }

        public bool PrintFicheShowTeacher
        {
            get
            {
                string valueStr = GetValue("PrintFicheShowTeacher", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                RegistryKey keyPrinting = _userKey.OpenSubKey("Printing");
                // Missing subkey or missing "ShowTeacher" value: both read true.
                return keyPrinting == null || Convert.ToBoolean(keyPrinting.GetValue("ShowTeacher", true));
            }

            set { SetValue("PrintFicheShowTeacher", value.ToString()); }
        }

        public bool PrintFicheShowTraining
        {
            get
            {
                string valueStr = GetValue("PrintFicheShowTraining", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                RegistryKey keyPrinting = _userKey.OpenSubKey("Printing");
                // Missing subkey or missing "ShowTraining" value: both read true.
                return keyPrinting == null || Convert.ToBoolean(keyPrinting.GetValue("ShowTraining", true));
            }

            set { SetValue("PrintFicheShowTraining", value.ToString()); }
        }

        public bool PrintFicheShowSessionCount
        {
            get
            {
                string valueStr = GetValue("PrintFicheShowSessionCount", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);

                RegistryKey keyPrinting = _userKey.OpenSubKey("Printing");
                // The && form gives false when the subkey is missing and reads "ShowSessionCount"
                // otherwise, which also defaults to false.
                return keyPrinting != null && Convert.ToBoolean(keyPrinting.GetValue("ShowSessionCount", false));
            }

            set { SetValue("PrintFicheShowSessionCount", value.ToString()); }
        }

        public int PrintFicheExerciseLineBreaks
        {
            get
            {
                string valueStr = GetValue("PrintFicheExerciseLineBreaks", "");
                // Stored text is converted with the To<int> extension.
                if (valueStr != string.Empty)
                    return valueStr.To<int>();
                RegistryKey keyPrinting = _userKey.OpenSubKey("Printing");
                // Stays 0 when the Printing subkey is missing.
                int retorno = 0;
                if (keyPrinting != null)
                    retorno = keyPrinting.GetValue("ExerciseLineBreaks", 0).To<int>();
                return retorno;
            }

            set { SetValue("PrintFicheExerciseLineBreaks", value.ToString()); }
        }

        public int PrintFicheJoinedExerciseLineBreaks
        {
            // Default text "0", passed with 0 to DataConvert.ToInt32.
            get { return DataConvert.ToInt32(GetValue("PrintFicheJoinedExerciseLineBreaks", "0"), 0); }
            set { SetValue("PrintFicheJoinedExerciseLineBreaks", value.ToString()); }
        }

        public string PrintFicheCharLineSeparator
        {
            get
            {
                // Absent reads as a single space. A stored empty string comes back empty, not as
                // the space.
                return GetValue("PrintFicheCharLineSeparator", " ");
            }

            set { SetValue("PrintFicheCharLineSeparator", value); }
        }

        public int PrintFicheColumns
        {
            // Machine-file value unboxed as int, 50 when unset.
            get { return (int)GetMachineValue("PrintFicheColumns", 50); }

            set { SetMachineValue("PrintFicheColumns", value); }
        }

        /// <summary>
        /// Checks the table first, then "ViewPersonalInfoInBodyBuilder" in the user key's
        /// "Profiles" subkey, then true.
        /// </summary>
        public bool ViewPersonalInfoInBodyBuilder
        {
            get
            {
                string valueStr = GetValue("ViewPersonalInfoInBodyBuilder", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                RegistryKey keyProfile = _userKey.OpenSubKey("Profiles");
                bool retorno = true;
                if (keyProfile != null)
                    retorno = Convert.ToBoolean(keyProfile.GetValue("ViewPersonalInfoInBodyBuilder", true));
                return retorno;
            }

            set { SetValue("ViewPersonalInfoInBodyBuilder", value.ToString()); }
        }

        #endregion


        #region Registry

        /// <summary>
        /// Reads 5 when unset. The setter writes invariant-culture digits.
        /// </summary>
        public int FineDay
        {
            get
            {
                string valueStr = GetValue("FineDay", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 5;
            }

            set { SetValue("FineDay", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Reads 0 when unset.
        /// </summary>
        public int ParcelRulesType
        {
            get
            {
                string valueStr = GetValue("ParcelRulesType", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("ParcelRulesType", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Reads 0 when unset.
        /// </summary>
        public int LatePaymentDays
        {
            get
            {
                string valueStr = GetValue("LatePaymentDays", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("LatePaymentDays", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// A whole-number value that reads 0 when unset. Fractional text would make Convert.ToInt32
        /// throw FormatException.
        /// </summary>
        public int FineValue
        {
            get
            {
                string valueStr = GetValue("FineValue", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("FineValue", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Reads 0 when unset.
        /// </summary>
        public int StartPupilSchemeDay
        {

            get
            {
                string valueStr = GetValue("StartPupilSchemeDay", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }
            set { SetValue("StartPupilSchemeDay", value.ToString()); }
        }

        /// <summary>
        /// Reads 0 when unset.
        /// </summary>
        public int UseStartPupilSchemeDayWhen
        {
            get
            {
                string valueStr = GetValue("UseStartPupilSchemeDayWhen", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }
            set { SetValue("UseStartPupilSchemeDayWhen", value.ToString()); }
        }

        /// <summary>
        /// Reads 30 when unset.
        /// </summary>
        public int InactivationThreshold
        {
            get
            {
                string valueStr = GetValue("InactivationThreshold", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 30;
            }

            set { SetValue("InactivationThreshold", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Returns the stored activity id. When none is stored, it finds or creates the activity
        /// and stores the id, so this getter can write to the database.
        /// </summary>
        public long BodyBuilderMainActivityId
        {
            get
            {
                string valueStr = GetValue("BodyBuilderMainActivityId", "");
                long retorno = valueStr != string.Empty ? Convert.ToInt64(valueStr) : 0;
                // A stored 0 is handled the same way as a missing key.
                if (retorno == 0)
                {
                    Activity a = new Activity();
                    // The lookup runs only when the freshly built Activity's Id is not positive.
                    if (a.Id <= 0)
                    {
                        var _act = Activity.SelectByName("Musculação");
                        // The first match wins. Its id is stored so that later reads return it
                        // without querying again.
                        if (_act.Count > 0)
                        {
                            SetValue("BodyBuilderMainActivityId", _act[0].Id.ToString());
                            retorno = _act[0].Id;
                        }

                        // When no match with a positive id exists, a new Activity with that name
                        // is inserted, and the id it gets is stored and returned.
                        if (retorno <= 0)
                        {
                            a.Name = "Musculação";
                            a.Insert();
                            SetValue("BodyBuilderMainActivityId", a.Id.ToString());
                            retorno = a.Id;
                        }
                    }
                }

                return retorno;
            }

            set { SetValue("BodyBuilderMainActivityId", value.ToString()); }
        }

        /// <summary>
        /// Reads 10 when unset.
        /// </summary>
        public int ReserveEnroll
        {
            get
            {
                string valueStr = GetValue("ReserveEnroll", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 10;
            }

            set { SetValue("ReserveEnroll", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Reads 1000 when unset.
        /// </summary>
        public long InitialPupilCode
        {
            get
            {
                string valueStr = GetValue("InitialPupilCode", "");

                return (valueStr != string.Empty) ? Convert.ToInt64(valueStr) : 1000;
            }

            set { SetValue("InitialPupilCode", value.ToString()); }
        }

        /// <summary>
        /// Reads 50000 when unset.
        /// </summary>
        public long InitialEmployeeCode
        {
            get
            {
                string valueStr = GetValue("InitialEmployeeCode", "");

                return (valueStr != string.Empty) ? Convert.ToInt64(valueStr) : 50000;
            }

            set { SetValue("InitialEmployeeCode", value.ToString()); }
        }

        /// <summary>
        /// Reads 1 when unset.
        /// </summary>
        public int FixDisctrictCount
        {
            get
            {
                string valueStr = GetValue("FixDisctrictCount", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 1;
            }

            set { SetValue("FixDisctrictCount", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool FixedPayDate
        {
            get
            {
                // Absent reads as "false". Stored text must be boolean text, because
                // Convert.ToBoolean throws on anything else, including an empty string.
                return Convert.ToBoolean(GetValue("FixedPayDate", "false"));
            }

            set
            {
                SetValue("FixedPayDate", value.ToString());
            }
        }

        /// <summary>
        /// A long that reads 0 when unset.
        /// </summary>
        public long ExcessVacancies
        {
            get
            {
                string valueStr = GetValue("ExcessVacancies", "");

                return (valueStr != string.Empty) ? Convert.ToInt64(valueStr) : 0;
            }

            set { SetValue("ExcessVacancies", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public string TurnstileServerAddress
        {
            get
            {
                string valueStr = GetValue("TurnstileServerAddress", "");

                // string.ToString with a format provider returns the same string, so this gives
                // back the stored text or an empty string.
                return (valueStr != string.Empty) ? (valueStr.ToString(CultureInfo.InvariantCulture)) : (string.Empty);
            }

            set { SetValue("TurnstileServerAddress", value); }
        }

        /// <summary>
        /// Empty text reads true, so this is on until "False" is stored.
        /// </summary>
        public bool CloseCashierDaily
        {
            get
            {
                string valueStr = GetValue("CloseCashierDaily", "");

                return valueStr == string.Empty || Convert.ToBoolean(valueStr);
            }

            set { SetValue("CloseCashierDaily", value.ToString()); }
        }

        /// <summary>
        /// An empty string reads false.
        /// </summary>
        public bool PaymentAutomaticAddMoneyAccount
        {
            get
            {
                string valueStr = GetValue("PaymentAutomaticAddMoneyAccount", "");

                return (valueStr != string.Empty && Convert.ToBoolean(valueStr));
            }

            set { SetValue("PaymentAutomaticAddMoneyAccount", value.ToString()); }
        }

        /// <summary>
        /// The stored value is parsed as a double with the invariant culture, matching the setter.
        /// </summary>
        public double TurnstileMinutesTolerance
        {
            get
            {
                string valueStr = GetValue("TurnstileMinutesTolerance", "");

                return (valueStr != string.Empty) ? Convert.ToDouble(valueStr, CultureInfo.InvariantCulture) : 0;
            }

            set { SetValue("TurnstileMinutesTolerance", value.ToString(CultureInfo.InvariantCulture)); }
        }
        /// <summary>
        /// Parsed with the invariant culture like the setter writes it. It reads 0 when unset.
        /// </summary>
        public double TurnstileFinalMinutesTolerance
        {
            get
            {
                string valueStr = GetValue("TurnstileFinalMinutesTolerance", "");

                return (valueStr != string.Empty) ? Convert.ToDouble(valueStr, CultureInfo.InvariantCulture) : 0;
            }

            set { SetValue("TurnstileFinalMinutesTolerance", value.ToString(CultureInfo.InvariantCulture)); }
        }
        /// <summary>
        /// Reads 10 when the text is null or empty.
        /// </summary>
        public double TurnstilePupilSchemeTolerance
        {
            get
            {
                string valueStr = GetValue("TurnstilePupilSchemeTolerance", "");

                return (!string.IsNullOrEmpty(valueStr)) ? Convert.ToInt64(valueStr) : 10;
            }

            set { SetValue("TurnstilePupilSchemeTolerance", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// bool.ToString with a provider still writes "True" or "False". Empty reads false.
        /// </summary>
        public bool BlockChangePupilsInBodyBuilder
        {
            get
            {
                string valueStr = GetValue("BlockChangePupilsInBodyBuilder", "");

                return (!string.IsNullOrEmpty(valueStr) && Convert.ToBoolean(valueStr));
            }

            set { SetValue("BlockChangePupilsInBodyBuilder", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Empty reads false.
        /// </summary>
        public bool ChashierReportShowReceipt
        {
            get
            {
                string valueStr = GetValue("ChashierReportShowReceipt", "");

                return (!string.IsNullOrEmpty(valueStr) && Convert.ToBoolean(valueStr));
            }

            set { SetValue("ChashierReportShowReceipt", value.ToString()); }
        }

        public bool EnablePupilAutoTasks
        {
            get
            {
                return true;
            }

            set { SetValue("EnablePupilAutoTasks", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Empty reads true.
        /// </summary>
        public bool ReportPresenceGroupByCode
        {
            get
            {
                string valueStr = GetValue("ReportPresenceGroupByCode", "");

                return (string.IsNullOrEmpty(valueStr) || Convert.ToBoolean(valueStr));
            }

            set { SetValue("ReportPresenceGroupByCode", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool ReportPresenceAccord
        {
            get
            {
                string valueStr = GetValue("ReportPresenceAccord", "");

                // Passes the raw text to DataConvert.ToBoolean with false.
                return DataConvert.ToBoolean(valueStr, false);
            }

            set { SetValue("ReportPresenceAccord", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Reads 15 when unset.
        /// </summary>
        public int ReportPresenceLines
        {
            get
            {
                string valueStr = GetValue("ReportPresenceLines", "");

                return (string.IsNullOrEmpty(valueStr)) ? 15 : Convert.ToInt32(valueStr);
            }

            set { SetValue("ReportPresenceLines", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Reads 0 when unset.
        /// </summary>
        public int ReportPresenceVoidLines
        {
            get
            {
                string valueStr = GetValue("ReportPresenceVoidLines", "");

                return (string.IsNullOrEmpty(valueStr)) ? 0 : Convert.ToInt32(valueStr);
            }

            set { SetValue("ReportPresenceVoidLines", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public int ReportClassesToBreakPage
        {
            get
            {
                // An absent key reads 1 through the default text, while a stored empty string
                // reads 0.
                string valueStr = GetValue("ReportClassesToBreakPage", "1");

                return (string.IsNullOrEmpty(valueStr)) ? 0 : Convert.ToInt32(valueStr);
            }

            set { SetValue("ReportClassesToBreakPage", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public int ReportCharsPupilNameToBreakLine
        {
            get
            {
                // An absent key and a stored empty string both end at 30: the first through the
                // default text, the second through the branch below.
                string valueStr = GetValue("ReportCharsPupilNameToBreakLine", "30");

                return (string.IsNullOrEmpty(valueStr)) ? 30 : DataConvert.ToInt32(valueStr, 0);
            }

            set { SetValue("ReportCharsPupilNameToBreakLine", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Empty reads false.
        /// </summary>
        public bool ReportPresencePay
        {
            get
            {
                string valueStr = GetValue("ReportPresencePay", "");

                return (!string.IsNullOrEmpty(valueStr) && Convert.ToBoolean(valueStr));
            }

            set { SetValue("ReportPresencePay", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Empty default text goes to DataConvert.ToBoolean.
        /// </summary>
        public bool BlockPersonWithPendencies
        {
            get
            {
                return DataConvert.ToBoolean(GetValue("BlockPersonWithPendencies", ""));
            }

            set { SetValue("BlockPersonWithPendencies", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Empty reads false. The other report flags below, up to the box setting, follow the same
        /// rule.
        /// </summary>
        public bool ReportPresenceBarCode
        {
            get
            {
                string valueStr = GetValue("ReportPresenceBarCode", "");

                return (!string.IsNullOrEmpty(valueStr) && Convert.ToBoolean(valueStr));
            }

            set { SetValue("ReportPresenceBarCode", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool ReportPresenceDayOfWeek
        {
            get
            {
                string valueStr = GetValue("ReportPresenceDayOfWeek", "");

                return (!string.IsNullOrEmpty(valueStr) && Convert.ToBoolean(valueStr));
            }

            set { SetValue("ReportPresenceDayOfWeek", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool ReportPresenceTelephone
        {
            get
            {
                string valueStr = GetValue("ReportPresenceTelephone", "");

                return (!string.IsNullOrEmpty(valueStr) && Convert.ToBoolean(valueStr));
            }

            set { SetValue("ReportPresenceTelephone", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool ReportPresenceDayOfWeekOverDayOfMonth
        {
            get
            {
                string valueStr = GetValue("ReportPresenceDayOfWeekOverDayOfMonth", "");

                return (!string.IsNullOrEmpty(valueStr) && Convert.ToBoolean(valueStr));
            }

            set { SetValue("ReportPresenceDayOfWeekOverDayOfMonth", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool ReportPresenceBirthDate
        {
            get
            {
                string valueStr = GetValue("ReportPresenceBirthDate", "");

                return (!string.IsNullOrEmpty(valueStr) && Convert.ToBoolean(valueStr));
            }

            set { SetValue("ReportPresenceBirthDate", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Empty reads true, unlike the report flags just above.
        /// </summary>
        public bool ReportPresenceBoxShowPupilCode
        {
            get
            {
                string valueStr = GetValue("ReportPresenceBoxShowPupilCode", "");

                return string.IsNullOrEmpty(valueStr) || Convert.ToBoolean(valueStr);
            }

            set { SetValue("ReportPresenceBoxShowPupilCode", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// -100 when not set. Written and parsed with the invariant culture.
        /// </summary>
        public decimal PaymentSettingsInitialDiscountRange
        {
            get
            {
                string valueStr = GetValue("PaymentSettingsInitialDiscountRange", "");

                // Parsed with the invariant culture. An empty value gives the lower bound -100.
                return (string.IsNullOrEmpty(valueStr)) ? (-100) : Convert.ToDecimal(valueStr, CultureInfo.InvariantCulture);
            }

            set { SetValue("PaymentSettingsInitialDiscountRange", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Written and parsed with the invariant culture, so the round trip does not depend on the
        /// machine's regional settings. It reads DateTime.MinValue when unset.
        /// </summary>
        public DateTime LastAbsencesVerifyDate
        {
            get
            {
                string valueStr = GetValue("LastAbsencesVerifyDate", "");

                return string.IsNullOrEmpty(valueStr) ? DateTime.MinValue : DateTime.Parse(valueStr.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }

            set { SetValue("LastAbsencesVerifyDate", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public long LastPaymentRasonVerified
        {
            // Empty default text passed with 0 to DataConvert.ToInt64.
            get { return DataConvert.ToInt64(GetValue("LastPaymentRasonVerified", ""), 0); }

            set { SetValue("LastPaymentRasonVerified", value.ToString()); }
        }

        /// <summary>
        /// Reads 100 when unset. With the initial range at -100, an unconfigured range runs from
        /// -100 to 100.
        /// </summary>
        public decimal PaymentSettingsFinalDiscountRange
        {
            get
            {
                string valueStr = GetValue("PaymentSettingsFinalDiscountRange", "");

                return (string.IsNullOrEmpty(valueStr)) ? 100 : Convert.ToDecimal(valueStr, CultureInfo.InvariantCulture);
            }

            set { SetValue("PaymentSettingsFinalDiscountRange", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Reads 1 when unset.
        /// </summary>
        public decimal MinPlanValue
        {
            get
            {
                string valueStr = GetValue("MinPlanValue", "");

                return (string.IsNullOrEmpty(valueStr)) ? 1 : Convert.ToDecimal(valueStr);
            }

            set { SetValue("MinPlanValue", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Empty reads true. The grouping, ordering, phone and e-mail flags below share this rule.
        /// </summary>
        public bool BirthdayReportHasGroupingCriterion
        {
            get
            {
                string valueStr = GetValue("BirthdayReportHasGroupingCriterion", "");

                return (string.IsNullOrEmpty(valueStr) || Convert.ToBoolean(valueStr));
            }

            set { SetValue("BirthdayReportHasGroupingCriterion", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool BirthdayReportHasOrderingCriterion
        {
            get
            {
                string valueStr = GetValue("BirthdayReportHasOrderingCriterion", "");

                return (string.IsNullOrEmpty(valueStr) || Convert.ToBoolean(valueStr));
            }

            set { SetValue("BirthdayReportHasOrderingCriterion", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool BirthdayReportHasPhoneNumber
        {
            get
            {
                string valueStr = GetValue("BirthdayReportHasPhoneNumber", "");

                return (string.IsNullOrEmpty(valueStr) || Convert.ToBoolean(valueStr));
            }

            set { SetValue("BirthdayReportHasPhoneNumber", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool BirthdayReportHasEmail
        {
            get
            {
                string valueStr = GetValue("BirthdayReportHasEmail", "");

                return (string.IsNullOrEmpty(valueStr) || Convert.ToBoolean(valueStr));
            }

            set { SetValue("BirthdayReportHasEmail", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Reads 0 when unset. The ordering and exhibition criteria below share this rule.
        /// </summary>
        public int BirthdayReportGroupingCriterion
        {
            get
            {
                string valueStr = GetValue("BirthdayReportGroupingCriterion", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("BirthdayReportGroupingCriterion", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public int BirthdayReportOrderingCriterion
        {
            get
            {
                string valueStr = GetValue("BirthdayReportOrderingCriterion", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("BirthdayReportOrderingCriterion", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public int BirthdayReportBirthdateExhibitionCriterion
        {
            get
            {
                string valueStr = GetValue("BirthdayReportBirthdateExhibitionCriterion", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("BirthdayReportBirthdateExhibitionCriterion", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Empty reads true. The schedule, room, activity, level, days and code flags below share
        /// this rule.
        /// </summary>
        public bool BirthdayReportShowSchedule
        {
            get
            {
                string valueStr = GetValue("BirthdayReportShowSchedule", "");

                return (string.IsNullOrEmpty(valueStr) || Convert.ToBoolean(valueStr));
            }

            set { SetValue("BirthdayReportShowSchedule", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool BirthdayReportShowRoom
        {
            get
            {
                string valueStr = GetValue("BirthdayReportShowRoom", "");

                return (string.IsNullOrEmpty(valueStr) || Convert.ToBoolean(valueStr));
            }

            set { SetValue("BirthdayReportShowRoom", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool BirthdayReportShowActivity
        {
            get
            {
                string valueStr = GetValue("BirthdayReportShowActivity", "");

                return (string.IsNullOrEmpty(valueStr) || Convert.ToBoolean(valueStr));
            }

            set { SetValue("BirthdayReportShowActivity", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool BirthdayReportShowLevel
        {
            get
            {
                string valueStr = GetValue("BirthdayReportShowLevel", "");

                return (string.IsNullOrEmpty(valueStr) || Convert.ToBoolean(valueStr));
            }

            set { SetValue("BirthdayReportShowLevel", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool BirthdayReportShowDays
        {
            get
            {
                string valueStr = GetValue("BirthdayReportShowDays", "");

                return (string.IsNullOrEmpty(valueStr) || Convert.ToBoolean(valueStr));
            }

            set { SetValue("BirthdayReportShowDays", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool BirthdayReportShowPupilCode
        {
            get
            {
                string valueStr = GetValue("BirthdayReportShowPupilCode", "");

                return (string.IsNullOrEmpty(valueStr) || Convert.ToBoolean(valueStr));
            }

            set { SetValue("BirthdayReportShowPupilCode", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool UseTicketSale
        {
            get
            {
                // Empty default text passed with false to DataConvert.ToBoolean.
                return DataConvert.ToBoolean(GetValue("UseTicketSale", ""), false);
            }
            set
            {
                SetValue("UseTicketSale", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Reads 0 when unset. The two day counts below share this rule.
        /// </summary>
        public int MissingDaysToSendEmail
        {
            get
            {
                string valueStr = GetValue("MissingDaysToSendEmail", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("MissingDaysToSendEmail", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public int MissingDaysExpirationNoticeToSendEmail
        {
            get
            {
                string valueStr = GetValue("MissingDaysExpirationNoticeToSendEmail", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("MissingDaysExpirationNoticeToSendEmail", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public int MissingDaysExaminationCloseToMaturity
        {
            get
            {
                string valueStr = GetValue("MissingDaysExaminationCloseToMaturity", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("MissingDaysExaminationCloseToMaturity", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Both branches return the stored text, or an empty string when unset. The subjects and
        /// addresses that follow use the same pattern.
        /// </summary>
        public string MissingMailSubject
        {
            get
            {
                string valueStr = GetValue("MissingMailSubject", "");

                return (valueStr != string.Empty) ? (Convert.ToString(valueStr)) : (string.Empty);
            }

            set { SetValue("MissingMailSubject", value); }
        }

        public string PupilBirthdayMailSubject
        {
            get
            {
                string valueStr = GetValue("PupilBirthdayMailSubject", "");

                return (valueStr != string.Empty) ? (Convert.ToString(valueStr)) : (string.Empty);
            }

            set { SetValue("PupilBirthdayMailSubject", value); }
        }

        /// <summary>
        /// Returned as raw text, not parsed into an order here.
        /// </summary>
        public string ChashierReportOrderBy
        {
            get
            {
                string valueStr = GetValue("ChashierReportOrderBy", "");

                return (valueStr != string.Empty) ? (Convert.ToString(valueStr)) : (string.Empty);
            }

            set { SetValue("ChashierReportOrderBy", value); }
        }

        public string NewPupilMailSubject
        {
            get
            {
                string valueStr = GetValue("NewPupilMailSubject", "");

                return (valueStr != string.Empty) ? (Convert.ToString(valueStr)) : (string.Empty);
            }

            set { SetValue("NewPupilMailSubject", value); }
        }

        public string ExpirationNoticeMailSubject
        {
            get
            {
                string valueStr = GetValue("ExpirationNoticeMailSubject", "");

                return (valueStr != string.Empty) ? (Convert.ToString(valueStr)) : (string.Empty);
            }

            set { SetValue("ExpirationNoticeMailSubject", value); }
        }

        public string ExaminationNoticeMailSubject
        {
            get
            {
                string valueStr = GetValue("ExaminationNoticeMailSubject", "");

                return (valueStr != string.Empty) ? (Convert.ToString(valueStr)) : (string.Empty);
            }

            set { SetValue("ExaminationNoticeMailSubject", value); }
        }

        public string MissingMailOtherAddress
        {
            get
            {
                string valueStr = GetValue("MissingMailOtherAddress", "");

                return (valueStr != string.Empty) ? (Convert.ToString(valueStr)) : (string.Empty);
            }

            set { SetValue("MissingMailOtherAddress", value); }
        }

        public string PupilBirthdayOtherAddress
        {
            get
            {
                string valueStr = GetValue("PupilBirthdayOtherAddress", "");

                return (valueStr != string.Empty) ? (Convert.ToString(valueStr)) : (string.Empty);
            }

            set { SetValue("PupilBirthdayOtherAddress", value); }
        }

        public string NewPupilOtherAddress
        {
            get
            {
                string valueStr = GetValue("NewPupilOtherAddress", "");

                return (valueStr != string.Empty) ? (Convert.ToString(valueStr)) : (string.Empty);
            }

            set { SetValue("NewPupilOtherAddress", value); }
        }

        public string NoticeExpirationMailOtherAddress
        {
            get
            {
                string valueStr = GetValue("NoticeExpirationMailOtherAddress", "");

                return (valueStr != string.Empty) ? (Convert.ToString(valueStr)) : (string.Empty);
            }

            set { SetValue("NoticeExpirationMailOtherAddress", value); }
        }

        public string NoticeExaminationMailOtherAddress
        {
            get
            {
                string valueStr = GetValue("NoticeExaminationMailOtherAddress", "");

                return (valueStr != string.Empty) ? (Convert.ToString(valueStr)) : (string.Empty);
            }

            set { SetValue("NoticeExaminationMailOtherAddress", value); }
        }

        public decimal NoticeExpirationMailMinFidelity
        {
            get
            {
                // An absent key sends "-1" to DataConvert.ToDecimal along with 0 and int.MaxValue,
                // while a stored empty string reads -1.
                string valueStr = GetValue("NoticeExpirationMailMinFidelity", "-1");

                return (valueStr != string.Empty) ? DataConvert.ToDecimal(valueStr, 0, int.MaxValue) : -1;
            }

            set { SetValue("NoticeExpirationMailMinFidelity", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Reads 0 when unset. The notice and mail settings below share this rule.
        /// </summary>
        public int MissingPupilMailSetting
        {
            get
            {
                string valueStr = GetValue("MissingPupilMailSetting", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("MissingPupilMailSetting", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public int NoticeExpirationMailSetting
        {
            get
            {
                string valueStr = GetValue("NoticeExpirationMailSetting", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("NoticeExpirationMailSetting", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public int NoticeExaminationMailSetting
        {
            get
            {
                string valueStr = GetValue("NoticeExaminationMailSetting", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("NoticeExaminationMailSetting", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool UseRemoteServerService
        {

            get
            {
                string valueStr = GetValue("UseRemoteServerService", "");

                // Empty reads false. Other text must be boolean text.
                return (valueStr != string.Empty) ? Convert.ToBoolean(valueStr) : false;
            }

            set { SetValue("UseRemoteServerService", value.ToString()); }
        }

        public int PupilBirhtdayMailSetting
        {

            get
            {
                string valueStr = GetValue("PupilBirhtdayMailSetting", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("PupilBirhtdayMailSetting", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public int NewPupilMailSetting
        {
            get
            {
                string valueStr = GetValue("NewPupilMailSetting", "");

                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("NewPupilMailSetting", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// A value in the table wins. Otherwise the user key's value of the same name is used, and
        /// false when missing. The setter writes only the table, so after a set with the cache
        /// started, the registry value is no longer consulted.
        /// </summary>
        public bool SendAutomaticEmails
        {
            get
            {
                string valueStr = GetValue("SendAutomaticEmails", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                return Convert.ToBoolean(_userKey.GetValue("SendAutomaticEmails", false));
            }

            set { SetValue("SendAutomaticEmails", value.ToString()); }
        }

        /// <summary>
        /// Same table-then-user-key chain as SendAutomaticEmails.
        /// </summary>
        public bool SendExpirationNoticeEmails
        {
            get
            {
                string valueStr = GetValue("SendExpirationNoticeEmails", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                return Convert.ToBoolean(_userKey.GetValue("SendExpirationNoticeEmails", false));
            }

            set { SetValue("SendExpirationNoticeEmails", value.ToString()); }
        }

        /// <summary>
        /// Same table-then-user-key chain, false when both are missing.
        /// </summary>
        public bool SendExaminationCloseToMaturityEmails
        {
            get
            {
                string valueStr = GetValue("SendExaminationCloseToMaturityEmails", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                return Convert.ToBoolean(_userKey.GetValue("SendExaminationCloseToMaturityEmails", false));
            }

            set { SetValue("SendExaminationCloseToMaturityEmails", value.ToString()); }
        }

        /// <summary>
        /// Same table-then-user-key chain, false when both are missing.
        /// </summary>
        public bool SendPupilBirthdayEmails
        {
            get
            {
                string valueStr = GetValue("SendPupilBirthdayEmails", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                return Convert.ToBoolean(_userKey.GetValue("SendPupilBirthdayEmails", false));
            }

            set { SetValue("SendPupilBirthdayEmails", value.ToString()); }
        }

        /// <summary>
        /// Same table-then-user-key chain, false when both are missing.
        /// </summary>
        public bool SendNewPupilEmails
        {
            get
            {
                string valueStr = GetValue("SendNewPupilEmails", "");
                if (valueStr != string.Empty)
                    return Convert.ToBoolean(valueStr);
                return Convert.ToBoolean(_userKey.GetValue("SendNewPupilEmails", false));
            }

            set { SetValue("SendNewPupilEmails", value.ToString()); }
        }

        public bool AutoFamilyMember
        {
            get
            {
                // Empty default text passed with false to DataConvert.ToBoolean.
                return DataConvert.ToBoolean(GetValue("AutoFamilyMember", ""), false);
            }

            set { SetValue("AutoFamilyMember", value.ToString()); }
        }

        public bool FamilyMemberAll
        {
            get
            {
                // Default text "false" passed with false.
                return DataConvert.ToBoolean(GetValue("FamilyMemberAll", "false"), false);
            }

            set { SetValue("FamilyMemberAll", value.ToString()); }
        }

        public string MessageToSendToMissingPupils
        {
            get
            {
                string value = GetValue("MessageToSendToMissingPupils", "");

                // string.ToString with a culture returns the same text, so this yields the stored
                // message or an empty string. The other message templates below behave the same
                // way.
                return (value != string.Empty) ? (value.ToString(CultureInfo.InvariantCulture)) : (string.Empty);
            }

            set { SetValue("MessageToSendToMissingPupils", value); }
        }

        public string MessageToSendToPupilBirthday
        {
            get
            {
                string value = GetValue("MessageToSendToPupilBirthday", "");

                return (value != string.Empty) ? (value.ToString(CultureInfo.InvariantCulture)) : (string.Empty);
            }

            set { SetValue("MessageToSendToPupilBirthday", value); }
        }

        public string MessageToSendToNewPupil
        {
            get
            {
                string value = GetValue("MessageToSendToNewPupil", "");

                return (value != string.Empty) ? (value.ToString(CultureInfo.InvariantCulture)) : (string.Empty);
            }

            set { SetValue("MessageToSendToNewPupil", value); }
        }

        public string MessageToSendToExpiratioNotice
        {
            get
            {
                string value = GetValue("MessageToSendToExpiratioNotice", "");

                return (value != string.Empty) ? (value.ToString(CultureInfo.InvariantCulture)) : (string.Empty);
            }

            set { SetValue("MessageToSendToExpiratioNotice", value); }
        }

        public string MessageToSendToExaminationNotice
        {
            get
            {
                string value = GetValue("MessageToSendToExaminationNotice", "");

                return (value != string.Empty) ? (value.ToString(CultureInfo.InvariantCulture)) : (string.Empty);
            }

            set { SetValue("MessageToSendToExaminationNotice", value); }
        }

        /// <summary>
        /// Has no setter. It is generated on the first read and stored, so later reads return the
        /// same text.
        /// </summary>
        public string DatabaseKey
        {
            get
            {
                string value = GetValue("DatabaseKey", "");
                if (value == string.Empty)
                {
                    // The format puts the parts in the order year, month, hour, minute, second,
                    // day, giving 14 digits. Before the cache starts, SetValue stores nothing and
                    // each read builds a new value.
                    value = DateTime.Now.ToString("yyyyMMHHmmssdd");
                    SetValue("DatabaseKey", value);
                }
                return value;
            }
        }

        public String SpecificationLicenseParams
        {
            get
            {
                // Raw text, empty when unset.
                string value = GetValue("SpecificationLicenseParams", "");
                return value;
            }
            set { SetValue("SpecificationLicenseParams", value); }
        }

        public bool RemoteServerEnable
        {
            get
            {
                string valueStr = GetValue("RemoteServerEnable", "");

                // Stored as "1" or "0". Parsing goes through Convert.ToInt32 and then
                // Convert.ToBoolean, like the SMTP flags.
                return (valueStr != string.Empty && Convert.ToBoolean(Convert.ToInt32(valueStr)));
            }

            set { SetValue("RemoteServerEnable", (value) ? "1" : "0"); }
        }

        public string RemoteServerPort
        {
            get
            {
                // An empty value returns "8036" without storing it, unlike RemoteServerAddress,
                // which stores its fallback.
                string value = GetValue("RemoteServerPort", "");
                if (value == string.Empty)
                    return "8036";
                return value;
            }

            set { SetValue("RemoteServerPort", value); }
        }

        public string ValidatorEmail
        {
            get
            {
                // Raw text, empty when unset.
                return GetValue("ValidatorEmail", "");
            }

            set { SetValue("ValidatorEmail", value); }
        }

        public long CustomerID
        {
            get
            {
                string valueStr = GetValue("CustomerID", "");

                // Reads 0 when unset. Stored text must be a whole number.
                return (valueStr == string.Empty) ? 0 : Convert.ToInt64(valueStr);
            }
            set
            {
                SetValue("CustomerID", value.ToString());
            }
        }

        public long LicenseID
        {
            get
            {
                string valueStr = GetValue("LicenseID", "");

                // Reads 0 when unset. Stored text must be a whole number.
                return (valueStr == string.Empty) ? 0 : Convert.ToInt64(valueStr);
            }
            set
            {
                SetValue("LicenseID", value.ToString());
            }
        }

        public int TimeSessionNormal
        {
            get
            {
                string valueStr = GetValue("TimeSessionNormal", "");

                // Reads 30 * 60 = 1800 when unset.
                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : (30 * 60);
            }
            set
            {
                SetValue("TimeSessionNormal", value.ToString());
            }
        }

        public bool HiddenSundayInPupilSchedule
        {
            get
            {
                string valueStr = GetValue("HiddenSundayInPupilSchedule", "");

                // Empty reads true. Other text must be boolean text.
                var result = valueStr != string.Empty ? Convert.ToBoolean(valueStr) : true;

                return result;
            }
            set
            {
                SetValue("HiddenSundayInPupilSchedule", value.ToString());
            }
        }

        public int TimeSessionCritical
        {
            get
            {
                string valueStr = GetValue("TimeSessionCritical", "");

                // Reads 0 * 60 = 0 when unset.
                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : (0 * 60);
            }
            set
            {
                SetValue("TimeSessionCritical", value.ToString());
            }
        }

        public int TimeAdministratorSessionCritical
        {
            // Default text "600" when absent.
            get { return DataConvert.ToInt32(GetValue("TimeAdministratorSessionCritical", "600"), 0); }
            set { SetValue("TimeAdministratorSessionCritical", value.ToString()); }
        }
        
        public int FineType
        {
            get
            {
                string valueStr = GetValue("FineType", "");

                // Reads 0 when unset.
                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }
            set
            {
                SetValue("FineType", value.ToString());
            }
        }
        
        public int FineMode
        {
            get
            {
                string value = GetValue("FineMode", "");

                // Reads 0 when unset. Stored text must be a whole number.
                return value != string.Empty ? Convert.ToInt32(value) : 0;
            }
            set
            {
                SetValue("FineMode", value.ToString());
            }
        }
        
        public bool ActivatePersonSyncNotOff
        {
            get
            {
                // false.ToString() is "False", the same text the setter writes for false.
                return DataConvert.ToBoolean(GetValue("ActivatePersonSyncNotOff", false.ToString()), false);
            }

            set { SetValue("ActivatePersonSyncNotOff", value.ToString()); }
        }

        public bool ReportHidePersonsWithoutPayment
        {
            get
            {
                // Default text "False" when absent, passed with false.
                return DataConvert.ToBoolean(GetValue("ReportHidePersonsWithoutPayment", false.ToString()), false);
            }

            set { SetValue("ReportHidePersonsWithoutPayment", value.ToString()); }
        }

        public int RelationShipDefaultDaysToReturn
        {
            // Default text "15" when absent.
            get { return DataConvert.ToInt32(GetValue("RelationShipDefaultDaysToReturn", "15"), 0); }
            set { SetValue("RelationShipDefaultDaysToReturn", value.ToString()); }
        }

        public bool DiscriminateContacts
        {
            get
            {
                // Default text "false" when absent.
                return DataConvert.ToBoolean(GetValue("DiscriminateContacts", "false"), false);
            }

            set { SetValue("DiscriminateContacts", value.ToString()); }
        }

        public String ReadyVersionToUpdate
        {
            // The table value wins. When the key is absent, the user key's value becomes
            // GetValue's default, which is also what is returned before the cache starts.
            get { return GetValue("ReadyVersionToUpdate", DataConvert.ToString(_userKey.GetValue("ReadyVersionToUpdate", ""))); }

            set
            {
                // Writes both stores so they agree. Null goes to the registry as an empty string,
                // because RegistryKey.SetValue rejects null.
                SetValue("ReadyVersionToUpdate", value);
                _userKey.SetValue("ReadyVersionToUpdate", value ?? string.Empty);
            }
        }

        public long? ProposedDaysQuestionId
        {
            // Read through DataConvert.ToInt32, so the nullable result comes from an int.
            get { return DataConvert.ToInt32(GetValue("ProposedDaysQuestionId", ""), 0); }
            // Nullable ToString gives an empty string for null, so assigning null stores empty
            // text.
            set { SetValue("ProposedDaysQuestionId", value.ToString()); }
        }

        public bool PrintProposedDaysQuestion
        {
            get
            {
                // Default text "false" when absent.
                return DataConvert.ToBoolean(GetValue("PrintProposedDaysQuestion", "false"), false);
            }

            set { SetValue("PrintProposedDaysQuestion", value.ToString()); }
        }

        public bool CashierReporteOrderByName
        {
            get
            {
                // Default text "False" when absent.
                return DataConvert.ToBoolean(GetValue("CashierReporteOrderByName", false.ToString()), false);
            }

            set { SetValue("CashierReporteOrderByName", value.ToString()); }
        }

        public bool ShowPaymentAlerts
        {
            get
            {
                return DataConvert.ToBoolean(GetValue("ShowPaymentAlerts", "false"), false);
            }

            set { SetValue("ShowPaymentAlerts", value.ToString()); }
        }

        public bool AllowTeacherCommission
        {
            get
            {
                return DataConvert.ToBoolean(GetValue("AllowTeacherCommission", "false"), false);
            }

            set { SetValue("AllowTeacherCommission", value.ToString()); }
        }

        public bool DontAllowPupilPrintConsecutive
        {
            get
            {
                return DataConvert.ToBoolean(GetValue("DontAllowPupilPrintConsecutive", "false"), false);
            }

            set { SetValue("DontAllowPupilPrintConsecutive", value.ToString()); }
        }

        public String LastAcademyLogged
        {
            // Per-user registry value, empty when missing.
            get { return DataConvert.ToString(_userKey.GetValue("LastAcademyLogged", ""), ""); }
            set { _userKey.SetValue("LastAcademyLogged", value); }
        }

        public bool TicketSaleCpfMandatory
        {
            // Default text "false" when absent. The address, trainer and other mandatory flags
            // below share this rule.
            get { return DataConvert.ToBoolean(GetValue("TicketSaleCpfMandatory", "false"), false); }
            set { SetValue("TicketSaleCpfMandatory", value.ToString()); }
        }

        public bool TicketSaleAddressMandatory
        {
            get { return DataConvert.ToBoolean(GetValue("TicketSaleAddressMandatory", "false"), false); }
            set { SetValue("TicketSaleAddressMandatory", value.ToString()); }
        }

        public bool PersonalTrainerCrefMandatory
        {
            get { return DataConvert.ToBoolean(GetValue("PersonalTrainerCrefMandatory", "false"), false); }
            set { SetValue("PersonalTrainerCrefMandatory", value.ToString()); }
        }

        public bool ShowEquipmentContainer
        {
            // Default text "true", so this is on until "False" is stored.
            get { return DataConvert.ToBoolean(GetValue("ShowEquipmentContainer", "true"), false); }
            set { SetValue("ShowEquipmentContainer", value.ToString()); }
        }

        public int ChashierReportPreferences
        {
            // Converted with DataConvert.ToInt16, and the result widens to int.
            get { return DataConvert.ToInt16(GetValue("ChashierReportPreferences", "0"), 0); }
            set { SetValue("ChashierReportPreferences", value.ToString()); }
        }

        public DateTime LastLicenseVerification
        {
            get { return DataConvert.ToDateTime(GetMachineValue("ChashierReportPreferences", DateTime.MinValue)); }
            set { SetMachineValue("ChashierReportPreferences", value); }
        }

        public int TimelineSyncIntervalInSecs
        {
            // Default text "600" when absent.
            get { return DataConvert.ToInt32(GetValue("TimelineSyncIntervalInSecs", "600"), 0); }
            set { SetValue("TimelineSyncIntervalInSecs", value.ToString()); }
        }

        public bool ActivateAllPersonSync
        {
            // Default text "false" when absent.
            get { return DataConvert.ToBoolean(GetValue("ActivateAllPersonSync", "false"), false); }
            set { SetValue("ActivateAllPersonSync", value.ToString()); }
        }

        public bool InactivatePupilsWithPendencies
        {
            get { return DataConvert.ToBoolean(GetValue("InactivatePupilsWithPendencies", "false"), false); }
            set { SetValue("InactivatePupilsWithPendencies", value.ToString()); }
        }
        public bool AutomaticRepeatPayments
        {
            get { return DataConvert.ToBoolean(GetValue("AutomaticRepeatPayments", "false"), false); }
            set { SetValue("AutomaticRepeatPayments", value.ToString()); }
        }

        public bool ShowExpensesInFlow
        {
            get { return DataConvert.ToBoolean(GetValue("ShowExpensesInFlow", "false"), false); }
            set { SetValue("ShowExpensesInFlow", value.ToString()); }
        }

        public int PhysicalAssesmentAlertMonths
        {
            // Default text "1" when absent. The expiration months setting below uses "3".
            get { return DataConvert.ToInt32(GetValue("PhysicalAssesmentAlertMonths", "1"), 0); }
            set { SetValue("PhysicalAssesmentAlertMonths", value.ToString()); }
        }

        public int PhysicalAssesmentDefaultExpirationMonths
        {
            get { return DataConvert.ToInt32(GetValue("PhysicalAssesmentDefaultExpirationMonths", "3"), 0); }
            set { SetValue("PhysicalAssesmentDefaultExpirationMonths", value.ToString()); }
        }

        public bool BlockNegativeStockSale
        {
            get { return DataConvert.ToBoolean(GetValue("BlockNegativeStockSale", "false"), false); }
            set { SetValue("BlockNegativeStockSale", value.ToString()); }
        }

        /// <summary>
        /// Default text "true". Each idle-process switch below shares it, so all of them run until
        /// one is turned off.
        /// </summary>
        public bool CloudIdleProcessOn
        {
            get { return DataConvert.ToBoolean(GetValue("CloudIdleProcessOn", "true"), false); }
            set { SetValue("CloudIdleProcessOn", value.ToString()); }
        }
        public bool BackupIdleProcessOn
        {
            get { return DataConvert.ToBoolean(GetValue("BackupIdleProcessOn", "true"), false); }
            set { SetValue("BackupIdleProcessOn", value.ToString()); }
        }
        public bool HighPriorityIdleProcessOn
        {
            get { return DataConvert.ToBoolean(GetValue("HighPriorityIdleProcessOn", "true"), false); }
            set { SetValue("HighPriorityIdleProcessOn", value.ToString()); }
        }
        public bool CaldazoBackupIdleProcessOn
        {
            get { return DataConvert.ToBoolean(GetValue("CaldazoBackupIdleProcessOn", "true"), false); }
            set { SetValue("CaldazoBackupIdleProcessOn", value.ToString()); }
        }
        public bool PupilIdleProcessOn
        {
            get { return DataConvert.ToBoolean(GetValue("PupilIdleProcessOn", "true"), false); }
            set { SetValue("PupilIdleProcessOn", value.ToString()); }
        }
        public bool ScheduleActionIdleProcessOn
        {
            get { return DataConvert.ToBoolean(GetValue("ScheduleActionIdleProcessOn", "true"), false); }
            set { SetValue("ScheduleActionIdleProcessOn", value.ToString()); }
        }
        public bool SendMailIdleProcessOn
        {
            get { return DataConvert.ToBoolean(GetValue("SendMailIdleProcessOn", "true"), false); }
            set { SetValue("SendMailIdleProcessOn", value.ToString()); }
        }
        public bool TimelineIdleProcessOn
        {
            get { return DataConvert.ToBoolean(GetValue("TimelineIdleProcessOn", "true"), false); }
            set { SetValue("TimelineIdleProcessOn", value.ToString()); }
        }

        public bool UpdateClientIdleProcessOn
        {
            get { return DataConvert.ToBoolean(GetValue("UpdateClientIdleProcessOn", "true"), false); }
            set { SetValue("UpdateClientIdleProcessOn", value.ToString()); }
        }

        /// <summary>
        /// Stored under "PromoterExpiringMonth", without the final s. Renaming the key string would
        /// leave existing values unread. It reads "12" when absent.
        /// </summary>
        public int PromoterExpiringMonths
        {
            get { return DataConvert.ToInt32(GetValue("PromoterExpiringMonth", "12"), 0); }
            set { SetValue("PromoterExpiringMonth", value.ToString()); }
        }
        public bool LogicConditionForTicketSaleSearch
        {
            // Default text "true" when absent.
            get { return DataConvert.ToBoolean(GetValue("LogicConditionForTicketSaleSearch", "true"), false); }
            set { SetValue("LogicConditionForTicketSaleSearch", value.ToString()); }
        }
        public bool ProcessTableChangeTriggers
        {
            // Default text "false" when absent.
            get { return DataConvert.ToBoolean(GetValue("ProcessTableChangeTriggers", "false"), false); }
            set { SetValue("ProcessTableChangeTriggers", value.ToString()); }
        }
        public bool ClearTableChangeTriggers
        {
            get { return DataConvert.ToBoolean(GetValue("ClearTableChangeTriggers", "false"), false); }
            set { SetValue("ClearTableChangeTriggers", value.ToString()); }
        }
        public bool SyncDatabaseIdleProcessOn
        {
            // Stored under "SyncDatabaseIdleProcessOn2", so values kept under the name without the
            // 2 are not read. It reads false when absent.
            get { return DataConvert.ToBoolean(GetValue("SyncDatabaseIdleProcessOn2", "false"), false); }
            set { SetValue("SyncDatabaseIdleProcessOn2", value.ToString()); }
        }
        public bool IsDatabaseSyncronized
        {
            // Default text "true" when absent.
            get { return DataConvert.ToBoolean(GetValue("IsDatabaseSyncronized", "true"), false); }
            set { SetValue("IsDatabaseSyncronized", value.ToString()); }
        }
        public int ExpirationLooseClassThreshold
        {
            get
            {
                string valueStr = GetValue("ExpirationLooseClassThreshold", "");

                // Reads 0 when unset.
                return (valueStr != string.Empty) ? Convert.ToInt32(valueStr) : 0;
            }

            set { SetValue("ExpirationLooseClassThreshold", value.ToString(CultureInfo.InvariantCulture)); }
        }
        public bool ExpireUselessOpenedContacts
        {
            // Default text "false" when absent.
            get { return DataConvert.ToBoolean(GetValue("ExpireUselessOpenedContacts", "false"), false); }
            set { SetValue("ExpireUselessOpenedContacts", value.ToString()); }
        }
        public bool PrintPupilClassData
        {
            get { return DataConvert.ToBoolean(GetValue("PrintPupilClassData", "false"), false); }
            set { SetValue("PrintPupilClassData", value.ToString()); }
        }
        /// <summary>
        /// Replaces _machineKey with the table deserialized from the machine file. It is called
        /// only from GetMachineValue, when the file's write time has changed.
        /// </summary>
        private void LoadMachineKeys()
        {
            Monitor.Enter(_synkMachine);
            // A missing file leaves the current in-memory table untouched.
            if (File.Exists(_fileName))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(HashtableSerailizable));

                FileStream fs = null;
                try
                {
                    fs = System.IO.File.OpenRead(_fileName);
                    // A read or deserialize failure is swallowed, which keeps the previous table.
                    _machineKey = serializer.Deserialize(fs) as HashtableSerailizable;

                }
                catch (Exception)
                {
                }
                finally
                {
                    // The stream is closed in the finally block, so a failed deserialize does not
                    // leave the file open.
                    if (fs != null)
                        fs.Close();
                }
            }
            Monitor.Exit(_synkMachine);
        }

        /// <summary>
        /// Writes the whole table to the machine file on every call, so one change rewrites every
        /// stored value.
        /// </summary>
        private void SaveMachineKeys()
        {
            Monitor.Enter(_synkMachine);
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(HashtableSerailizable));

                // A new StreamWriter overwrites any existing file rather than appending to it.
                TextWriter w = new StreamWriter(_fileName);
                serializer.Serialize(w, _machineKey);
                w.Close();
            }
            catch
            {
                // ignored
            }

            Monitor.Exit(_synkMachine);
        }

        /// <summary>
        /// Updates memory first and then saves. The save changes the file's write time, so the next
        /// GetMachineValue reloads the file it just wrote and sees the new value.
        /// </summary>
        private void SetMachineValue(string key, object value)
        {
            _machineKey[key] = value;
            SaveMachineKeys();
        }

        /// <summary>
        /// Reloads the file when its write time differs from the one last seen, then looks the key
        /// up in memory.
        /// </summary>
        private object GetMachineValue(string key, object defaultValue)
        {
            if (File.Exists(_fileName))
            {
                FileInfo fileInfo = new FileInfo(_fileName);
                // Compares with != rather than >, so any change, even a file replaced by one with
                // an older time, causes a reload.
                if (fileInfo.LastWriteTime != _lastMachineUpdate)
                {
                    // The time is recorded before loading, so a load that fails is not retried
                    // until the file changes again.
                    _lastMachineUpdate = fileInfo.LastWriteTime;
                    LoadMachineKeys();
                }
            }

            // A missing key or a stored null both give the caller's default.
            if (_machineKey[key] != null)
                return _machineKey[key];
            return defaultValue;
        }

        /// <summary>
        /// Loads the cache synchronously and only then sets the flag, so the first GetValue after
        /// this call already sees the loaded values.
        /// </summary>
        public void StartDatabaseDictionary()
        {
            UpdateDictionary();
            _databaseDictionaryStarted = true;
        }

        /// <summary>
        /// Returns whether reads may use the cache, and queues a background refresh when the last
        /// one started more than 10 minutes ago.
        /// </summary>
        private bool VerifyUpdateDictionary()
        {
            if (!_databaseDictionaryStarted)
                return false;

            // If the last refresh started at 09:00, reads up to 09:10 use the cache as is, and the
            // first read after that queues one refresh.
            if (_lastUpdatedKeys.AddMinutes(10) < DateTime.Now)
            {
                // The time is stamped before queuing, so reads that arrive before the background
                // work starts do not queue more refreshes.
                _lastUpdatedKeys = DateTime.Now;
                WaitCallback waitCallback = state => UpdateDictionary();
                // The refresh runs on the thread pool. The caller goes on at once with the values
                // already cached.
                ThreadPool.QueueUserWorkItem(waitCallback);
            }
            return true;
        }
        /// <summary>
        /// Gate for SetValue. It only checks that the cache has started, and it never triggers a
        /// refresh.
        /// </summary>
        private bool VerifyUpdateDictionaryToSave()
        {
            if (!_databaseDictionaryStarted)
                return false;

            return true;
        }
        /// <summary>
        /// Copies every row of the settings table into the cache. It runs synchronously from
        /// StartDatabaseDictionary and in the background from VerifyUpdateDictionary.
        /// </summary>
        private void UpdateDictionary()
        {
            _lastUpdatedKeys = DateTime.Now;
            var lockTaken = false;

            // The lock is held during the database query, so GetValue and SetValue wait on the
            // cache until the query and the copy finish.
            Monitor.Enter(_dictionary, ref lockTaken);
            {
                try
                {
                    var keys = SystemKeySettings.SelectAll();
                    // A failed query (e.g. a new database, whose updates have not created the table yet)
                    // is recorded by the data layer, which returns null: the cached values stay in place.
                    keys?.ForEach(item =>
                    {
                        // Entries are overwritten, never removed: a row deleted from the table
                        // stays in the cache, and among rows with the same KeyName the last one
                        // read wins.
                        _dictionary[DataConvert.ToString(item.KeyName, "")] =
                            DataConvert.ToString(item.KeyValue, "");
                    });
                }
                catch (Exception ex)
                {
                    // Any other failure is passed to the exception handler and the old cached values
                    // stay in place. Readers keep working with stale data instead of failing.
                    IntelliTreatment.Instance.Treat(EnumExceptionLevel.Medium, ex);
                }
            }
            // The lock is released only when it was actually taken, which is what the ref flag
            // records.
            if (lockTaken) Monitor.Exit(_dictionary);
        }

        /// <summary>
        /// Writes one setting to the table and to the cache, keeping at most one row per key.
        /// </summary>
        private void SetValue(string key, string value)
        {
            // Before StartDatabaseDictionary, the write is silently dropped.
            if (VerifyUpdateDictionaryToSave())
            {
                var ret = SystemKeySettings.GetValueByKey(key);
                // Rows after the first are deleted. With three rows for a key, rows two and three
                // go and row one is kept.
                for (int i = 1; i < ret.Count; i++)
                {
                    ret[i].Delete();
                }

                if (ret.Count > 0)
                {
                    SystemKeySettings val = ret[0];
                    // Updates the row only when the value is not null and differs from the stored
                    // one, which avoids a database write for an unchanged value.
                    if (value != null && !value.Equals(val.KeyValue))
                    {
                        val.KeyValue = value;
                        val.Update();
                    }
                }
                else
                {
                    // When no row exists, a new one is inserted with the key and value.
                    var keySetting = new SystemKeySettings()
                    {
                        KeyName = key,
                        KeyValue = value
                    };
                    keySetting.Insert();
                }
                // The cache is updated only after the database call returns, so an exception from
                // Update or Insert leaves the cached value unchanged.
                lock (_dictionary)
                    _dictionary[key] = value;
            }
        }

        /// <summary>
        /// Returns the cached text for a key, or strDefault when the key is absent, the cache has
        /// not started, or the code runs in a designer.
        /// </summary>
        private string GetValue(string key, string strDefault = "")
        {
            // The design-time check comes first, so the forms designer never reaches
            // VerifyUpdateDictionary and never queues a database refresh.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime && VerifyUpdateDictionary())
            {
                // Locking keeps the lookup from overlapping a background refresh that is writing
                // to the dictionary.
                lock (_dictionary)
                    return _dictionary.ContainsKey(key) ? _dictionary[key] : strDefault;
            }

            return strDefault;
        }
        #endregion
    }
}

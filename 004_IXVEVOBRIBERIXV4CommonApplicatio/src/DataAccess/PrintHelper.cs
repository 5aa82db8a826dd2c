/*
 * Wraps a printer context so callers can read and change print ticket features, per-user, queue
 * and driver properties, and start ticket validation or commit. Feature lookups try the key name
 * first, then the plain feature name, then the same name in a private schema namespace, against
 * either the ticket or the capabilities. The options for each feature are read from the
 * capabilities once, cached by feature name and never refreshed. Because of that cache, the
 * indexes produced by GetOptionInfo and GetSelectedOptionIndex and consumed by SetFeatureOption
 * and GetOptionNameForIndex all refer to the same ordered list for the lifetime of the instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    /// <summary>
    /// Every member reads through the context given to the constructor.
    /// </summary>
    public sealed class PrintHelper : IPrintHelper
    {
        /// <summary>
        /// Parsed from the caller's string in GetOptionInfo, so the member names and values act as
        /// the accepted request values.
        /// </summary>
        private enum OptionInfoType
        {
            DisplayName = 0,
            Index = 1,
        }

        /// <summary>
        /// Sentinel index that SetFeatureOption treats as "do nothing" and that
        /// GetSelectedOptionIndex returns when no option matches.
        /// </summary>
        public const int IndexNotFound = -1;
        /// <summary>
        /// Namespace used only as the last fallback when a feature is not found by key name or
        /// plain name.
        /// </summary>
        private const string PrivateSchemaUrl = "http://schemas.hp.com/briberix/ptpc/2006/1";

        private readonly IContext m_printerContext;

        /// <summary>
        /// Keyed by the exact feature name passed in, so two spellings of one feature get separate
        /// entries; entries are never removed, so later capability changes are not seen.
        /// </summary>
        private readonly Dictionary<string, List<IPrintSchemaOption>> m_featureOptions = 
            new Dictionary<string, List<IPrintSchemaOption>>();

        public PrintHelper(IContext printerContext)
        {
            // ------------
            // Parameter(s)
            // ------------

            if (printerContext == null)
            {
                // A null context is reported through the exception service rather than thrown
                // directly.
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("printerContext"));
            }

            m_printerContext = printerContext;
        }

        public IContext Context
        {
            get { return m_printerContext; }
        }

        public string QueueName
        {
            get { return m_printerContext.Queue.Name; }
        }

        public uint Copies
        {
            // Reads and writes the job-wide copy count, which applies to all documents in the job.
            get { return m_printerContext.Ticket.JobCopiesAllDocuments; }
            set { m_printerContext.Ticket.JobCopiesAllDocuments = value; }
        }

        public string Accounting
        {
            get 
            {
                // A missing or unreadable property surfaces as one of these two exceptions and is
                // turned into an empty string; any other exception still propagates. The
                // user-property getters below follow the same pattern with their own keys.
                try { return GetUserProperty("AccountId"); }
                catch (FileNotFoundException) { return string.Empty; }
                catch (NullReferenceException) { return string.Empty; }
            }
            set { SetUserProperty("AccountId", value); }
        }

        public string Pin
        {
            get 
            {
                try { return GetUserProperty("PinId"); }
                catch (FileNotFoundException) { return string.Empty; }
                catch (NullReferenceException) { return string.Empty; }
            }
            set { SetUserProperty("PinId", value); }
        }

        public string CurrentSessionCustomPapers
        {
            get
            {
                try { return GetUserProperty("CurrentSessionCustomPapers"); }
                catch (FileNotFoundException) { return string.Empty; }
                catch (NullReferenceException) { return string.Empty; }
            }
            set { SetUserProperty("CurrentSessionCustomPapers", value); }
        }

        public string CurrentSessionWinForms
        {
            get
            {
                try { return GetUserProperty("CurrentSessionWinForms"); }
                catch (FileNotFoundException) { return string.Empty; }
                catch (NullReferenceException) { return string.Empty; }
            }
            set { SetUserProperty("CurrentSessionWinForms", value); }
        }

        public string CustomPapersList
        {
            get
            {
                try { return GetUserProperty("CustomPapers"); }
                catch (FileNotFoundException) { return string.Empty; }
                catch (NullReferenceException) { return string.Empty; }
            }
            set { SetUserProperty("CustomPapers", value); }
        }

        public string WinFormsList
        {
            get
            {
                try { return GetUserProperty("WinFormsList"); }
                catch (FileNotFoundException) { return string.Empty; }
                catch (NullReferenceException) { return string.Empty; }
            }
            set { SetUserProperty("WinFormsList", value); }
        }

        public string LastCustomPaper
        {
            get
            {
                // GetSelectedOptionIndex splits this value on '&' and uses only its first part.
                try { return GetUserProperty("LastCustomPaper"); }
                catch (FileNotFoundException) { return string.Empty; }
                catch (NullReferenceException) { return string.Empty; }
            }
            set { SetUserProperty("LastCustomPaper", value); }
        }

        public bool IsBidiSupported
        {
            get
            {
                try
                {
                    // Any of the four exceptions below counts as "not supported", so callers get
                    // false instead of an error.
                    return GetDriverBooleanProperty("BidiInformation");
                }
                catch (System.Reflection.TargetInvocationException)
                {
                    return false;
                }
                catch (FileNotFoundException)
                {
                    return false;
                }
                catch (KeyNotFoundException)
                {
                    return false;
                }
                catch (NullReferenceException)
                {
                    return false;
                }
            }
        }

        public string ResolutionPersistence
        {
            get 
            {
                // Unlike the other user properties, a missing value falls back to "Auto" rather
                // than an empty string.
                try { return GetUserProperty("resolutionPersistence"); }
                catch (FileNotFoundException) { return "Auto"; }
                catch (NullReferenceException) { return "Auto"; }
            }
            set { SetUserProperty("resolutionPersistence", value); }
        }

        public IList<IPrintSchemaOption> GetOptionsForFeature(string featureName)
        {
            // Returns the cached list itself, not a copy, so a caller that modifies it changes
            // what every later index lookup sees.
            return GetCachedFeatureOptions(featureName);
        }

        public bool FeatureExists(string feature)
        {
            if (string.IsNullOrWhiteSpace(feature))
            {
                return false;
            }

            // Both lookups always run; the feature counts as existing only if it is in the
            // capabilities and in the ticket.
            var schemaFeature = GetFeatureFromCapabilities(feature);
            var ticketFeature = GetFeatureFromTicket(feature);

            return ticketFeature != null && schemaFeature != null;
        }

        public void SetFeatureOption(string feature, int optionIndex)
        {
            // IndexNotFound is silently ignored, but any other out-of-range index throws from the
            // list indexer, because only COMException is caught.
            if (string.IsNullOrWhiteSpace(feature) || optionIndex == IndexNotFound)
            {
                return;
            }

            try
            {
                var ticketFeature = GetFeatureFromTicket(feature);

                if (ticketFeature != null)
                {
                    // The index counts into the cached capabilities list, so index 2 selects the
                    // third option in the order GetOptionInfo reports.
                    var option = GetCachedFeatureOptions(feature)[optionIndex];
                    ticketFeature.SelectedOption = option;
                }
            }
            catch (COMException)
            {
                // Ignore if there was an issue in COM
            }
        }

        /// <summary>
        /// featureValue names the option to select. A value that names no option of the feature,
        /// such as a PIN or an account id, leaves the ticket's selected option as it is.
        /// </summary>
        public void SetFeatureStringOption(string feature, string featureValue)
        {
            if (string.IsNullOrWhiteSpace(feature) || string.IsNullOrWhiteSpace(featureValue))
            {
                return;
            }

            try
            {
                var ticketFeature = GetFeatureFromTicket(feature);

                if (ticketFeature != null)
                {
                    // The name match uses == and is therefore ordinal and case-sensitive; the
                    // fallback looks the feature up again and reassigns its current option.
                    var option = GetCachedFeatureOptions(feature).Find(x => x.Name == featureValue) ?? GetSelectedOption(feature);
                    ticketFeature.SelectedOption = option;
                }
            }
            catch (COMException)
            {
                // Ignore if there was an issue in COM
            }
        }

        public string GetOptionNameForIndex(string featureName, int selectedIndex)
        {
            var featureOptions = GetCachedFeatureOptions(featureName);
            // No range check: passing IndexNotFound (-1) or an index past the end throws
            // ArgumentOutOfRangeException.
            var selectedOption = featureOptions[selectedIndex];
            return selectedOption.Name;
        }

        public IPrintSchemaAsyncOperation CommitPrintTicketAsync(IPrintSchemaTicket newTicket)
        {
            // Commits the given ticket against the context's ticket and hands back the pending
            // operation without waiting on it.
            return Context.Ticket.CommitAsync(newTicket);
        }

        public IPrintSchemaAsyncOperation ValidatePrintTicketAsync()
        {
            return Context.Ticket.ValidateAsync();
        }

        #region Printer properties

        public void SetUserProperty(string propertyName, string value)
        {
            Context.UserProperties.SetString(propertyName, value);
        }

        public string GetUserProperty(string propertyName)
        {
            return Context.UserProperties.GetString(propertyName);
        }

        public string GetQueueProperty(string propertyName)
        {
            // Fetches the queue property bag afresh on every call, for both reads and writes.
            return Context.Queue.GetProperties().GetString(propertyName);
        }

        public void SetQueueProperty(string propertyName, string value)
        {
            Context.Queue.GetProperties().SetString(propertyName, value);
        }

        public string GetDriverStringProperty(string propertyName)
        {
            return Context.DriverProperties.GetString(propertyName);
        }

        public bool GetDriverBooleanProperty(string propertyName)
        {
            return Context.DriverProperties.GetBool(propertyName);
        }

        public int GetDriverIntegerProperty(string propertyName)
        {
            return Context.DriverProperties.GetInt(propertyName);
        }

        #endregion

        /// <summary>
        /// Returns null for an empty or unrecognised info type; otherwise one string per cached
        /// option, in cache order.
        /// </summary>
        public string[] GetOptionInfo(string feature, string infoTypeRequested)
        {
            var returnValues = new List<string>();

            if (string.IsNullOrWhiteSpace(infoTypeRequested))
            {
                return null;
            }

            OptionInfoType typeRequested;

            // TryParse is case-sensitive here and also accepts numeric text, so "1" means Index,
            // while "7" parses but is rejected by IsDefined.
            if (!Enum.TryParse(infoTypeRequested, out typeRequested) || !Enum.IsDefined(typeof(OptionInfoType), typeRequested))
            {
                return null;
            }

            var featureOptions = GetCachedFeatureOptions(feature);

            try
            {
                if (typeRequested == OptionInfoType.DisplayName)
                {
                    // Each option must also be a displayable element; a failed cast is not caught.
                    returnValues.AddRange(from option in featureOptions select ((IPrintSchemaDisplayableElement) option).DisplayName);
                }
                else if (typeRequested == OptionInfoType.Index)
                {
                    // With three options this yields "0", "1", "2"; the invariant culture keeps
                    // the digits free of locale formatting.
                    returnValues.AddRange(Enumerable.Range(0, featureOptions.Count).Select(index => index.ToString((IFormatProvider) CultureInfo.InvariantCulture)));
                }
            }
            catch (COMException ex)
            {
                // A COM failure is reported as a final entry in the returned array instead of as
                // an exception.
                returnValues.Add("COMException: " + ex.Message);
            }
            return returnValues.ToArray();
        }

        public IPrintSchemaOption GetSelectedOption(string featureName)
        {
            // The feature must exist in the ticket; a lookup that finds nothing makes the next
            // line throw NullReferenceException.
            var feature = GetFeatureFromTicket(featureName);
            return feature.SelectedOption;
        }

        public int GetSelectedOptionIndex(string feature, Func<IPrintSchemaOption, IPrintSchemaOption, bool> comparer)
        {
            if (comparer == null)
            {
                // Without a caller-supplied comparer, options match by ordinal equality of Name.
                comparer = (option1, option2) => option1.Name == option2.Name;
            }

            var featureOptions = GetCachedFeatureOptions(feature);
            var selectedOption = GetSelectedOption(feature);

            // On the custom media size entry, the remembered LastCustomPaper value is split on
            // '&', and its first part is matched against option display names. If nothing
            // matches (an empty LastCustomPaper included), the ticket's own custom option is kept,
            // so the custom entry's index is returned and PaperSizeHelper finds the stored custom
            // paper by its size.
            if (string.Compare(selectedOption.Name, "CustomMediaSize", StringComparison.Ordinal) == 0 ||
                string.Compare(selectedOption.Name, "PSCustomMediaSize", StringComparison.Ordinal) == 0)
            {
                // A value of "A&B" tests only "A"; Split always yields at least one element, so
                // index 0 is safe even for an empty string.
                var customPaperArray = LastCustomPaper.Split('&');
                // DisplayName.Equals is ordinal and case-sensitive.
                selectedOption = featureOptions.Find(x => x.DisplayName.Equals(customPaperArray[0])) ?? selectedOption;
            }

            // Linear scan that returns the first match, so options sharing a name resolve to the
            // lowest index.
            for (var index = 0; index < featureOptions.Count; index++)
            {
                if (comparer(featureOptions[index], selectedOption))
                {
                    return index;
                }
            }

            // Failure is reported through the exception service; IndexNotFound is returned only if
            // that call returns.
            ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new InvalidDataException(), string.Format(CultureInfo.InvariantCulture, "Could not retrieve selected option for feature {0}", feature));
            return IndexNotFound;
        }

        public string GetFeatureDisplayName(string feature)
        {
            // A null result means there are no capabilities at all, while a missing feature yields
            // a message string, so callers cannot use null to detect an unknown feature.
            if (m_printerContext.Capabilities == null)
            {
                return null;
            }

            var schemaFeature = GetFeatureFromCapabilities(feature);

            return schemaFeature == null ? "Feature \"" + feature + "\" was not found in the print capabilities" : schemaFeature.DisplayName;
        }

        private IPrintSchemaFeature GetFeatureFromTicket(string feature)
        {
            // Key-name lookup comes first; the two name-based lookups below run only when it finds
            // nothing.
            var ticketFeature = m_printerContext.Ticket.GetFeatureByKeyName(feature);

            if (ticketFeature != null)
            {
                return ticketFeature;
            }

            // The plain name is tried before the private schema namespace.
            return m_printerContext.Ticket.GetFeature(feature) ?? m_printerContext.Ticket.GetFeature(feature, PrivateSchemaUrl);
        }

        private IPrintSchemaFeature GetFeatureFromCapabilities(string feature)
        {
            // Uses the same three-step lookup order as GetFeatureFromTicket, but against the
            // capabilities.
            var ticketFeature = m_printerContext.Capabilities.GetFeatureByKeyName(feature);

            if (ticketFeature == null)
            {
                ticketFeature = m_printerContext.Capabilities.GetFeature(feature);

                if (ticketFeature == null)
                {
                    ticketFeature = m_printerContext.Capabilities.GetFeature(feature, PrivateSchemaUrl);
                }
            }

            return ticketFeature;
        }

        private List<IPrintSchemaOption> GetCachedFeatureOptions(string feature)
        {
            if (!m_featureOptions.ContainsKey(feature))
            {
                // The first request fetches the options and copies them into a list, so later
                // calls reuse the same option objects in the same order.
                m_featureOptions[feature] =
                    m_printerContext.Capabilities.GetOptions(GetFeatureFromCapabilities(feature)).ToList();
            }

            return m_featureOptions[feature];
        }
    }
}

/*
 * Single access point to one print queue's settings: the IContext, feature options addressed by
 * feature name with an index or string, option metadata, and ticket commit and validation. User,
 * queue and driver properties are read and written by name, and several string properties hold
 * session and persisted paper lists.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using PrinterExtensionLibrary;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    public interface IPrintHelper
    {
        IContext Context { get; }
        string QueueName { get; }

        uint Copies { get; set; }
        string Accounting { get; set; }

        string Pin { get; set; }

        string CurrentSessionCustomPapers { get; set; }
        string CurrentSessionWinForms { get; set; }
        string CustomPapersList { get; set; }
        string WinFormsList { get; set; }
        string LastCustomPaper { get; set; }
        string ResolutionPersistence { get; set; }
        bool IsBidiSupported { get; }
        bool FeatureExists(string feature);
        void SetFeatureOption(string feature, int optionIndex);
        void SetFeatureStringOption(string feature, string featureValue);
        string[] GetOptionInfo(string feature, string infoTypeRequested);
        /// <summary>
        /// The comparer receives two options and returns true when they match; the helper uses it
        /// to find the selected option's index in the feature's list.
        /// </summary>
        int GetSelectedOptionIndex(string feature, Func<IPrintSchemaOption, IPrintSchemaOption, bool> comparer);
        string GetFeatureDisplayName(string feature);
        IList<IPrintSchemaOption> GetOptionsForFeature(string featureName);
        IPrintSchemaOption GetSelectedOption(string featureName);
        string GetOptionNameForIndex(string featureName, int selectedIndex);
        /// <summary>
        /// Specify the new Kit/IO ticket, commit to device and save to staging
        /// </summary>
        IPrintSchemaAsyncOperation CommitPrintTicketAsync(IPrintSchemaTicket newTicket);
        
        /// <summary>
        /// Validate the new Context.Ticket provider by FW
        /// </summary>
        IPrintSchemaAsyncOperation ValidatePrintTicketAsync();

        /// <summary>
        /// User and queue properties are set and read as strings by name.
        /// </summary>
        void SetUserProperty(string propertyName, string value);
        string GetUserProperty(string propertyName);
        string GetQueueProperty(string propertyName);
        void SetQueueProperty(string propertyName, string value);
        /// <summary>
        /// Driver properties are read-only here and come in string, boolean and integer variants.
        /// </summary>
        string GetDriverStringProperty(string propertyName);
        bool GetDriverBooleanProperty(string propertyName);
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "integer", Justification = "Need to describe what type to request")]
        int GetDriverIntegerProperty(string propertyName);
    }
}

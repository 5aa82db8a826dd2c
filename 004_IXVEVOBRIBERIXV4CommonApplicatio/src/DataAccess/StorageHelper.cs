/*
 * Answers which JobStorage option the print ticket has selected and sets that option by name. Each
 * of the four checks reads the selected option once and requires both a given option name and a
 * fixed namespace URI. It stores the result in its own nullable field and returns that cached
 * answer on every later call, so ticket changes made afterwards are not seen. Setting an option
 * looks it up by name in the printer's option list and passes its position to the storage list
 * helper.
 */
using System;
using System.Linq;

using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    public class StorageHelper : IStorageHelper
    {
        #region Attributes

        private const string FeaturePrintTicketName = "JobStorage";

        private readonly IFeatureListHelper m_storageListHelper;
        private readonly IPrintHelper m_printHelper;

        /// <summary>
        /// Null means not asked yet. Each field is filled on the first call of its own check,
        /// independently of the others.
        /// </summary>
        private bool? m_isPublicStorageSelected;
        private bool? m_isPrivateStorageSelected;
        private bool? m_isDeleteStorageSelected;
        private bool? m_isPersonalStorageSelected;

        #endregion

        #region Constructors
        public StorageHelper(IFeatureListHelper storageHelper, IPrintHelper printHelper)
        {
            // A null argument is reported through the exception service's TraceAndThrow.
            if (storageHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("storageHelper"));
                return;
            }

            if (printHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("printHelper"));
                return;
            }

            m_storageListHelper = storageHelper;
            m_printHelper = printHelper;
        }

        #endregion

        #region Methods

        public bool IsPublicStorageSelected()
        {
            if (!m_isPublicStorageSelected.HasValue)
            {
                IPrintSchemaOption selectedOption = m_printHelper.GetSelectedOption(FeaturePrintTicketName);
                // A missing selection counts as not selected, and that answer is cached too.
                if (selectedOption != null)
                {
                    // Both name and namespace must match; the same name under another namespace
                    // gives false.
                    m_isPublicStorageSelected = selectedOption.Name == "Public" && selectedOption.XmlNamespace == "http://schemas.hp.com/briberix/ptpc/2006/1";
                }
                else
                {
                    m_isPublicStorageSelected = false;
                }
            }
            return m_isPublicStorageSelected.Value;
        }

        public bool IsDeleteStorageSelected()
        {
            if (!m_isDeleteStorageSelected.HasValue)
            {
                IPrintSchemaOption selectedOption = m_printHelper.GetSelectedOption(FeaturePrintTicketName);
                if (selectedOption != null)
                {
                    m_isDeleteStorageSelected = selectedOption.Name == "Delete" && selectedOption.XmlNamespace == "http://schemas.hp.com/briberix/ptpc/2006/1";
                }
                else
                {
                    m_isDeleteStorageSelected = false;
                }
            }
            return m_isDeleteStorageSelected.Value;
        }

        public bool IsPersonalStorageSelected()
        {
            if (!m_isPersonalStorageSelected.HasValue)
            {
                IPrintSchemaOption selectedOption = m_printHelper.GetSelectedOption(FeaturePrintTicketName);
                if (selectedOption != null)
                {
                    m_isPersonalStorageSelected = selectedOption.Name == "Personal" && selectedOption.XmlNamespace == "http://schemas.hp.com/briberix/ptpc/2006/1";
                }
                else
                {
                    m_isPersonalStorageSelected = false;
                }
            }

            return m_isPersonalStorageSelected.Value;
        }

        public bool IsPrivateStorageSelected()
        {
            if (!m_isPrivateStorageSelected.HasValue)
            {
                IPrintSchemaOption selectedOption = m_printHelper.GetSelectedOption(FeaturePrintTicketName);
                if (selectedOption != null)
                {
                    // The private check looks for the option named Pin.
                    m_isPrivateStorageSelected = selectedOption.Name == "Pin" && selectedOption.XmlNamespace == "http://schemas.hp.com/briberix/ptpc/2006/1";
                }
                else
                {
                    m_isPrivateStorageSelected = false;
                }
            }
            return m_isPrivateStorageSelected.Value;
        }

        /// <summary>
        /// Sets the option for the "JobStorage" FeatureName
        /// </summary>
        /// <param name="storageOption"></param>
        public void SetFeatureOption(string storageOption)
        {
            var options = m_printHelper.GetOptionsForFeature(FeaturePrintTicketName);
            // With no option list, nothing is set.
            if (options != null)
            {
                // Names are compared exactly, and First throws InvalidOperationException when no
                // option has that name. The list helper receives the option's position in the
                // printer's list.
                var selectedOption = options.First(option => option.Name == storageOption);
                m_storageListHelper.SetFeatureOption(options.IndexOf(selectedOption));
            }
        }

        #endregion
    }
}

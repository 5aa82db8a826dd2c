/*
 * Holds the job's account ID for editing. The value is read lazily from the print helper the first
 * time it is needed and kept in a private field while the user changes it. On save, it is written
 * both as a user property and as the feature option's string.
 */
using System;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    /// <summary>
    /// ViewModel class for the Account ID
    /// </summary>
    public class AccountIdViewModel : ViewModelBase, IAccountIdViewModel, IFeatureViewModel
    {
        private const string FeaturePtName = "JobAccountId";
        private readonly IPrintHelper m_helper;
        private readonly IFeatureStringHelper m_featureHelper;

        public AccountIdViewModel(IPrintHelper helper, IFeatureStringHelper featureHelper)
        {
            if (helper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("helper"));
                return;
            }

            if (featureHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("featureHelper"));
                return;
            }

            m_featureHelper = featureHelper;
            m_helper = helper;
        }

        /// <summary>
        /// Reads m_helper.Accounting only while the backing field is null and then caches it, so
        /// assigning null makes the next read fetch from the helper again.
        /// </summary>
        public string AccountId { get { return m_accountId ?? (m_accountId = m_helper.Accounting); } set { m_accountId = value; } }

        public string FeatureName { get { return FeaturePtName; } }

        public void SaveRequested()
        {
            // Nothing is saved unless AccountId was read or set beforehand, since only then is the
            // field non-null.
            if (m_accountId != null)
            {
                m_helper.SetUserProperty("AccountId", m_accountId);
                m_featureHelper.SetFeatureOptionToString(m_accountId);
            }
        }

        private string m_accountId;
    }
}

using System;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    /// <summary>
    /// Provides the ability to set the number of copies to print.
    /// </summary>
    public class CopiesViewModel : ViewModelBase, IFeatureViewModel, IStateNotifier
    {
        /// <summary>
        /// Every save and notification uses the JobCopiesAllDocuments feature name.
        /// </summary>
        private const string FeaturePtName = PrintSchemaNames.JobCopiesAllDocuments;
        private readonly IPrintHelper m_helper;
        private uint? m_numCopies;

        /// <summary>
        /// Initializes a new instance of the <see cref="CopiesViewModel"/> class.
        /// </summary>
        /// <param name="helper">The service.</param>
        public CopiesViewModel(IPrintHelper helper)
        {
            if (helper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("helper"));
                return;
            }
            m_helper = helper;
        }

        /// <summary>
        /// Event that triggers when the a selected option is changed.
        /// </summary>
        public event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;

        /// <summary>
        /// Gets or sets the number of copies.
        /// </summary>
        /// <value>The number of copies.</value>
        public uint NumberOfCopies
        {
            // The helper value is read once and cached, and later reads return the local value
            // until SaveRequested writes it back.
            get { return m_numCopies ?? (m_numCopies = m_helper.Copies).Value; }
            set
            {
                // Listeners are notified only when SetProperty reports a change; the assignment
                // after it leaves the value unchanged.
                if (SetProperty(ref m_numCopies, value))
                {
                    ManualRaiseSelectedOptionChange();
                }
                m_numCopies = value;
            }
        }

        /// <summary>
        /// Gets the name of the feature.
        /// </summary>
        /// <value>The name of the feature.</value>
        public string FeatureName { get { return FeaturePtName; } }

        /// <summary>
        /// Registers the state for the driver.
        /// </summary>
        /// <param name="driverState">State of the driver.</param>
        public void RegisterState(IDriverState driverState)
        {
            if (driverState != null)
            {
                // Before the getter or setter first runs, m_numCopies is null and its ToString
                // gives an empty option name.
                driverState.RegisterState(FeaturePtName, new FeatureOption(m_numCopies.ToString(), XmlNamespaces.PrivateNamespace));
            }
        }

        /// <summary>
        /// Manually raises the selected option change.
        /// </summary>
        public void ManualRaiseSelectedOptionChange()
        {
            var handler = SelectedOptionChanged;
            if (handler != null)
            {
                handler(this, new SelectedIndexEventArgs(FeaturePtName, new FeatureOption(m_numCopies.ToString(), XmlNamespaces.PrivateNamespace)));
            }
        }

        /// <summary>
        /// Called when It is requested to save the data to the driver.
        /// </summary>
        public void SaveRequested()
        {
            // Nothing is written when the count was never read or set, so the helper keeps its own
            // value.
            if (m_numCopies.HasValue)
            {
                m_helper.Copies = m_numCopies.Value;
            }
        }
    }
}

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM
{
    using System;

    using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
    using IXVEVO.BRIBERIX.V4.Common.Services;
    using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

    /// <summary>
    /// Storage viewmodel.
    /// </summary>
    public class StorageViewModel : IStorageViewModel
    {
        /// <summary>
        /// The storage helper instance.
        /// </summary>
        private readonly IStorageHelper m_storageHelper;

        /// <summary>
        /// The print helper instance.
        /// </summary>
        private readonly IPrintHelper m_helper;

        /// <summary>
        /// The feature helper instance.
        /// </summary>
        private readonly IFeatureStringHelper m_featureHelper;

        /// <summary>
        ///  Variable to store whether to select Public or not.
        /// </summary>
        private bool m_isPublicStorageSelected;

        /// <summary>
        ///  Variable to store whether to select delete or not.
        /// </summary>
        private bool m_isDeleteStorageSelected;

        /// <summary>
        ///  Variable to store whether to select private or not.
        /// </summary>
        private bool m_isPrivateStorageSelected;

        /// <summary>
        ///  Variable to store whether to select personal or not.
        /// </summary>
        private bool m_isPersonalStorageSelected;

        /// <summary>
        /// The string to store the selected option
        /// </summary>
        private string m_option;

        /// <summary>
        /// The string to store the pin
        /// </summary>
        private string m_pin;

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageViewModel"/> class.
        /// </summary>
        /// <param name="storageHelper">The storage helper.</param>
        /// <param name="helper">The helper.</param>
        /// <param name="featureHelper">The feature Helper</param>
        public StorageViewModel(IStorageHelper storageHelper, IPrintHelper helper, IFeatureStringHelper featureHelper)
        {
            if (storageHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("storageHelper"));
                return;
            }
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

            this.m_storageHelper = storageHelper;
            this.m_helper = helper;
            this.m_featureHelper = featureHelper;
            // Defaults to "Public" so that an option is still saved when the helper reports
            // nothing selected.
            this.m_option = "Public";

            // The setters run in this order, and each one that is true overwrites m_option, so if
            // several are true the last one, Private, wins.
            this.IsPublicStorageSelected = this.m_storageHelper.IsPublicStorageSelected();
            this.IsDeleteStorageSelected = this.m_storageHelper.IsDeleteStorageSelected();
            this.IsPersonalStorageSelected = this.m_storageHelper.IsPersonalStorageSelected();
            this.IsPrivateStorageSelected = this.m_storageHelper.IsPrivateStorageSelected();
        }

        /// <summary>
        /// Gets or sets a value indicating whether Public STroage is Selected.
        /// </summary>
        /// <value>A boolean.</value>
        public bool IsPublicStorageSelected
        {
            get
            {
                return this.m_isPublicStorageSelected;
            }

            set
            {
                // These setters raise no property change notification, and setting a flag to false
                // leaves m_option as it was.
                this.m_isPublicStorageSelected = value;
                if (value)
                {
                    this.m_option = "Public";
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Delete STroage is Selected.
        /// </summary>
        /// <value>A boolean.</value>
        public bool IsDeleteStorageSelected
        {
            get
            {
                return this.m_isDeleteStorageSelected;
            }

            set
            {
                this.m_isDeleteStorageSelected = value;
                if (value)
                {
                    this.m_option = "Delete";
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Personal STroage is Selected.
        /// </summary>
        /// <value>A boolean.</value>
        public bool IsPersonalStorageSelected
        {
            get
            {
                return this.m_isPersonalStorageSelected;
            }

            set
            {
                this.m_isPersonalStorageSelected = value;
                if (value)
                {
                    this.m_option = "Personal";
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Private Stroage is Selected.
        /// </summary>
        /// <value>A boolean.</value>
        public bool IsPrivateStorageSelected
        {
            get
            {
                return this.m_isPrivateStorageSelected;
            }

            set
            {
                this.m_isPrivateStorageSelected = value;
                if (value)
                {
                   // The private option is saved under the name "Pin", not "Private".
                   this.m_option = "Pin";
                }
            }
        }

        /// <summary>
        /// Gets or sets the pin.
        /// </summary>
        public string Pin
        {
            get
            {
                // The PIN is loaded lazily from the print helper on first read. A null value from
                // the helper leaves the field null, so the next read queries the helper again.
                if (this.m_pin == null)
                {
                    this.m_pin = this.m_helper.Pin;
                }

                return this.m_pin;
            }

            set
            {
                this.m_pin = value;
            }
        }

        /// <summary>
        /// Gets the name of this feature.
        /// </summary>
        public string FeatureName
        {
            get
            {
                return "JobStorage";
            }
        }

        /// <summary>
        /// Saves the PrintTicket
        /// </summary>
        public void SaveRequested()
        {
            // This reads the field, not the Pin property, so a PIN that was never read or set is
            // not saved. An empty string is not null, so it is saved.
            if(this.IsPrivateStorageSelected && this.m_pin != null)
            {
                this.m_helper.SetUserProperty("PinId", this.m_pin);
                this.m_featureHelper.SetFeatureOptionToString(this.m_pin);
            }
            // The storage option is saved whether or not a PIN was written.
            this.m_storageHelper.SetFeatureOption(this.m_option);
        }
    }
}

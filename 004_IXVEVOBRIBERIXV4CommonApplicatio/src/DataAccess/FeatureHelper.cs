namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    /// <summary>
    /// Base of the feature helpers: one ticket feature, reached through the print helper. The
    /// constructor does not use the print helper, so subclasses may check it after the base call.
    /// </summary>
    public abstract class FeatureHelper : IFeatureHelper
    {
        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="helper">Instance of helper</param>
        /// <param name="featureName">Name of the feature</param>
        protected FeatureHelper(IPrintHelper helper, string featureName)
        {
            Helper = helper;
            FeatureName = featureName;
        }

        #endregion

        #region Methods and Properties

        /// <summary>
        /// Print helper the feature is read and written through
        /// </summary>
        protected IPrintHelper Helper { get; private set; }

        /// <summary>
        /// Name of the feature
        /// </summary>
        public string FeatureName { get; private set; }

        /// <summary>
        /// Position of the ticket's selected option in the capabilities option list, options
        /// matched by name.
        /// </summary>
        public virtual int SelectedOptionIndex
        {
            get { return Helper.GetSelectedOptionIndex(FeatureName, null); }
        }

        /// <summary>
        /// Selects in the ticket the option at this position of the capabilities option list
        /// </summary>
        /// <param name="optionIndex">Index of the option</param>
        public virtual void SetFeatureOption(int optionIndex)
        {
            Helper.SetFeatureOption(FeatureName, optionIndex);
        }

        /// <summary>
        /// True when both the ticket and the capabilities have the feature
        /// </summary>
        public bool FeatureExists()
        {
            return Helper.FeatureExists(FeatureName);
        }

        #endregion
    }
}

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    /// <summary>
    /// Feature set from a free string, such as the storage PIN or the account id.
    /// </summary>
    public class FeatureStringHelper : FeatureHelper, IFeatureStringHelper
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="helper">Instance of helper</param>
        /// <param name="featureName">Name of the feature</param>
        public FeatureStringHelper(IPrintHelper helper, string featureName)
            : base(helper, featureName)
        {
        }

        /// <summary>
        /// Passes the string to the print helper for this feature
        /// </summary>
        public void SetFeatureOptionToString(string optionName)
        {
            Helper.SetFeatureStringOption(FeatureName, optionName);
        }
    }
}

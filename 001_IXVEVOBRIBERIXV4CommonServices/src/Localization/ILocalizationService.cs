namespace IXVEVO.BRIBERIX.V4.Common.Services.Localization
{
    /// <summary>
    /// Provides methods to retrieve programmatically bases localized strings; these strings can be bound to the UI
    /// </summary>
    public interface ILocalizationService
    {
        /// <summary>
        /// Gets the localized strin that describes the selected option for the given feature.
        /// </summary>
        /// <param name="featureName">The name of the feature we want the LabeL for.</param>
        /// <param name="optionName">The name of the selected option for the label.</param>
        /// <returns>The string label of the given feature.</returns>
        string LocalizeOptionName(string featureName, string optionName);

        /// <summary>
        /// Gets the localized string for the given ID.
        /// </summary>
        /// <param name="id">The ID of the label we want to get..</param>
        /// <returns>The string value of label with the specified ID.</returns>
        string LocalizeString(string id);

        /// <summary>
        /// Gets the string ID for the given option of a feature.
        /// </summary>
        /// <param name="featureName">The name of the feature.</param>
        /// <param name="optionName">The option name.</param>
        /// <returns>The string ID of the option.</returns>
        string GetOptionStrId(string featureName, string optionName);

        /// <summary>
        /// Gets the localized label for the given feature name.
        /// </summary>
        /// <param name="featureName">The feature we want to get the label for.</param>
        /// <returns>The string of label we want to get.</returns>
        string LocalizeFeatureName(string featureName);
    }
}

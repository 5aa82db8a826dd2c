/*
 * Turns feature and option names into resource identifiers and looks up their text in the
 * UIStrings resources for the culture held in UIStrings.Culture. The static Configure reads the
 * "Language" setting from an ApplicationSettingsService that has already been filled, and
 * SetLanguage stores the matching culture, so it must run before any lookup that should be
 * localized. That culture is static and so is shared by every instance. Invalid arguments are
 * reported through the IExceptionService, while problems with the language are written to the
 * mapped ILogger instead of being thrown.
 */
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Localization
{
    public class LocalizationService : ILocalizationService
    {
        private readonly UIStrings m_resourceInstance = new UIStrings();
        public UIStrings Strings
        {
            get { return m_resourceInstance; }
        }

        public static void Configure(ApplicationSettingsService appSettings)
        {
            if (appSettings != null)
            {
                string language;
                // A missing setting leaves the culture untouched, so lookups keep using whatever
                // UIStrings.Culture already held.
                if ((language = appSettings.GetSetting("Language")) != null)
                {
                    SetLanguage(language);
                }
            }
            else
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new System.ArgumentNullException(@"appSettings"));
            }
        }

        public string LocalizeOptionName(string featureName, string optionName)
        {
            string id = GetOptionStrId(featureName, optionName);

            // ResourceManager.GetString returns null when no resource has this identifier.
            return UIStrings.ResourceManager.GetString(id, UIStrings.Culture);
        }

        public string GetOptionStrId(string featureName, string optionName)
        {
            if (string.IsNullOrEmpty(featureName))
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new System.ArgumentNullException(@"featureName"));
                return string.Empty;
            }

            if (string.IsNullOrEmpty(optionName))
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new System.ArgumentNullException(@"optionName"));
                return string.Empty;
            }

            // For example, feature "InputBin" with option "Tray" gives "STR_INPUTBIN_TRAY".
            // The invariant upper case matches the resource keys whatever the current culture.
            return string.Format(CultureInfo.InvariantCulture, "STR_{0}_{1}", featureName.ToUpperInvariant(), optionName.ToUpperInvariant());
        }

        public string LocalizeFeatureName(string featureName)
        {
            if (string.IsNullOrEmpty(featureName))
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new System.ArgumentNullException(@"featureName"));
                return string.Empty;
            }

            // For example "MediaType" gives "STR_MEDIATYPE".
            string id = string.Format(CultureInfo.InvariantCulture, "STR_{0}", featureName.ToUpperInvariant());

            return UIStrings.ResourceManager.GetString(id, UIStrings.Culture);
        }

        public string LocalizeString(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new System.ArgumentNullException(@"id"));
            }

            return UIStrings.ResourceManager.GetString(id, UIStrings.Culture);
        }

        static void SetLanguage(string language)
        {
            if (language != null)
            {
                try
                {
                    // A name such as "fr-FR" is accepted; an unknown name makes the constructor
                    // throw CultureNotFoundException, which is handled below by logging an error
                    // while the earlier culture stays in place.
                    UIStrings.Culture = new CultureInfo(language);
                    // An ILogger must already be mapped in ServiceLocator, otherwise GetService
                    // throws KeyNotFoundException here.
                    ServiceLocator.GetService<ILogger>().WriteInfo("Language configured by file: " + language);
                }
                catch(CultureNotFoundException )
                {
                    ServiceLocator.GetService<ILogger>().WriteError("Cannot create Culture from language passed");
                }
            }
            else
            {
                ServiceLocator.GetService<ILogger>().WriteError("Language string is null");
            }
        }
    }
}

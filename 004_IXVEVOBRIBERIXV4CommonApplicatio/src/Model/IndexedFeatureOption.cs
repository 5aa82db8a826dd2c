using System;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    /// <summary>
    /// Feature option with an index, which is suitable when the framework is using a Picker.
    /// </summary>
    public class IndexedFeatureOption : FeatureOption, IFeatureListOption
    {
        /// <summary>
        /// displayName is required in addition to the base name and namespace.
        /// </summary>
        public IndexedFeatureOption(string optionName, string optionNamespace, string displayName, int index)
            : base(optionName, optionNamespace)
        {
            // 1. DisplayName
            if (displayName == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("displayName"));
            }
            DisplayName = displayName;

            // 2. Index
            Index = index;
        }

        public string DisplayName { get; private set; }

        /// <summary>
        /// Index is settable so that the position can be updated after the list changes.
        /// </summary>
        public int Index { get; set; }
    }
}

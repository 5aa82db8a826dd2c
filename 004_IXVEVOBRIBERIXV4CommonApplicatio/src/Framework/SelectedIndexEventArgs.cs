using System;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Framework
{
    /// <summary>
    /// Tells that a feature takes another option; a listener may refuse it through Result.
    /// </summary>
    public class SelectedIndexEventArgs : EventArgs
    {
        public SelectedIndexEventArgs(string featureName, IFeatureOption option)
        {
            FeatureName = featureName;
            Option = option;
            Result = true;
        }

        public string FeatureName { get; private set; }

        public IFeatureOption Option { get; private set; }

        /// <summary>
        /// Whether the change is applied; true unless a listener refuses it.
        /// </summary>
        public bool Result { get; set; }
    }
}

using System;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Framework
{
    /// <summary>
    /// Tells that an option was selected.
    /// </summary>
    public class SelectedOptionEventArgs : EventArgs
    {
        public SelectedOptionEventArgs(IFeatureOption option)
        {
            Option = option;
        }

        public IFeatureOption Option { get; private set; }
    }
}

/*
 * Two-state feature helper whose OptionList holds one option for each boolean value.
 */
using System.Collections.Generic;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    public interface IOnOffFeatureHelper : IFeatureHelper
    {
        Dictionary<bool, IFeatureListOption> OptionList { get; }
        string TrueOptionName { get; }
    }
}

/*
 * Adds the feature's option list, with conversions between index, name and option object;
 * RepopulateOptionList takes a new list of options.
 */
using System.Collections.Generic;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    public interface IFeatureListHelper : IFeatureHelper
    {
        IList<IFeatureListOption> OptionsList { get; }
        string GetOptionName(int selectedIndex);
        int GetOptionIndexByName(string name);
        IFeatureOption GetOptionByIndex(int selectedIndex);
        void RepopulateOptionList(IList<IFeatureListOption> optionList);
    }
}

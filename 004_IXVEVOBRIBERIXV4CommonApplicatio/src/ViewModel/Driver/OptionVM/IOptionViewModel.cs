/*
 * One selectable option as seen by the view: the wrapped feature option, its index, display name,
 * automation id, enabled flag and visual state, with NotifyConstrained passing in constraint
 * changes.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.VisualState;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM
{
    public interface IOptionViewModel
    {
        IFeatureOption FeatureOption { get; }
        IVisualState VisualState { get; }
        int OptionIndex { get; }
        string DisplayName { get; }
        string AutomationId { get; }
        bool Enabled { get; }
        void NotifyConstrained(bool isConstrained);
    }
}

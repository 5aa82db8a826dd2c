/*
 * Reads and sets the scaling feature in one of three modes: none, a percentage given as a string,
 * or fit-to a named paper.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess
{
    public interface IScalingHelper
    {
        string SelectedFitToOptionName { get; }
        string SelectedFitToOptionNamespace { get; }
        string ScalePercentage { get; }
        /// <summary>
        /// A fit-to paper is identified by name and namespace, with its size in microns.
        /// </summary>
        void SetFitToPaperOption(string paperName, string paperNamespace, uint widthInMicrons, uint heightInMicrons);
        bool IsScalingPercentageSelected();
        bool IsNoneScalingSelected();
        bool IsFitToScalingSelected();
        void SetScalingPercentage(string scalingPercentage);
        void SetNoneScalingOption();
    }
}

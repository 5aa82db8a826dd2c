/*
 * Edits a custom scaling percentage kept as a string. It starts from the scaling helper's value
 * when percentage scaling is selected, and from the default otherwise. Each change remembers the
 * previous value and raises SelectedOptionChanged with a ScalingPercentageOption under the
 * CustomSquare option. SaveRequested hands the current string to the helper, and RegisterState
 * publishes the same option to the driver state.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using System;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM
{
    public class ScalingPercentageViewModel : ViewModelBase, IScalingPercentageViewModel, IFeatureViewModel, IStateNotifier
    {
        private const string FeaturePrintTicketName = "PageScaling";
        private const string CustomSquareOptionName = "CustomSquare";
        /// <summary>
        /// Namespace of the CustomSquare option, sent with every ScalingPercentageOption this class
        /// builds.
        /// </summary>
        private const string PolicyNamespace = "http://schemas.printvendor.example/briberix/ptpc/2006/1";
        private readonly IScalingHelper m_scalingHelper;
        private string m_scalePerc;
        private string m_previousPerc;

        public ScalingPercentageViewModel(IScalingHelper scalingHelper)
        {
            if (scalingHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("scalingHelper"));
                return;
            }
            m_scalingHelper = scalingHelper;
            m_scalePerc = m_scalingHelper.IsScalingPercentageSelected() ? m_scalingHelper.ScalePercentage : ScalingHelper.DefaultPercentage;
        }

        public event EventHandler<SelectedIndexEventArgs> SelectedOptionChanged;

        public string Scale
        {
            get { return m_scalePerc; }
            set
            {
                // Identical assignments return early, so PreviousScale changes only on a real
                // change; for example, setting 100 and then 150 leaves PreviousScale at 100.
                if (m_scalePerc != value)
                {
                    m_previousPerc = m_scalePerc;
                    if (SetProperty(ref m_scalePerc, value))
                    {
                        ManualRaiseSelectedOptionChange();
                    }
                }
            }
        }

        public string PreviousScale
        {
            get { return m_previousPerc; }
        }

        public string FeatureName
        {
            get { return FeaturePrintTicketName; }
        }

        public void SaveRequested()
        {
            // The string is passed on exactly as entered, with no validation here.
            m_scalingHelper.SetScalingPercentage(Scale);
        }

        public void RegisterState(IDriverState driverState)
        {
            // A null driver state is ignored rather than rejected.
            if (driverState != null)
            {
                driverState.RegisterState(FeaturePrintTicketName, new ScalingPercentageOption(CustomSquareOptionName, PolicyNamespace, m_scalePerc));
            }
        }

        public void ManualRaiseSelectedOptionChange()
        {
            if (SelectedOptionChanged != null)
            {
                SelectedOptionChanged(this, new SelectedIndexEventArgs(FeaturePrintTicketName, new ScalingPercentageOption(CustomSquareOptionName, PolicyNamespace, m_scalePerc)));
            }
        }
    }
}

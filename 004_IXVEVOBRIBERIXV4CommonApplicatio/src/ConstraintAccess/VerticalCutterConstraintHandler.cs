using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.Provider;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// Constraint handler for the vertical cutter control
    /// </summary>
    public class VerticalCutterConstraintHandler : BaseConstraintHandler
    {
        /// <summary>
        /// The auto cutter current option name
        /// </summary>
        private string m_autoCutterOptionName;
        /// <summary>
        /// The vertical cutter current option name
        /// </summary>
        private string m_verticalCutterOptionName;
        /// <summary>
        /// the current options name of paper type
        /// </summary>
        private string m_paperTypeOptionName;
        /// <summary>
        /// The current option name of crop marks
        /// </summary>
        private string m_cropMarksOptionName;

        /// <summary>
        /// The values in the paper type feature
        /// </summary>
        private IList<IFeatureListOption> m_paperTypeOptions;

        /// <summary>
        /// the object which gives us the SwitchYCutter modes for a range of paper types
        /// </summary>
        private IPaperTypeInformationProvider m_paperTypeInformationProvider;

        /// <summary>
        /// initializes constraint handler
        /// </summary>
        /// <param name="driverState">the current state of the driver</param>
        /// <param name="paperTypeInformationProvider"></param>
        /// <param name="paperTypeHelper">the paper type feature helper</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "driverState will never be null")]
        public void Initialize(IDriverState driverState, IPaperTypeInformationProvider paperTypeInformationProvider, IFeatureListHelper paperTypeHelper)
        {
            if (paperTypeInformationProvider == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("paperTypeInformationProvider"));
                return;
            }
            if (paperTypeHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("paperTypeHelper"));
                return;
            }

            m_paperTypeOptions = paperTypeHelper.OptionsList;
            m_paperTypeInformationProvider = paperTypeInformationProvider;

            var jobEnableAutoCutterOption = driverState.GetFeatureCurrentOption(PrintSchemaNames.JobEnableAutoCutter);
            // Each current option may be absent; a null name turns off later checks that depend on
            // it.
            m_autoCutterOptionName = (jobEnableAutoCutterOption != null) ? jobEnableAutoCutterOption.OptionName : null;
            var jobEnableVerticalCutterOption = driverState.GetFeatureCurrentOption(PrintSchemaNames.JobEnableVerticalCutter);
            m_verticalCutterOptionName = (jobEnableVerticalCutterOption != null) ? jobEnableVerticalCutterOption.OptionName : null;
            var pageMediaTypeOption = driverState.GetFeatureCurrentOption(PrintSchemaNames.PageMediaType);
            m_paperTypeOptionName = (pageMediaTypeOption != null) ? pageMediaTypeOption.OptionName : null;
            var jobEnableCropLinesOption = driverState.GetFeatureCurrentOption(PrintSchemaNames.JobEnableCropLines);
            m_cropMarksOptionName = (jobEnableCropLinesOption != null) ? jobEnableCropLinesOption.OptionName : null;
        }

        /// <summary>
        /// Resolves the constraint.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="optionName">Name of the option</param>
        /// <param name="neededChanges">The needed changes.</param>
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
            if (neededChanges == null)
            {
                ServiceLocator.GetService<ILogger>().WriteError("The neededChanges instance is null");
                throw new ArgumentNullException("neededChanges" , "neededChanges cannot be null");
            }

            if (featureName == PrintSchemaNames.PageMediaType)
            {
                // Only a paper that lacks Y cutter support, chosen while the vertical cutter is
                // exactly "ON", leads to a proposal to switch the cutter to "OFF". Other features
                // are logged and ignored.
                if (!m_paperTypeInformationProvider.IsPaperYCutterSupported(optionName) && m_verticalCutterOptionName == "ON")
                {
                    neededChanges.Add(new ConstraintInformation(PrintSchemaNames.JobEnableVerticalCutter, "OFF"));
                }
            }
            else
            {
                ServiceLocator.GetService<ILogger>().WriteInfo("Cannot handle feature different of pagemediatype");
            }
        }

        /// <summary>
        /// Called when one job feature changes
        /// </summary>
        /// <param name="featureName">name of the changed feature</param>
        /// <param name="featureOption">the changed feature option</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "featureOption will never be null")]
        protected override void OnChangedFeature(string featureName, IFeatureOption featureOption)
        {
            string changedOptionName = featureOption.OptionName;

            switch (featureName)
            {
                case PrintSchemaNames.JobEnableVerticalCutter: m_verticalCutterOptionName = changedOptionName; break;
                case PrintSchemaNames.JobEnableAutoCutter: m_autoCutterOptionName = changedOptionName; break;
                case PrintSchemaNames.PageMediaType: m_paperTypeOptionName = changedOptionName; break;
                case PrintSchemaNames.JobEnableCropLines: m_cropMarksOptionName = changedOptionName; break;
                default:
                    ServiceLocator.GetService<ILogger>().WriteInfo(string.Format(CultureInfo.InvariantCulture, "Not handling feature {0}, option {1}", featureName, changedOptionName));
                    break;
            }
        }

        /// <summary>
        /// Gets the constraint feature list.
        /// </summary>
        /// <returns></returns>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            var set = new List<ConstraintInformation>();

            // No constraint is reported unless both cutter options are known.
            if (m_verticalCutterOptionName != null && m_autoCutterOptionName != null)
            {
                // With the auto cutter off, the whole vertical cutter feature is reported as
                // blocked.
                if (m_autoCutterOptionName == "OFF")
                {
                    set.Add(new ConstraintInformation(PrintSchemaNames.JobEnableVerticalCutter, null));
                }

                // With the vertical cutter on, papers without Y cutter support, the crop marks
                // feature when present, and the auto cutter feature are all reported as blocked.
                if (m_verticalCutterOptionName == "ON")
                {
                    foreach (var featureListOption in m_paperTypeOptions)
                    {
                        if (!m_paperTypeInformationProvider.IsPaperYCutterSupported(featureListOption.OptionName))
                        {
                            //If PaperYCutter was on and say a new PaperType is added that has it off, we need to turn PaperYCutter off depending on Paper Selection
                            set.Add(new ConstraintInformation(PrintSchemaNames.PageMediaType, featureListOption.OptionName));
                        }
                    }
                    if (m_cropMarksOptionName != null)
                    {
                        set.Add(new ConstraintInformation(PrintSchemaNames.JobEnableCropLines, null));
                    }
                    set.Add(new ConstraintInformation(PrintSchemaNames.JobEnableAutoCutter, null));
                }

                // This check runs even when m_paperTypeOptionName is null; the provider is then
                // asked about a null name.
                if (!m_paperTypeInformationProvider.IsPaperYCutterSupported(m_paperTypeOptionName))
                {
                    set.Add(new ConstraintInformation(PrintSchemaNames.JobEnableVerticalCutter, null));
                }
            }
            return set;
        }
    }
}

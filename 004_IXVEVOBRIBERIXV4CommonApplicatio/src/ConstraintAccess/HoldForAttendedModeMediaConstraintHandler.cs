using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.Provider;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// Constrain the Hold for Attended Mode with Media
    /// </summary>
    public class HoldForAttendedModeMediaConstraintHandler : BaseConstraintHandler
    {
        #region Constants and Fields

        /// <summary>
        /// Holds a reference to the driver state.
        /// </summary>
        private readonly IDriverState m_driverState;

        /// <summary>
        /// The paper information provider
        /// </summary>
        private IPaperTypeInformationProvider m_paperTypeInformationProvider;

        /// <summary>
        /// The list of paper types
        /// </summary>
        private IList<IFeatureListOption> m_paperTypeOptions;

        /// <summary>
        /// The hold for attendead option name
        /// </summary>
        private string m_holdForAttendedOptionName;

        /// <summary>
        /// The output bin
        /// </summary>
        private string m_outputbinOptionName;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the HoldForAttendedModeMediaConstraintHandler class.
        /// </summary>
        /// <param name="driverState">The driver state.</param>
        public HoldForAttendedModeMediaConstraintHandler(IDriverState driverState)
        {
            // The driver state is read only in Initialize; later values arrive through
            // OnChangedFeature.
            m_driverState = driverState;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the specified paper type information provider. This method is completed by the factory.
        /// </summary>
        /// <param name="paperTypeInformationProvider">The paper information provider.</param>
        /// <param name="paperTypeHelper">The paper type helper.</param>
        public void Initialize(IPaperTypeInformationProvider paperTypeInformationProvider, IFeatureListHelper paperTypeHelper)
        {
            if (paperTypeInformationProvider == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("paperTypeInformationProvider"));
            }
            else if (paperTypeHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("paperTypeHelper"));
            }
            else
            {
                m_paperTypeInformationProvider = paperTypeInformationProvider;
                m_paperTypeOptions = paperTypeHelper.OptionsList;

                IFeatureOption holdForAttended = m_driverState.GetFeatureCurrentOption("JobHoldForAttendedMode");
                // This option and the output bin must exist when Initialize runs, since OptionName
                // is read without a null check.
                this.m_holdForAttendedOptionName = holdForAttended.OptionName;

                // Gets the current values if the output bin and the current paper type.
                IFeatureOption outputBin = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.JobOutputBin);
                this.m_outputbinOptionName = outputBin.OptionName;
            }
        }
        
        /// <summary>
        /// Resolves the constraint.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="optionName">Name of the option.</param>
        /// <param name="neededChanges">The needed changes.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "neededChanges can never be null")]
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
            // Paper type is not tracked here; the incoming option name is the only type value
            // checked.
            if (featureName == PrintSchemaNames.PageMediaType)
            {
                //Hold for attedended is needed for this media type?
                bool isHoldForAttendedModeNeeded = m_paperTypeInformationProvider.NeedsHoldMode(optionName);

                // The value compared is upper-case "OFF", unlike the "Off" used for gloss;
                // matching is case-sensitive.
                if (isHoldForAttendedModeNeeded && this.m_holdForAttendedOptionName == "OFF")
                {
                    StringBuilder message = new StringBuilder();
                    message.Append(UIStrings.STR_CUSTOM_MESSAGE_WARNING_HOLDFORATTENDED_BLOCK_1);
                    message.AppendLine();
                    message.Append(UIStrings.STR_CUSTOM_MESSAGE_WARNING_HOLDFORATTENDED_BLOCK_2);
                    message.AppendLine();
                    message.Append(UIStrings.STR_CUSTOM_MESSAGE_WARNING_HOLDFORATTENDED_BLOCK_3);

                    // A BlockingError dialog with the three joined warning lines is shown instead
                    // of quietly changing the mode.
                    ConstraintInformation info = new ConstraintInformation("JobHoldForAttendedMode", "OFF", message.ToString(), ConstraintDialogCategory.BlockingError);
                    neededChanges.Add(info);
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Raises the changed event of a feature.
        /// </summary>
        /// <param name="featureName">Name of the feature changed.</param>
        /// <param name="featureOption">New value.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "featureOption will never be null")]
        protected override void OnChangedFeature(string featureName, IFeatureOption featureOption)
        {
            string newValue = featureOption.OptionName;
            switch (featureName)
            {
                case PrintSchemaNames.JobOutputBin:
                    this.m_outputbinOptionName = newValue;
                    break;

                case "JobHoldForAttendedMode":
                    this.m_holdForAttendedOptionName = newValue;
                    break;
            }
        }

        /// <summary>
        /// Gets the constraint features list.
        /// </summary>
        /// <returns>The feature constraint list</returns>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            List<ConstraintInformation> constraintList = new List<ConstraintInformation>();

            // Paper types that need hold mode are blocked only while hold is OFF and the output is
            // the Stacker; any other bin blocks none.
            if (this.m_holdForAttendedOptionName != null && this.m_holdForAttendedOptionName == "OFF" && this.m_outputbinOptionName == "Stacker")
            {
                foreach (IFeatureListOption featureListOption in m_paperTypeOptions)
                {
                    if (m_paperTypeInformationProvider.NeedsHoldMode(featureListOption.OptionName))
                    {
                        constraintList.Add(new ConstraintInformation(PrintSchemaNames.PageMediaType, featureListOption.OptionName));
                    }
                }
            }

            return constraintList;
        }
        #endregion
    }
}

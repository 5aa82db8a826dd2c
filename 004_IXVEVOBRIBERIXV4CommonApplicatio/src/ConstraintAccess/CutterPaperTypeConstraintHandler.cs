/*
 * Keeps the cutter on/off option, the input bin and the paper type in step with the driver state,
 * and decides which paper types or which cutter setting to block. The constructor picks the cutter
 * feature the driver exposes, and every cutter constraint then uses that name. Initialize stores
 * the paper-type provider and the option list, which ResolveConstraint and
 * GetConstraintFeatureList both rely on. After that, the base HandleFeatureOptionChange sends each
 * change through OnChangedFeature to update the fields, then rebuilds the blocked list with
 * GetConstraintFeatureList.
 */
using System;
using System.Collections.Generic;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.Provider;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// This class handles the constraints related to the cutter paper type
    /// </summary>    
    public class CutterPaperTypeConstraintHandler : BaseConstraintHandler
    {
        private readonly IDriverState m_driverState;
        /// <summary>
        /// Either the auto-cutter or the multipage-cutter feature name, fixed at construction and
        /// used for every cutter constraint this handler emits.
        /// </summary>
        private readonly string m_cutterSchemaName;
        /// <summary>
        /// Every paper type option; it is scanned only while the cutter is "ON".
        /// </summary>
        private IList<IFeatureListOption> m_paperTypeOptions;
        private IPaperTypeInformationProvider m_paperTypeInformationProvider;
        /// <summary>
        /// Current cutter option name, compared against "ON"; null means the cutter is treated as
        /// not on.
        /// </summary>
        private string m_enableCutter;
        private string m_inputBinOptionName;
        private string m_paperTypeOptionName;

        /// <summary>
        /// Initializes a new instance of the <see cref="CutterPaperTypeConstraintHandler"/> class.
        /// </summary>
        /// <param name="driverState">State of the driver.</param>      
        public CutterPaperTypeConstraintHandler(IDriverState driverState)
        {
            if (driverState == null)
            {
                var logger = ServiceLocator.GetService<ILogger>();
                logger.WriteError("The driverState instance is null.");
                throw new ArgumentNullException("driverState", "driverState can not be null.");
            }

            m_driverState = driverState;
            // If the driver has a current auto-cutter option, the auto-cutter feature is used;
            // otherwise the multipage-cutter feature is assumed.
            m_cutterSchemaName = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.JobEnableAutoCutter) != null ? PrintSchemaNames.JobEnableAutoCutter : PrintSchemaNames.JobEnableMultipageCutter;
        }

        /// <summary>
        /// Initializes the specified paper type instance.
        /// </summary>
        /// <param name="paperTypeInformationProvider">The paper type information provider instance.</param>
        /// <param name="paperTypeHelper">The paper type helper instance.</param>
        public void Initialize(IPaperTypeInformationProvider paperTypeInformationProvider, IFeatureListHelper paperTypeHelper)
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

            m_paperTypeInformationProvider = paperTypeInformationProvider;
            // Keeps the helper's list as it is returned; GetConstraintFeatureList walks it on each
            // rebuild.
            m_paperTypeOptions = paperTypeHelper.OptionsList;

            m_driverState.GetFeatureCurrentOption(PrintSchemaNames.PageMediaType);

            var cutterOption = m_driverState.GetFeatureCurrentOption(m_cutterSchemaName);
            // The cutter feature may have no current option, in which case m_enableCutter stays
            // null.
            m_enableCutter = cutterOption != null ? cutterOption.OptionName : null;

            var inputBinOption = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.JobInputBin);
            // The input bin read here is what GetConstraintFeatureList checks first, so manual and
            // tray bins switch off every constraint.
            m_inputBinOptionName = inputBinOption.OptionName;

            var paperOption = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.PageMediaType);
            // A null paper type is passed straight to the provider on the cutter-off path of
            // GetConstraintFeatureList.
            m_paperTypeOptionName = paperOption != null ? paperOption.OptionName : null;
        }       

        /// <summary>
        /// Resolves the constraint.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="optionName">Name of the option.</param>
        /// <param name="neededChanges">The needed changes after constraint.</param>
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
            if (neededChanges == null)
            {
                var logger = ServiceLocator.GetService<ILogger>();
                logger.WriteError("The neededChanges instance is null.");
                throw new ArgumentNullException("neededChanges", "neededChanges can not be null.");
            }

            switch (featureName)
            {
                case PrintSchemaNames.PageMediaType:
                    // If the new paper type cannot be cut while the cutter is "ON", the cutter is
                    // asked to go "OFF". For example, picking an unsupported paper with the cutter
                    // on gives one change; with the cutter off, or a supported paper, no change is
                    // added.
                    if (!m_paperTypeInformationProvider.IsPaperCutterSupported(optionName) && 
                        m_enableCutter == "ON")
                    {
                        neededChanges.Add(new ConstraintInformation(m_cutterSchemaName, "OFF"));
                    }

                    break;
                // Only paper-type choices can trigger a change here; other features are just
                // logged.
                default:
                    var logger = ServiceLocator.GetService<ILogger>();
                    logger.WriteInfo("Cannot handle feature different of pagemediatype");
                    break;
            }
        }

        /// <summary>
        /// Called when [changed feature].
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="featureOption">The feature option.</param>
        protected override void OnChangedFeature(string featureName, IFeatureOption featureOption)
        {
            if (featureOption == null)
            {
                var logger = ServiceLocator.GetService<ILogger>();
                logger.WriteError("The featureOption instance is null.");
                throw new ArgumentNullException("featureOption", "The argument can not be null.");
            }

            var optionName = featureOption.OptionName;

            // Each field is updated only for its own feature name; other names are dropped without
            // any log entry.
            if (featureName == PrintSchemaNames.JobInputBin)
            {
                m_inputBinOptionName = optionName;
            }
            else if (featureName == PrintSchemaNames.JobEnableAutoCutter ||
                     featureName == PrintSchemaNames.JobEnableMultipageCutter)
            {
                // We use the same logic for both schemas
                m_enableCutter = optionName;
            }
            else if (featureName == PrintSchemaNames.PageMediaType)
            {
                // This value matters only while the cutter is not "ON".
                m_paperTypeOptionName = optionName;
            }                       
        }

        /// <summary>
        /// Gets the constraint feature list for updating the constraints.
        /// </summary>
        ///  <returns>
        /// Returns a reference of type <see cref="IList{ConstraintInformation}"/>.
        /// </returns>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            var constraintFeatures = new List<ConstraintInformation>();

            // A manual or tray input bin gives an empty list, so no paper type and no cutter
            // setting is blocked.
            if (FeatureUtils.IsInputBinManualOrTray(m_inputBinOptionName))
            {
                return constraintFeatures;
            }

            // With the cutter on, the blocking goes on paper types; with it off, it goes on the
            // cutter feature instead, but only when the current paper cannot be cut.
            if (m_enableCutter == "ON")
            {
                foreach (var paperTypeOption in m_paperTypeOptions)
                {
                    // Each paper type the provider reports as not supporting the cutter is blocked
                    // as its own entry.
                    if (!m_paperTypeInformationProvider.IsPaperCutterSupported(paperTypeOption.OptionName))
                    {
                        constraintFeatures.Add(new ConstraintInformation(PrintSchemaNames.PageMediaType, paperTypeOption.OptionName));
                    }
                }
            }
            else if (!m_paperTypeInformationProvider.IsPaperCutterSupported(m_paperTypeOptionName))
            {
                // if paper type is not supported we add the JobEnableMultiPageCutter or JobEnableAutoCutter feature as a constraint
                constraintFeatures.Add(new ConstraintInformation(m_cutterSchemaName, null));
            }

            // The list is empty when the bin is manual or a tray, when the cutter is on and every
            // paper type supports it, or when the cutter is off and the current paper supports it.
            return constraintFeatures;
        }
    }
}

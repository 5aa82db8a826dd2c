/*
 * Keeps cached copies of the current input bin, paper type, margins layout and vertical cutter
 * options, and uses them to decide which options conflict with borderless margins. Initialize must
 * run before ResolveConstraint or GetConstraintFeatureList, because it stores the paper type
 * provider and paper option list that both use, and it reads the starting options from the driver
 * state. OnChangedFeature keeps the cached names current. ResolveConstraint proposes replacement
 * values when a changed option clashes with the cached ones. GetConstraintFeatureList returns the
 * entries to block for the current state.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using DataAccess;
    using IXVEVO.BRIBERIX.V4.Common.Services;
    using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
    using Model;
    using Provider;
    using Services.Log;
    using Services.Utils;
    using System;

    /// <summary>
    /// Class that contains all the constraints related to borderless, auto refeed, inputBin and PageMediaType features
    /// </summary>
    public class BorderlessPaperTypeManualConstraintHandler : BaseConstraintHandler
    {
        /// <summary>
        /// Contains the driver status
        /// </summary>
        private readonly IDriverState m_driverState;

        /// <summary>
        /// The jobInputBin current option name
        /// </summary>
        private string m_jobInputBinOptionName;

        /// <summary>
        /// List with paperType possible values
        /// </summary>
        private IList<IFeatureListOption> m_paperTypeOptions;

        /// <summary>
        /// The paper information attribute provider
        /// </summary>
        private IPaperTypeInformationProvider m_paperTypeInformationProvider;

        /// <summary>
        /// The marginsLayout current option name
        /// </summary>
        private string m_marginsLayoutOptionName;

        /// <summary>
        /// The PageMediaType current option name
        /// </summary>
        private string m_pageMediaTypeOptionName;

        /// <summary>
        /// The vertical cutter current option name
        /// </summary>
        private string m_verticalCutterOptionName;

        /// <summary>
        /// Initializes a new instance of the <see cref="BorderlessPaperTypeManualConstraintHandler"/> class.
        /// </summary>
        /// <param name="driverState">The driver status.</param>
        public BorderlessPaperTypeManualConstraintHandler(IDriverState driverState)
        {
            this.m_driverState = driverState;
        }

        /// <summary>
        /// Initializes the instance of the current class.
        /// </summary>
        /// <param name="paperTypeInformationProvider">The paper type information provider.</param>
        /// <param name="paperTypeHelper">Provider to retrieve the paper type information.</param>
        public void Initialize(IPaperTypeInformationProvider paperTypeInformationProvider, IFeatureListHelper paperTypeHelper)
        {
            // Each null argument is reported through the exception service. The return that
            // follows ends Initialize before any field is assigned.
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

            this.m_paperTypeInformationProvider = paperTypeInformationProvider;
            // The paper option list is read here once, and GetConstraintFeatureList walks this
            // stored list.
            this.m_paperTypeOptions = paperTypeHelper.OptionsList;

            // Input bin, paper type and margins layout are dereferenced without a null check, so
            // the driver state must hold a current option for each of them.
            var jobInputBinFeatureOption = this.m_driverState.GetFeatureCurrentOption("JobInputBin");
            this.m_jobInputBinOptionName = jobInputBinFeatureOption.OptionName;

            var mediaFeatureOption = this.m_driverState.GetFeatureCurrentOption("PageMediaType");
            this.m_pageMediaTypeOptionName = mediaFeatureOption.OptionName;
            var marginsLayoutFeatureOption = this.m_driverState.GetFeatureCurrentOption("JobMarginsLayout");
            this.m_marginsLayoutOptionName = marginsLayoutFeatureOption.OptionName;
            var verticalCutterFeatureOption = this.m_driverState.GetFeatureCurrentOption("JobEnableVerticalCutter");
            // Only the vertical cutter may be absent. A null name selects separate branches in
            // GetConstraintFeatureList.
            this.m_verticalCutterOptionName = verticalCutterFeatureOption != null ? verticalCutterFeatureOption.OptionName : null;            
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
            // optionName is the newly chosen value, while the cached fields still hold the other
            // features' options that the new value is checked against.
            switch (featureName)
            {
                // optionName is not examined here, so any margins layout change runs these checks,
                // including a change to a non-borderless layout.
                case "JobMarginsLayout":
                    if (FeatureUtils.IsInputBinManualOrTray(this.m_jobInputBinOptionName))
                    {
                        // A manual or tray bin is replaced with AutoSelect, matching the two bin
                        // entries blocked while borderless is active.
                        neededChanges.Add(new ConstraintInformation("JobInputBin", "AutoSelect"));
                    }

                    // This check uses the cached paper type, not the new margins value, so a paper
                    // without borderless support is reset to AutoSelect.
                    if (!this.m_paperTypeInformationProvider.IsPaperBorderless(this.m_pageMediaTypeOptionName))
                    {                        
                        neededChanges.Add(new ConstraintInformation("PageMediaType", "AutoSelect"));
                    }

                    break;
                case "JobInputBin":
                    // The new bin value is not inspected, so any bin change made while the layout
                    // is borderless resets margins to Standard.
                    if (FeatureUtils.IsOptionBorderless(this.m_marginsLayoutOptionName))
                    {
                        neededChanges.Add(new ConstraintInformation("JobMarginsLayout", "Standard"));
                    }

                    break;
                case "PageMediaType":
                    // This uses optionName because the cached paper type still holds the old
                    // value. For example, with a borderless layout and a new paper for which
                    // IsPaperBorderless returns false, margins go back to Standard.
                    if (FeatureUtils.IsOptionBorderless(this.m_marginsLayoutOptionName) && !this.m_paperTypeInformationProvider.IsPaperBorderless(optionName))
                    {
                        neededChanges.Add(new ConstraintInformation("JobMarginsLayout", "Standard"));
                    }

                    break;
                default:
                    // Features other than these three are only logged and produce no needed
                    // changes.
                    ServiceLocator.GetService<ILogger>().WriteInfo("Cannot handle feature different of marginsLayout, inputbin or pagemediatype");
                    break;
            }
        }

        /// <summary>
        /// Called when [changed feature].
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="featureOption">The feature option.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "featureOption will never be null")]
        protected override void OnChangedFeature(string featureName, IFeatureOption featureOption)
        {
            // featureOption is dereferenced directly, and feature names that are not listed below
            // leave every cached field unchanged.
            string optionName = featureOption.OptionName;
            if (featureName == "JobMarginsLayout")
            {
                this.m_marginsLayoutOptionName = optionName;
            }
            else if (featureName == "PageMediaType")
            {
                this.m_pageMediaTypeOptionName = optionName;
            }
            else if (featureName == "JobInputBin")
            {
                this.m_jobInputBinOptionName = optionName;
            }
            else if (featureName == "JobEnableVerticalCutter")
            {
                this.m_verticalCutterOptionName = optionName;
            }
        }

        /// <summary>
        /// Gets the constraint feature list.
        /// </summary>
        /// <returns>The updated constraint feature list.</returns>        
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            List<ConstraintInformation> constraintFeaturesList = new List<ConstraintInformation>();            
            // Borderless branch: this blocks incompatible paper types, the cutter in one case, and
            // both manual and tray bins.
            if (FeatureUtils.IsOptionBorderless(this.m_marginsLayoutOptionName))
            {                
                // disable the paper types that do not support borderless
                foreach (var paperTypeFeatureOption in this.m_paperTypeOptions)
                {
                    // A paper without borderless support is blocked when there is no cutter option
                    // (null) or the cutter is "OFF". For any other cutter value, such as "ON", it
                    // stays selectable.
                    if (!m_paperTypeInformationProvider.IsPaperBorderless(paperTypeFeatureOption.OptionName))
                    {
                        if (this.m_verticalCutterOptionName != null)
                        {
                            if (this.m_verticalCutterOptionName == "OFF")
                            {
                                constraintFeaturesList.Add(new ConstraintInformation("PageMediaType", paperTypeFeatureOption.OptionName));
                            }
                        }
                        else
                        {
                            constraintFeaturesList.Add(new ConstraintInformation("PageMediaType", paperTypeFeatureOption.OptionName));
                        }
                    }
                }

                // With the cutter "ON", a current paper that fails IsPaperBorderless but passes
                // IsPaperYBorderless causes an entry with no option name for the vertical cutter
                // feature.
                if (this.m_verticalCutterOptionName != null && this.m_verticalCutterOptionName == "ON" && !m_paperTypeInformationProvider.IsPaperBorderless(m_pageMediaTypeOptionName) &&
                    m_paperTypeInformationProvider.IsPaperYBorderless(m_pageMediaTypeOptionName))
                {
                    constraintFeaturesList.Add(new ConstraintInformation("JobEnableVerticalCutter", null));
                }
                
                // Both bins are listed while borderless is active, the same bins that
                // ResolveConstraint moves to AutoSelect.
                constraintFeaturesList.Add(new ConstraintInformation("JobInputBin", "Manual"));
                constraintFeaturesList.Add(new ConstraintInformation("JobInputBin", "Tray"));
            }
            else
            {
                // Non-borderless branch: margins layout is blocked for a manual or tray bin
                // whatever the paper is. Otherwise the result depends on the cutter and the
                // current paper.
                if (FeatureUtils.IsInputBinManualOrTray(this.m_jobInputBinOptionName))
                {
                    constraintFeaturesList.Add(new ConstraintInformation("JobMarginsLayout", null));
                }   
                else if (this.m_verticalCutterOptionName != null)
                {
                    // With the cutter "OFF", only full borderless support on the current paper
                    // keeps margins layout open.
                    if (this.m_verticalCutterOptionName == "OFF")
                    {
                        if (!this.m_paperTypeInformationProvider.IsPaperBorderless(this.m_pageMediaTypeOptionName))
                        {
                            constraintFeaturesList.Add(new ConstraintInformation("JobMarginsLayout", null));
                        } 
                    }
                    else
                    {                        
                        // With the cutter at any other value, passing either check keeps margins
                        // open. For example, IsPaperBorderless false and IsPaperYBorderless true
                        // adds no entry, while both false add one.
                        if (!this.m_paperTypeInformationProvider.IsPaperBorderless(this.m_pageMediaTypeOptionName)
                            && !this.m_paperTypeInformationProvider.IsPaperYBorderless(this.m_pageMediaTypeOptionName))
                        {
                            constraintFeaturesList.Add(new ConstraintInformation("JobMarginsLayout", null));
                        }                       
                    }
                }
                else
                {
                    // With no cutter option, the rule is the same as "OFF": only IsPaperBorderless
                    // decides.
                    if (!this.m_paperTypeInformationProvider.IsPaperBorderless(this.m_pageMediaTypeOptionName))
                    {
                        constraintFeaturesList.Add(new ConstraintInformation("JobMarginsLayout", null));
                    }
                }
            }

            // The list is empty when nothing conflicts, and it is rebuilt from the cached fields
            // on each call.
            return constraintFeaturesList;
        }
    }
}

/*
 * Works out which print-quality, paper-type and print-mode-option choices conflict with the
 * current print mode number, and which changes resolve a proposed conflict. Initialize reads the
 * current print mode number and the slider information for the selected paper type from the driver
 * state, and records which of the four option features exist. OnChangedFeature keeps the mode
 * number and slider current as features change. GetConstraintFeatureList uses them to list choices
 * that would lead to a mode the slider does not allow. ResolveConstraint takes a proposed quality
 * or paper choice and appends the changes that bring the mode back into the allowed set.
 * Initialize must run first, because every paper-type lookup goes through the provider it stores.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.PrintQualitySlider;
using IXVEVO.BRIBERIX.V4.Common.Application.Provider;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// Constraint handler for the print mode controls
    /// </summary>
    public class PrintModeConstraintHandler : BaseConstraintHandler
    {
        /// <summary>
        /// used to mask a print mode
        /// </summary>
        private const int OutputqualityMask = 7; //111

        /// <summary>
        /// Source of the starting print mode number and paper type; it is read only in Initialize.
        /// </summary>
        private readonly IDriverState m_driverState;

        /// <summary>
        /// The current print mode
        /// </summary>
        private int m_currentPrintModeNumber;

        /// <summary>
        /// Maps a paper type option name to its slider information; Initialize sets it, and every
        /// later paper-type lookup in this class goes through it.
        /// </summary>
        private IPaperTypeInformationProvider m_paperTypeInformationProvider;

        /// <summary>
        /// Information for the slider which corresponds to the current paper type
        /// </summary>
        private SliderInformation m_sliderInformationForCurrentPaperType;

        /// <summary>
        /// The values in the paere type feature
        /// </summary>
        private IList<IFeatureListOption> m_paperTypeOptions;

        /// <summary>
        /// Whether each option feature exists, captured once in Initialize. ResolveConstraint never
        /// proposes a change to an absent feature, and all four flags are passed to
        /// GetOneStepPossibleStates.
        /// </summary>
        private bool m_isEconomodeFeaturePresent;
        private bool m_isMaxDetailFeaturePresent;
        private bool m_isMorePassesFeaturePresent;
        private bool m_isUnidirectionalFeaturePresent;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintModeConstraintHandler"/> class.
        /// </summary>
        public PrintModeConstraintHandler(IDriverState driverState)
        {
            // Stored without a null check; Initialize is the first member that reads from it.
            m_driverState = driverState;
        }

        /// <summary>
        /// Sets the driver state to read the values to create the slider information
        /// </summary>
        /// <param name="paperTypeInformationProvider"></param>
        /// <param name="paperTypeHelper">the helper which lets us access the involved features</param>
        /// <param name="economodeHelper">the helper which lets us access the Economode feature</param>
        /// <param name="maxDetailHelper">the helper which lets us access the MaxDetail feature</param>
        /// <param name="morePassesHelper">the helper which lets us access the MorePasses feature</param>
        /// <param name="unidirectionalHelper">the helper which lets us access the Unidirectional feature</param>
        /// <param name="qualityPrintHelper">the helper which lets us access the output quality feature</param>
        public void Initialize(IPaperTypeInformationProvider paperTypeInformationProvider, IFeatureListHelper paperTypeHelper,
                IFeatureHelper economodeHelper, IFeatureHelper maxDetailHelper, IFeatureHelper morePassesHelper,
                IFeatureHelper unidirectionalHelper, IFeatureHelper qualityPrintHelper)
        {
            // Arguments are checked in this order, so only the first null one is reported. The
            // return runs only if TraceAndThrow comes back, and then no field has been set yet.
            if (paperTypeHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("paperTypeHelper"));
                return;
            }
            if (economodeHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("economodeHelper"));
                return;
            }
            if (maxDetailHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("maxDetailHelper"));
                return;
            }
            if (morePassesHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("morePassesHelper"));
                return;
            }
            if (unidirectionalHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("unidirectionalHelper"));
                return;
            }
            if (paperTypeInformationProvider == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("paperTypeInformationProvider"));
                return;
            }
            if (qualityPrintHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("qualityPrintHelper"));
                return;
            }

            m_paperTypeInformationProvider = paperTypeInformationProvider;
            m_paperTypeOptions = paperTypeHelper.OptionsList;
            m_isEconomodeFeaturePresent = economodeHelper.FeatureExists();
            m_isMaxDetailFeaturePresent = maxDetailHelper.FeatureExists();
            m_isMorePassesFeaturePresent = morePassesHelper.FeatureExists();
            m_isUnidirectionalFeaturePresent = unidirectionalHelper.FeatureExists();

            // The print mode number travels as the option name of an internal feature, so it is
            // parsed as an invariant-culture integer. A non-numeric name makes Convert.ToInt32
            // throw FormatException.
            var printModeOption = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.InternalFeatureNames.PrintModeNumberInformation);
            m_currentPrintModeNumber = Convert.ToInt32(printModeOption.OptionName, CultureInfo.InvariantCulture);

            var driverOption = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.PageMediaType);
            // Slider information for the paper type selected now; it defines the set of allowed
            // mode numbers.
            m_sliderInformationForCurrentPaperType = m_paperTypeInformationProvider.GetSliderInformationForPaperType(driverOption.OptionName);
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
            // Works on local copies so a rejected quality or paper choice never changes the stored
            // print mode or slider; only later PrintModeNumberInformation and PageMediaType changes
            // update them.
            var printMode = m_currentPrintModeNumber;
            var sliderInformation = m_sliderInformationForCurrentPaperType;

            // Only proposed quality and paper-type choices are checked. Any other feature is
            // logged, and neededChanges is left untouched.
            switch (featureName)
            {
                case PrintSchemaNames.PageOutputQuality:
                    // The new quality is merged into the stored mode number, which equals the
                    // local copy at this point.
                    printMode = PrintMode.UpdatePrintModeNumberForNewPageOutputQualityOption(m_currentPrintModeNumber, optionName);
                    break;
                case PrintSchemaNames.PageMediaType:
                    // The paper being tried is checked against its own slider.
                    sliderInformation = m_paperTypeInformationProvider.GetSliderInformationForPaperType(optionName);
                    break;
                default:
                    ServiceLocator.GetService<ILogger>().WriteInfo(string.Format(CultureInfo.InvariantCulture, "Not handling feature {0}, option {1}", featureName, optionName));
                    return;
            }

            // If the proposed combination is already allowed, no change is needed and nothing is
            // added.
            if (sliderInformation.PrintMode.Contains(printMode))
                return;

            // The count is remembered so the fallback below can tell whether the single-option
            // pass added anything.
            var previousCount = neededChanges.Count;

            // Each entry pairs an option with the job feature that controls it and whether that
            // feature exists. List order sets priority: Economode first, then MaxDetail,
            // MorePasses and Unidirectional.
            var dependencies = new List<Tuple<PrintModeOption, string, bool>>
            {
                new Tuple<PrintModeOption, string, bool>(PrintModeOption.Economode, "JobEconomode", m_isEconomodeFeaturePresent),
                new Tuple<PrintModeOption, string, bool>(PrintModeOption.MaxDetail, "JobMaxDetail", m_isMaxDetailFeaturePresent),
                new Tuple<PrintModeOption, string, bool>(PrintModeOption.MorePasses, "JobMorePasses", m_isMorePassesFeaturePresent),
                new Tuple<PrintModeOption, string, bool>(PrintModeOption.Unidirectional, "JobUnidirectional", m_isUnidirectionalFeaturePresent)
            };
            
            // First pass: take the first existing option for which UpdatePrintModeNumber yields a
            // mode the slider allows. That whole feature is asked to change (null option), and the
            // break limits this pass to one change.
            foreach(var dependency in dependencies)
            {
                if (dependency.Item3)
                {
                    int printModeAfterOneDependencyIsReset = PrintMode.UpdatePrintModeNumber(printMode, dependency.Item1);
                    if (sliderInformation.PrintMode.Contains(printModeAfterOneDependencyIsReset))
                    {
                        neededChanges.Add(new ConstraintInformation(dependency.Item2, null));
                        break;
                    }
                }
            }

            // No single option fixed the mode. Instead, every existing option that
            // HasPrintModeOptionChangedAndIsOn reports between the bare quality bits and the full
            // mode is flagged.
            if(neededChanges.Count == previousCount)
            {
                // The mask keeps the three low bits, which the code treats as the output quality.
                // For example, mode 13 (binary 1101) gives 5 (binary 101).
                var outputQuality = printMode & OutputqualityMask;

                foreach(var dependency in dependencies)
                {
                    if (dependency.Item3 && PrintMode.HasPrintModeOptionChangedAndIsOn(outputQuality, printMode, dependency.Item1))
                    {
                        neededChanges.Add(new ConstraintInformation(dependency.Item2, null));
                    }
                }
            }

            // This always runs after the option passes. It proposes the first SliderMap entry the
            // slider allows, by its output quality name, and stops. If no entry is allowed, no
            // quality change is added.
            foreach (var sliderPrintModeNumber in sliderInformation.SliderMap)
            {
                var printModeName = PrintMode.OutputQualityName(sliderPrintModeNumber);

                if (sliderInformation.PrintMode.Contains(sliderPrintModeNumber))
                {
                    neededChanges.Add(new ConstraintInformation(PrintSchemaNames.PageOutputQuality, printModeName));
                    return;
                }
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
            // featureOption is dereferenced without a null check.
            string changedOptionName = featureOption.OptionName;

            switch (featureName)
            {
                case PrintSchemaNames.InternalFeatureNames.PrintModeNumberInformation:
                    // The new baseline mode read by ResolveConstraint and
                    // GetConstraintFeatureList. It is parsed the same way as in Initialize.
                    m_currentPrintModeNumber = Convert.ToInt32(changedOptionName, CultureInfo.InvariantCulture);
                    break;
                case PrintSchemaNames.PageMediaType:
                    // Uses the provider stored by Initialize, so a paper change notified before
                    // Initialize has no provider to query.
                    m_sliderInformationForCurrentPaperType = m_paperTypeInformationProvider.GetSliderInformationForPaperType(changedOptionName);
                    break;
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
            //get all print modes that are one step away from current mode
            var states = PrintMode.GetOneStepPossibleStates(m_currentPrintModeNumber, m_isEconomodeFeaturePresent, m_isMaxDetailFeaturePresent, m_isMorePassesFeaturePresent, m_isUnidirectionalFeaturePresent);

            var constraintInfos = new List<ConstraintInformation>();

            // Modes permitted for the currently selected paper type.
            var allowedPrintModes = m_sliderInformationForCurrentPaperType.PrintMode;
            
            // Each neighbouring mode the slider disallows adds one entry. The first option found
            // turned on by HasPrintModeOptionChangedAndIsOn, checked Economode, MaxDetail,
            // MorePasses, Unidirectional, becomes a whole-feature entry. Otherwise the neighbour's
            // quality name is constrained. Entries are not deduplicated, so one feature can appear
            // more than once.
            foreach(var printModeNumber in states)
            {
                //if a possible mode isnt possible expand it
                if(!allowedPrintModes.Contains(printModeNumber))
                {
                    //match with which mode its missing
                    if(PrintMode.HasPrintModeOptionChangedAndIsOn(m_currentPrintModeNumber, printModeNumber, PrintModeOption.Economode))
                    {
                        constraintInfos.Add(new ConstraintInformation("JobEconomode", null));
                    }
                    else if(PrintMode.HasPrintModeOptionChangedAndIsOn(m_currentPrintModeNumber, printModeNumber, PrintModeOption.MaxDetail))
                    {
                        constraintInfos.Add(new ConstraintInformation("JobMaxDetail", null));
                    }
                    else if(PrintMode.HasPrintModeOptionChangedAndIsOn(m_currentPrintModeNumber, printModeNumber, PrintModeOption.MorePasses))
                    {
                        constraintInfos.Add(new ConstraintInformation("JobMorePasses", null));
                    }
                    else if(PrintMode.HasPrintModeOptionChangedAndIsOn(m_currentPrintModeNumber, printModeNumber, PrintModeOption.Unidirectional))
                    {
                        constraintInfos.Add(new ConstraintInformation("JobUnidirectional", null));
                    }
                    else
                    {
                        constraintInfos.Add(new ConstraintInformation(PrintSchemaNames.PageOutputQuality, PrintMode.OutputQualityName(printModeNumber)));
                    }
                }
            }

            // Adds every paper type whose own slider does not allow the current mode number. The
            // provider is queried once per paper option on each call.
            constraintInfos.AddRange(m_paperTypeOptions.Select(featureListOption => new
            {
                featureListOption,
                sliderInfo = m_paperTypeInformationProvider.GetSliderInformationForPaperType(featureListOption.OptionName)
            }).Where(e => !e.sliderInfo.PrintMode.Contains(m_currentPrintModeNumber)).Select(e => new ConstraintInformation(PrintSchemaNames.PageMediaType, e.featureListOption.OptionName)));
            // A new list is built on every call.
            return constraintInfos;
        }

    }
}

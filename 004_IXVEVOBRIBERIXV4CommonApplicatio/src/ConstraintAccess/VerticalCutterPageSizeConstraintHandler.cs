/*
 * Decides which page sizes and scaling choices conflict with the vertical cutter, and which
 * follow-up changes a new page size or scaling choice requires. Initialize caches the current
 * option names, the page size list, the cutter limits and the paper type provider, and
 * OnChangedFeature keeps those names current. ResolveConstraint and GetConstraintFeatureList both
 * derive an effective page size and test it against the limits through the four Check methods.
 * That size is either a list entry scaled by the custom percentage or the entry named by the page
 * size or scaling option. Initialize must run first, because both methods read the cached list and
 * provider without null checks.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;
    using Model;
    using Provider;
    using DataAccess;
    using Services.Utils;
    using Services;
    using Services.Exceptions;
    using Services.Log;
    using Services.Localization;

    /// <summary>
    ///     Vertical Cutter Constraint Handler which implements IConstraintHandler and enclosed logic to handle 
    /// vertical cutter
    /// </summary>
    public class VerticalCutterPageSizeConstraintHandler : BaseConstraintHandler
    {
        /// <summary> Selected Page size option</summary>
        private string m_pageSizeOptionName;

        /// <summary> Selected Scaling option</summary>
        private string m_scalingOptionsName;

        /// <summary> Selected Vertical Cutter option</summary>
        private string m_verticalCutterOptionName;

        /// <summary> Selected Paper Type option</summary>
        private string m_paperTypeOptionName;

        /// <summary> Selected Margins Layout option</summary>
        private string m_marginsLayoutOptionName;

        /// <summary> Selected Page size option</summary>
        private IPageSizeFeatureOption m_pageSizeOptionValue;

        /// <summary> Page Size Options List</summary>
        private IList<IFeatureListOption> m_pageSizeOptions;

        /// <summary> Paper Type Information Provider</summary>
        private IPaperTypeInformationProvider m_paperTypeInformationProvider;

        /// <summary> Scaling value as number without %</summary>
        private ushort m_scalingValue;

        /// <summary> Max Vertical Cutter Width in Microns</summary>
        private int m_maxVCutterWidthInMicrons;

        /// <summary> Min Vertical Cutter Width in Microns</summary>
        private int m_minVCutterWidthInMicrons;

        /// <summary>
        /// Initializes the specified page size helper.
        /// </summary>
        /// <param name="driverState">The driver state.</param>
        /// <param name="pageSizeHelper">The page size helper.</param>
        /// <param name="maxVCutterWidth">Max Vertical Cutter Width in Microns</param>
        /// <param name="minVCutterWidth">Min Vertical Cutter Width in Microns</param>
        /// <param name="mediaTypeInformationProvider">The Paper Type Information Provider</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "driverState will never be null")]
        public void Initialize(IDriverState driverState, IFeatureListHelper pageSizeHelper, int maxVCutterWidth, int minVCutterWidth, IPaperTypeInformationProvider mediaTypeInformationProvider)
        {
            // Each failed check passes the exception to the exception service and then returns, so
            // no field is assigned from a partly valid set of arguments.
            if (pageSizeHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("pageSizeHelper"));
                return;
            }

            if (driverState == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("driverState"));
                return;
            }

            if (mediaTypeInformationProvider == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentException("paperTypeInformationProvider"));
                return;
            }

            m_paperTypeInformationProvider = mediaTypeInformationProvider;
            m_pageSizeOptions = pageSizeHelper.OptionsList;
            // Both limits are in microns and are compared with strict inequalities in the Check
            // methods, so a side exactly equal to a limit counts as within it.
            this.m_maxVCutterWidthInMicrons = maxVCutterWidth;
            this.m_minVCutterWidthInMicrons = minVCutterWidth;
            IFeatureOption option = driverState.GetFeatureCurrentOption("PageScaling");
            this.m_scalingOptionsName = option != null ? option.OptionName : null;
            // For CustomSquare the percentage text is parsed as a base-10 number, and
            // Convert.ToUInt16 throws for text that is not a number or is above 65535. Any other
            // scaling choice, or no current option, uses 100, so scaled sizes equal the page size.
            // A CustomSquare option that is not a ScalingPercentageOption leaves m_scalingValue
            // unchanged, which is 0 on a new instance.
            if (this.m_scalingOptionsName != null && this.m_scalingOptionsName == "CustomSquare")
            {
                ScalingPercentageOption scalingPercentageOption = option as ScalingPercentageOption;
                if (scalingPercentageOption != null)
                {
                    this.m_scalingValue = Convert.ToUInt16(scalingPercentageOption.Percentage, 10);
                }
            }
            else
            {
                this.m_scalingValue = 100;
            }

            // Each cached name is null when the driver state has no current option for that
            // feature. A null cutter name makes GetConstraintFeatureList return an empty list, and
            // a null margins layout name skips the margins check in ResolveConstraint.
            IFeatureOption referenceToOption = driverState.GetFeatureCurrentOption("JobEnableVerticalCutter");
            this.m_verticalCutterOptionName = referenceToOption != null ? referenceToOption.OptionName : null;
            IFeatureOption pageMediaSizeReferenceToOption = driverState.GetFeatureCurrentOption("PageMediaSize");
            this.m_pageSizeOptionName = pageMediaSizeReferenceToOption != null ? pageMediaSizeReferenceToOption.OptionName : null;
            IFeatureOption paperTypeReferenceToOption = driverState.GetFeatureCurrentOption("PageMediaType");
            this.m_paperTypeOptionName = paperTypeReferenceToOption != null ? paperTypeReferenceToOption.OptionName : null;
            IFeatureOption marginsLayoutOptionValue = driverState.GetFeatureCurrentOption("JobMarginsLayout");
            this.m_marginsLayoutOptionName = marginsLayoutOptionValue != null ? marginsLayoutOptionValue.OptionName : null;
        }

        /// <summary>
        /// Resolves the constraint.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="optionName">Name of the option.</param>
        /// <param name="neededChanges">The needed changes.</param>
        /// <exception cref="System.ArgumentNullException">The neededChanges instance is null</exception>
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
            // neededChanges is the output: this method only appends to it and never clears it.
            if (neededChanges == null)
            {
                ServiceLocator.GetService<ILogger>().WriteError("The neededChanges instance is null");
                throw new ArgumentNullException("neededChanges", "neededChanges cannot be null");
            }

            switch (featureName)
            {
                case "PageMediaSize":
                    m_pageSizeOptionName = optionName;
                    // The chosen size is looked up by name. If no entry matches, or the match is
                    // not an IPageSizeFeatureOption, the value becomes null, yet the size
                    // computation below dereferences it. The option must therefore name an entry
                    // of the page size list.
                    m_pageSizeOptionValue = m_pageSizeOptions.FirstOrDefault(opt => opt.OptionName.Equals(optionName)) as IPageSizeFeatureOption;
                    break;
                case "PageScaling":
                    // None and CustomSquare keep the current page size as the base size. Any other
                    // scaling option is itself a page size name and replaces the base size, so the
                    // size scaled to is what gets tested.
                    string searchOption = (optionName == "None" || optionName == "CustomSquare") ? m_pageSizeOptionName : optionName;
                    m_scalingOptionsName = optionName;
                    m_pageSizeOptionValue = m_pageSizeOptions.FirstOrDefault(opt => opt.OptionName.Equals(searchOption)) as IPageSizeFeatureOption;
                    break;
                default:
                    // Other features change nothing here, because the size check below runs only
                    // for page size and scaling.
                    ServiceLocator.GetService<ILogger>().WriteInfo("Cannot handle feature different of pagemediasize or pagescaling");
                    break;
            }

            if (featureName == "PageScaling" || featureName == "PageMediaSize")
            {
                UInt32 newWidthInMicrons = 0;
                UInt32 newHeightInMicrons = 0;

                // Custom scaling multiplies each side by the percentage and drops the fraction.
                // For example, 210000 at 75 gives 157500, and 297001 at 50 gives 148500 after
                // truncating 148500.5.
                if (m_scalingOptionsName == "CustomSquare")
                {
                    newWidthInMicrons = (uint)Math.Truncate((m_pageSizeOptionValue.WidthInMicrons * m_scalingValue) / 100.0);
                    newHeightInMicrons = (uint)Math.Truncate((m_pageSizeOptionValue.HeightInMicrons * m_scalingValue) / 100.0);
                }
                else
                {
                    newWidthInMicrons = m_pageSizeOptionValue.WidthInMicrons;
                    newHeightInMicrons = m_pageSizeOptionValue.HeightInMicrons;
                }

                // The three conditions are tried in order, and only the first match produces a
                // change. With limits of 200000 and 1000000: 150000 x 180000 is below the minimum
                // on both sides, so the cutter is set OFF. 150000 x 1200000 matches the maximum
                // check before the short-edge check, so it is also set OFF. 150000 x 300000
                // matches only the short-edge check, keeping the cutter ON behind an OK/Cancel
                // dialog.
                if (m_verticalCutterOptionName == "ON")
                {
                    string message = string.Empty;
                    ConstraintDialogCategory category = ConstraintDialogCategory.NONE;
                    bool conditionsApply = false;
                    string newVerticalCutterOption = "OFF";
                    if (CheckPageMinimunSizeConditions(newWidthInMicrons, newHeightInMicrons))
                    {
                        message = UIStrings.STR_CUSTOM_MESSAGE_VTRIMMER_MAX_PAGE_SIZE;
                        conditionsApply = true;
                    }
                    else if (CheckPageMaxSizeConditions(newWidthInMicrons, newHeightInMicrons))
                    {
                        message = UIStrings.STR_CUSTOM_MESSAGE_VTRIMMER_MAX_PAGE_SIZE;
                        conditionsApply = true;
                    }
                    else if (CheckShortEdgeMinimunSizeConditions(newWidthInMicrons, newHeightInMicrons))
                    {
                        message = UIStrings.STR_CUSTOM_MESSAGE_VTRIMMER_200MM;
                        category = ConstraintDialogCategory.ButtonOkCancel;
                        conditionsApply = true;
                        newVerticalCutterOption = "ON";
                        
                    }

                    // When no condition matches, no cutter change is added.
                    if (conditionsApply)
                    {
                        neededChanges.Add(new ConstraintInformation("JobEnableVerticalCutter", newVerticalCutterOption, message, category));
                    }
                   
                    // This runs whenever the cutter is ON, whatever the size outcome above. A
                    // borderless layout on paper that is Y-borderless but not fully borderless is
                    // switched back to Standard.
                    if (this.m_marginsLayoutOptionName != null && FeatureUtils.IsOptionBorderless(this.m_marginsLayoutOptionName) &&
                        !this.m_paperTypeInformationProvider.IsPaperBorderless(m_paperTypeOptionName) &&
                        this.m_paperTypeInformationProvider.IsPaperYBorderless(m_paperTypeOptionName))
                    {
                        neededChanges.Add(new ConstraintInformation("JobMarginsLayout", "Standard"));
                    }
                }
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
            // featureOption must not be null, since its name is read before the switch.
            string optionName = featureOption.OptionName;
            switch (featureName)
            {
                case "JobEnableVerticalCutter":
                    m_verticalCutterOptionName = optionName;
                    break;
                case "PageMediaSize":
                    // m_pageSizeOptionValue is not refreshed here; it is recomputed the next time
                    // ResolveConstraint or GetConstraintFeatureList runs.
                    m_pageSizeOptionName = optionName;
                    break;
                case "PageScaling":
                    m_scalingOptionsName = optionName;
                    // Only CustomSquare reloads the percentage. Other scaling choices leave
                    // m_scalingValue as it was, which does not affect results, because every read
                    // of it sits behind a CustomSquare check.
                    if (optionName == "CustomSquare")
                    {
                        ScalingPercentageOption scalingPercentageOption = featureOption as ScalingPercentageOption;
                        if (scalingPercentageOption != null)
                        {
                            m_scalingValue = Convert.ToUInt16(scalingPercentageOption.Percentage, 10);
                        }
                    }

                    break;
                case "JobMarginsLayout":
                    m_marginsLayoutOptionName = optionName;
                    break;
                case "PageMediaType":
                    m_paperTypeOptionName = optionName;
                    break;
                default:
                    ServiceLocator.GetService<ILogger>().WriteInfo(string.Format(CultureInfo.InvariantCulture, "Not handling feature {0}, option {1}", featureName, optionName));
                    break;
            }
        }

        /// <summary>
        /// Gets the constraint feature list.
        /// </summary>
        /// <returns></returns>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            // A new list is built on each call, so nothing carries over between calls.
            var constraintFeatureList = new List<ConstraintInformation>();

            if (null != m_verticalCutterOptionName)
            {
                bool foundPageSize = false;

                // With custom scaling, every page size is tested at its scaled size. The current
                // page size also decides the cutter and scaling entries.
                if (m_scalingOptionsName == "CustomSquare")
                {
                    foreach (IFeatureListOption pageSizeOption in this.m_pageSizeOptions)
                    {
                        // The explicit cast requires every list entry to implement
                        // IPageSizeFeatureOption; any other entry throws InvalidCastException.
                        IPageSizeFeatureOption pageSizeOptionValue = (IPageSizeFeatureOption)pageSizeOption;

                        var newWidthInMicrons = (uint)Math.Truncate((pageSizeOptionValue.WidthInMicrons * m_scalingValue) / 100.0);
                        var newHeightInMicrons = (uint)Math.Truncate((pageSizeOptionValue.HeightInMicrons * m_scalingValue) / 100.0);

                        //Check only when vertical cutter is ON
                        if (this.m_verticalCutterOptionName == "ON" && CheckPageSizeConditions(newWidthInMicrons, newHeightInMicrons))
                        {
                            // Each page size whose scaled size breaks a limit is listed. For
                            // example, at 50% with a minimum of 200000, a 297000 x 420000 page
                            // becomes 148500 x 210000 and is listed through the short-edge check.
                            constraintFeatureList.Add(new ConstraintInformation("PageMediaSize", pageSizeOptionValue.OptionName));
                        }

                        //Check only current page media size value
                        if (pageSizeOption.OptionName.Equals(m_pageSizeOptionName))
                        {
                            m_pageSizeOptionValue = pageSizeOptionValue;
                            if (CheckPageSizeConditions(newWidthInMicrons, newHeightInMicrons))
                            {
                                //Required condition to turn OFF vertical cutter 
                                if (CheckPageMinimunSizeConditions(newWidthInMicrons, newHeightInMicrons) || CheckPageMaxSizeConditions(newWidthInMicrons, newHeightInMicrons))
                                {
                                    // Unlike the short-edge case, a current size that is below the
                                    // minimum or fails the maximum check lists the cutter feature
                                    // itself, with a null option.
                                    constraintFeatureList.Add(new ConstraintInformation("JobEnableVerticalCutter", null));
                                }
                                //Required condition to turn ON vertical cutter 
                                if (this.m_verticalCutterOptionName == "ON")
                                {
                                    constraintFeatureList.Add(new ConstraintInformation("PageScaling", "CustomSquare"));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without custom scaling, None makes the current page size the effective size,
                    // and any other scaling name is looked up as a page size entry. A null scaling
                    // name matches no entry, so foundPageSize stays false.
                    string searchOption = (m_scalingOptionsName == "None" ? m_pageSizeOptionName : m_scalingOptionsName);
                    foreach (IFeatureListOption option in this.m_pageSizeOptions)
                    {
                        IPageSizeFeatureOption pageSizeOptionValue = (IPageSizeFeatureOption)option;

                        if (option.OptionName.Equals(searchOption))
                        {
                            m_pageSizeOptionValue = pageSizeOptionValue;
                            foundPageSize = true;
                        }

                        //Check only when vertical cutter is ON
                        if (this.m_verticalCutterOptionName == "ON" && CheckPageSizeConditions(pageSizeOptionValue.WidthInMicrons,pageSizeOptionValue.HeightInMicrons))
                        {
                            // When scaling names the target size, the conflicting choice is that
                            // scaling option, so the entry is listed under PageScaling rather than
                            // PageMediaSize. Sizes in this branch are the unscaled list values.
                            if(m_scalingOptionsName == "None")
                            {
                                constraintFeatureList.Add(new ConstraintInformation("PageMediaSize", option.OptionName));
                            }
                            else
                            {
                                constraintFeatureList.Add(new ConstraintInformation("PageScaling", option.OptionName));
                            }
                        }
                    }

                    // foundPageSize guards the cached value, which may otherwise be null or still
                    // hold an entry from an earlier call.
                    if (foundPageSize && CheckPageSizeConditions(m_pageSizeOptionValue.WidthInMicrons, m_pageSizeOptionValue.HeightInMicrons))
                    {
                        //Required condition to turn OFF vertical cutter 
                        if (CheckPageMinimunSizeConditions(m_pageSizeOptionValue.WidthInMicrons, m_pageSizeOptionValue.HeightInMicrons) || CheckPageMaxSizeConditions(m_pageSizeOptionValue.WidthInMicrons, m_pageSizeOptionValue.HeightInMicrons))
                        {
                            constraintFeatureList.Add(new ConstraintInformation("JobEnableVerticalCutter", null));
                        }
                        //Required condition to turn ON vertical cutter 
                        if (this.m_scalingOptionsName == "None" && this.m_verticalCutterOptionName == "ON")
                        {
                            // m_scalingOptionsName is always "None" at this point, so this lists
                            // the None scaling option.
                            constraintFeatureList.Add(new ConstraintInformation("PageScaling", m_scalingOptionsName));
                        }
                    }
                }
            }

            return constraintFeatureList;
        }

        /// <summary>Checks the page minimun size conditions.</summary>
        /// <param name="width">The width.</param>
        /// <param name="length">The length.</param>
        /// <returns>True if meets the conditions, False otherwise</returns>
        private bool CheckPageMinimunSizeConditions(UInt32 width, UInt32 length)
        {
            // True only when both sides are strictly below the minimum. With a minimum of 200000,
            // 150000 x 199999 is true but 150000 x 200000 is false.
            return width < m_minVCutterWidthInMicrons && length < m_minVCutterWidthInMicrons;
        }

        /// <summary>Checks the Short edge minimun size conditions.</summary>
        /// <param name="width">The width.</param>
        /// <param name="length">The length.</param>
        /// <returns>True if meets the conditions, False otherwise</returns>
        private bool CheckShortEdgeMinimunSizeConditions(UInt32 width, UInt32 length)
        {
            // Needs one side strictly below the minimum and the other strictly above it. A side
            // equal to the minimum makes this false, as in 150000 x 200000.
            return (width < m_minVCutterWidthInMicrons && length > m_minVCutterWidthInMicrons) || (width > m_minVCutterWidthInMicrons && length < m_minVCutterWidthInMicrons) ;
        }

        /// <summary>Checks the page size conditions.</summary>
        /// <param name="width">The width.</param>
        /// <param name="length">The length.</param>
        /// <returns>True if meets the conditions, False otherwise</returns>
        private bool CheckPageSizeConditions(UInt32 width, UInt32 length)
        {
            // The union of the three checks, used to decide whether a size conflicts with the
            // cutter at all.
            return CheckPageMinimunSizeConditions(width, length) || CheckPageMaxSizeConditions(width, length) || CheckShortEdgeMinimunSizeConditions(width, length);
        }

        /// <summary>Checks the page maximum size conditions.</summary>
        /// <param name="width">The width.</param>
        /// <param name="length">The length.</param>
        /// <returns>True if meets the conditions, False otherwise</returns>
        private bool CheckPageMaxSizeConditions(UInt32 width, UInt32 length)
        {
            // True when even the shorter side exceeds the maximum, or when the shorter side is
            // below the minimum and the longer side exceeds the maximum. With limits of 200000 and
            // 1000000, 1100000 x 1500000 and 150000 x 1200000 are true, while 900000 x 1500000 is
            // false.
            return (Math.Min(width, length) > m_maxVCutterWidthInMicrons || (Math.Min(width, length) < m_minVCutterWidthInMicrons && Math.Max(width, length) > m_maxVCutterWidthInMicrons));
        }
    }
}

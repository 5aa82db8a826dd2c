using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.Provider;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// Constrain rules to handle the constraints between The Gloss Enhancer mode and the paper type.
    /// </summary>
    public class GlossEnhancerConstraintHandler : BaseConstraintHandler
    {
        #region Constants and Fields

        /// <summary>
        /// Holds a reference to the driver state.
        /// </summary>
        private readonly IDriverState m_driverState;

        /// <summary>
        /// The paper type information provider.
        /// </summary>
        private IPaperTypeInformationProvider m_paperTypeInformationProvider;

        /// <summary>
        /// The paper type list options.
        /// </summary>
        private IList<IFeatureListOption> m_paperTypeOptions;

        /// <summary>
        /// The gloss enhancer option name.
        /// </summary>
        private string m_glossEnhancerOptionName;

        /// <summary>
        /// The paper type option name.
        /// </summary>
        private string m_pageMediaTypeOptionName;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GlossEnhancerConstraintHandler"/> class.
        /// </summary>
        /// <param name="driverState">Driver state.</param>
        public GlossEnhancerConstraintHandler(IDriverState driverState)
        {
            // The driver state is read only in Initialize; later values arrive through
            // OnChangedFeature.
            m_driverState = driverState;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the specified <paramref name="paperTypeInformationProvider"/> 
        /// and <paramref name="paperTypeFeatureHelper"/>.
        /// </summary>
        /// <param name="paperTypeInformationProvider">The paper information provider.</param>
        /// <param name="paperTypeFeatureHelper">The current paper type helper.</param>
        public void Initialize(IPaperTypeInformationProvider paperTypeInformationProvider, IFeatureListHelper paperTypeFeatureHelper)
        {
            if (paperTypeInformationProvider == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("paperTypeInformationProvider"));
            }
            else if (paperTypeFeatureHelper == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("paperTypeFeatureHelper"));
            }
            else
            {
                m_paperTypeInformationProvider = paperTypeInformationProvider;
                m_paperTypeOptions = paperTypeFeatureHelper.OptionsList;

                IFeatureOption glossEnhancer = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.JobGlossEnhancer);
                // A missing gloss feature leaves this null, which turns off all gloss constraints
                // in GetConstraintFeatureList.
                this.m_glossEnhancerOptionName = (glossEnhancer != null) ? glossEnhancer.OptionName : null;

                IFeatureOption pageMediaType = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.PageMediaType);
                this.m_pageMediaTypeOptionName = (pageMediaType != null) ? pageMediaType.OptionName : null;
            }
        }

        /// <summary>
        /// Resolves the constraint.
        /// </summary>
        /// <param name="featureName">Name of the feature that requires changes.</param>
        /// <param name="optionName">The feature option that requires changes.</param>
        /// <param name="neededChanges">The needed changes.</param>
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
            if (neededChanges == null)
            {
                ServiceLocator.GetService<ILogger>().WriteError("The needed changes instance is null.");
                throw new ArgumentNullException("neededChanges", "neededChanges cannot be null.");
            }

            //Is the gloss enhancer?
            if (featureName == PrintSchemaNames.PageMediaType)
            {
                // A null gloss option means the feature was absent at Initialize, so nothing is
                // asked of it.
                if (m_glossEnhancerOptionName != null && m_glossEnhancerOptionName != "Off" 
                    && !m_paperTypeInformationProvider.IsGlossEnhancerSupported(optionName))
                {
                    // Choosing a paper type without gloss support forces the enhancer Off, not the
                    // paper type back.
                    neededChanges.Add(new ConstraintInformation(PrintSchemaNames.JobGlossEnhancer, "Off"));
                }
            }
            else
            {
                ServiceLocator.GetService<ILogger>().WriteInfo("Cannot handle feature different that PageMediaType");
            }
        }
        #endregion

        #region Protected Methods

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
                case PrintSchemaNames.JobGlossEnhancer:
                    this.m_glossEnhancerOptionName = newValue;
                    break;

                case PrintSchemaNames.PageMediaType:
                    this.m_pageMediaTypeOptionName = newValue;
                    break;
            }
        }

        /// <summary>
        /// Gets the constraint features list.
        /// </summary>
        /// <returns>The feature constraints lis</returns>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            List<ConstraintInformation> constraintList = new List<ConstraintInformation>();

            if (this.m_glossEnhancerOptionName != null)
            {
                //Does the gloss enhancer need a paper type change?
                if (this.m_glossEnhancerOptionName != "Off")
                {
                    // While gloss is on, every paper type without gloss support is blocked by
                    // name.
                    foreach (IFeatureListOption featureListOption in m_paperTypeOptions)
                    {
                        if (!m_paperTypeInformationProvider.IsGlossEnhancerSupported(featureListOption.OptionName))
                        {
                            constraintList.Add(new ConstraintInformation(PrintSchemaNames.PageMediaType, featureListOption.OptionName));
                        }
                    }
                }

                //Does the paper type need gloss enhancer changes?
                if (!m_paperTypeInformationProvider.IsGlossEnhancerSupported(this.m_pageMediaTypeOptionName))
                {
                    // Without an option name the whole gloss feature is blocked while the current
                    // paper type cannot use it; the stored type may be null if PageMediaType was
                    // absent at Initialize.
                    constraintList.Add(new ConstraintInformation(PrintSchemaNames.JobGlossEnhancer, null));
                }
            }

            return constraintList;
        }
        #endregion
    }
}

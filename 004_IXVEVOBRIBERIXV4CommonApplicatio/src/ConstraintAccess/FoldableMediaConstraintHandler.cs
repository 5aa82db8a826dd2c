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
    /// Constains rules to handle the constraint of the foldable paper types with the output bin
    /// </summary>
    public class FoldableMediaConstraintHandler : BaseConstraintHandler
    {
        #region Constants and Fields

        /// <summary>
        /// Holds a reference to the driver state.
        /// </summary>
        private readonly IDriverState m_driverState;

        /// <summary>
        /// The output bin option name.
        /// </summary>
        private string m_outputBinOptionName;

        /// <summary>
        /// The paper type list options.
        /// </summary>
        private IList<IFeatureListOption> m_paperTypeOptions;

        /// <summary>
        /// The paper type information provider.
        /// </summary>
        private IPaperTypeInformationProvider m_paperTypeInformationProvider;

        /// <summary>
        /// The paper type option name.
        /// </summary>
        private string m_pageMediaTypeOptionName;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FoldableMediaConstraintHandler"/> class.
        /// </summary>
        /// <param name="driverState">Driver state.</param>
        public FoldableMediaConstraintHandler(IDriverState driverState)
        {
            // The driver state is read only in Initialize; later values arrive through
            // OnChangedFeature.
            m_driverState = driverState;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the specified <paramref name="paperTypeInformationProvider"/> 
        /// and <paramref name="paperTypeHelper"/>.
        /// </summary>
        /// <param name="paperTypeInformationProvider">The paper information provider.</param>
        /// <param name="paperTypeHelper">The media type helper</param>
        public void Initialize(IPaperTypeInformationProvider paperTypeInformationProvider, IFeatureListHelper paperTypeHelper)
        {
            if (paperTypeInformationProvider == null)
            {
                // TraceAndThrow is expected to throw; if it returns, the fields stay null and
                // later calls that use the provider would fail.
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

                // Gets the current values if the output bin and the current paper type.
                IFeatureOption outputBin = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.JobOutputBin);
                this.m_outputBinOptionName = outputBin.OptionName;

                IFeatureOption pageMediaType = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.PageMediaType);
                this.m_pageMediaTypeOptionName = pageMediaType.OptionName;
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
            //Is the paper type folder supported?
            if (featureName == PrintSchemaNames.PageMediaType)
            {
                // This runs for the type being chosen, before OnChangedFeature updates the stored
                // type, so the check uses the incoming option name.
                bool isPaperFolderSupported = m_paperTypeInformationProvider.IsPaperFolderSupported(optionName);
                if (!isPaperFolderSupported && m_outputBinOptionName == "Folder")
                {
                    // Folder output cannot keep paper that does not support the folder, so the
                    // output bin is moved back to AutoSelect.
                    ConstraintInformation info = new ConstraintInformation(PrintSchemaNames.JobOutputBin, "AutoSelect");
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
                    m_outputBinOptionName = newValue;
                    break;

                case PrintSchemaNames.PageMediaType:
                    m_pageMediaTypeOptionName = newValue;
                    break;
            }
        }

        /// <summary>
        /// Gets the constraint features list.
        /// </summary>
        /// <returns>List of features to be verified the generation of changes.</returns>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            List<ConstraintInformation> constraintList = new List<ConstraintInformation>();

            // Tests the constrint of the folder.
            if (this.m_outputBinOptionName == "Folder")
            {
                // While Folder is the output bin, every paper type without folder support is
                // blocked by name, one constraint per option.
                foreach(IFeatureListOption featureListOption in m_paperTypeOptions) 
                {
                    if (!m_paperTypeInformationProvider.IsPaperFolderSupported(featureListOption.OptionName))
                    {
                        constraintList.Add(new ConstraintInformation(PrintSchemaNames.PageMediaType, featureListOption.OptionName));
                    }
                }
            }

            // Tests the constraint of the paper type.
            if (!m_paperTypeInformationProvider.IsPaperFolderSupported(this.m_pageMediaTypeOptionName))
            {
                // This check runs whatever the current bin is, so a type without folder support
                // always blocks the Folder bin.
                constraintList.Add(new ConstraintInformation(PrintSchemaNames.JobOutputBin, "Folder"));
            }

            return constraintList;
        }
        #endregion
    }
}

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// Constrain rules to handle the constraints between the folder styles and the output bins.
    /// </summary>
    public class FolderStylesConstraintHandler : BaseConstraintHandler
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
        /// The folder style option name.
        /// </summary>
        private string m_folderStyleOptionName;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderStylesConstraintHandler"/> class.
        /// </summary>
        /// <param name="driverState">Driver state.</param>
        public FolderStylesConstraintHandler(IDriverState driverState)
        {
            // The driver state is read only in Initialize; later values arrive through
            // OnChangedFeature.
            m_driverState = driverState;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the object
        /// </summary>
        public void Initialize()
        {
            IFeatureOption outputBin = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.JobOutputBin);
            this.m_outputBinOptionName = outputBin.OptionName;

            IFeatureOption folderStyle = m_driverState.GetFeatureCurrentOption(PrintSchemaNames.JobFolderStyle);
            // Both features must exist when Initialize runs, since OptionName is read without a
            // null check.
            this.m_folderStyleOptionName = folderStyle.OptionName;
        }        
        
        /// <summary>
        /// Resolves the constraint.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="optionName">Name of the option.</param>
        /// <param name="neededChanges">The needed changes.</param>
        public override void ResolveConstraint(string featureName, string optionName, IList<ConstraintInformation> neededChanges)
        {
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
                    this.m_outputBinOptionName = newValue;
                    break;

                case PrintSchemaNames.JobFolderStyle:
                    this.m_folderStyleOptionName = newValue;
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

            // Folder styles apply only to the Folder bin, so any other known bin blocks the whole
            // folder style feature; a null value on either side blocks nothing.
            if (this.m_folderStyleOptionName != null && this.m_outputBinOptionName != null && this.m_outputBinOptionName != "Folder")
            {
                constraintList.Add(new ConstraintInformation(PrintSchemaNames.JobFolderStyle, null));
            }

            return constraintList;
        }
        #endregion
    }
}

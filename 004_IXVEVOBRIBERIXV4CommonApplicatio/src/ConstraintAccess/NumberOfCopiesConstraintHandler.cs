using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// Constrain rules to handle the constraints with the number of copies.
    /// </summary>
    public class NumberOfCopiesConstraintHandler : BaseConstraintHandler
    {
        #region Constants and Fields
        /// <summary>
        /// Holds a reference to the print helper.
        /// </summary>
        private readonly IPrintHelper m_helper;
        
        /// <summary>
        /// Holds the number of copies.
        /// </summary>
        private string m_numOfCopies;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NumberOfCopiesConstraintHandler"/> class.
        /// </summary>
        /// <param name="printHelper">The print helper.</param>
        public NumberOfCopiesConstraintHandler(IPrintHelper printHelper)
        {
            // Copies is read from this helper only in Initialize; later values come from
            // JobCopiesAllDocuments changes.
            m_helper = printHelper;
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Initializes the object
        /// </summary>
        public void Initialize()
        {
            // The invariant culture keeps the stored text as plain digits, so the comparison with
            // "1" does not depend on locale.
            m_numOfCopies = this.m_helper.Copies.ToString(CultureInfo.InvariantCulture);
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

        #region Method

        /// <summary>
        /// Raises the changed event of a feature.
        /// </summary>
        /// <param name="featureName">Name of the feature changed.</param>
        /// <param name="featureOption">New value.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "featureOption will never be null")]
        protected override void OnChangedFeature(string featureName, IFeatureOption featureOption)
        {
            string newValue = featureOption.OptionName;

            if (featureName == PrintSchemaNames.JobCopiesAllDocuments)
            {
                // The option name is stored as it comes, so the check below matches only the exact
                // text "1", not "01" or " 1".
                this.m_numOfCopies = newValue;
            }
        }

        /// <summary>
        /// Gets the constraint features list.
        /// </summary>
        /// <returns>The feature constraint list.</returns>
        protected override IList<ConstraintInformation> GetConstraintFeatureList()
        {
            List<ConstraintInformation> constraintList = new List<ConstraintInformation>();

            if (this.m_numOfCopies == "1")
            {
                // With a single copy, collation has no effect, so the whole DocumentCollate
                // feature is blocked.
                constraintList.Add(new ConstraintInformation(PrintSchemaNames.DocumentCollate, null));
            }

            return constraintList;
        }
        #endregion
    }
}

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    /// <summary>
    /// Constains rules to handle the constraint of the media sources and the paper type
    /// </summary>
    public class BidiPaperSourcePaperTypeMismatchConstraintHandler : BaseConstraintHandler
    {
        #region Attributes

        /// <summary>
        /// The paper type option name
        /// </summary>
        private string m_paperTypeOptionName;

        /// <summary>
        /// The paper source option name
        /// </summary>
        private string m_paperSourceOptionName;

        /// <summary>
        /// The dynamic paper sources
        /// </summary>
        private ILoadedPaperOption m_currentLoadedPaperOption;

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the specified driver state.
        /// </summary>
        /// <param name="driverState">State of the driver.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "driverState will never be null")]
        public void Initialize(IDriverState driverState)
        {
            // Paper type, input bin and loaded-paper state are taken once here and then kept
            // current only through OnChangedFeature, so Initialize must run before the first
            // constraint query.
            IFeatureOption paperType = driverState.GetFeatureCurrentOption(PrintSchemaNames.PageMediaType);
            m_paperTypeOptionName = paperType.OptionName;

            IFeatureOption paperSource = driverState.GetFeatureCurrentOption("JobInputBin");
            m_paperSourceOptionName = paperSource.OptionName;

            // The as-cast leaves this null when the option is not an ILoadedPaperOption; both
            // constraint checks then add nothing.
            m_currentLoadedPaperOption = driverState.GetFeatureCurrentOption("CurrentLoadedPaper") as ILoadedPaperOption;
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

        /// <summary>
        /// Raises the changed event of a feature.
        /// </summary>
        /// <param name="featureName">Name of the feature changed.</param>
        /// <param name="featureOption">New value.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "featureOption will never be null")]
        protected override void OnChangedFeature(string featureName, IFeatureOption featureOption)
        {
            switch (featureName)
            {
                case PrintSchemaNames.PageMediaType:
                    m_paperTypeOptionName = featureOption.OptionName;
                    break;
                case "JobInputBin":
                    m_paperSourceOptionName = featureOption.OptionName;
                    break;
                case "CurrentLoadedPaper":
                    // This casts to the concrete LoadedPaperOption, while Initialize casts to
                    // ILoadedPaperOption, so another implementation of the interface arriving here
                    // clears the field to null.
                    m_currentLoadedPaperOption = featureOption as LoadedPaperOption;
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

            // Tests the constraint of the paper type.
            GetInputSourceConstraint(constraintList);
            GetPaperTypeConstraint(constraintList);

            return constraintList;
        }

        /// <summary>
        /// Gets the input source constraint.
        /// </summary>
        /// <param name="constraintList">The constraint list.</param>
        private void GetInputSourceConstraint(ICollection<ConstraintInformation> constraintList)
        {
            // If BiDi loads are available
            if (m_currentLoadedPaperOption != null &&
                m_currentLoadedPaperOption.IsBidiAvailable &&
                m_currentLoadedPaperOption.PaperSourceInformation != null)
            {
                bool getNewInputSource = false;

                // With AutoSelect any ready source is enough: the loop stops at the first ready
                // one, and the flag ends true only when no source is ready, so the input bin is
                // flagged only if every reported source is not ready.
                if (m_paperSourceOptionName == "AutoSelect")
                {
                    // An empty PaperSourceInformation leaves the flag false, so no input bin
                    // constraint is added.
                    foreach (IPaperSourceBidiModel bidiPaperSourceInfo in m_currentLoadedPaperOption.PaperSourceInformation)
                    {
                        // If Bidi is ready, keep it, otherwise get another Bidi
                        getNewInputSource = !bidiPaperSourceInfo.IsReady;

                        // If it's the first Bidi Source Ready, stop looking and keep it
                        if (!getNewInputSource) break;
                    }
                }
                else
                {
                    // With a named bin the flag becomes true only when a source matching that bin
                    // is reported not ready; sources for other bins set it back to false and the
                    // loop continues.
                    foreach (IPaperSourceBidiModel bidiPaperSourceInfo in m_currentLoadedPaperOption.PaperSourceInformation)
                    {
                        // If the Bidi is not ready or it is not equal of the paper source option, keep it, otherwise get another Bidi
                        getNewInputSource = !bidiPaperSourceInfo.IsReady && m_paperSourceOptionName == bidiPaperSourceInfo.MediaSourcePtName;

                        // If it's a matching Bidi, stop looking and keep it
                        if (getNewInputSource) break;
                    }
                }

                // Calculate the new constraint change
                if (getNewInputSource)
                {
                    // Without an option name this constraint covers the whole JobInputBin feature
                    // rather than a single bin.
                    constraintList.Add(new ConstraintInformation(PrintSchemaNames.JobInputBin, null));
                }
            }
        }

        /// <summary>
        /// Gets the paper type constraint.
        /// </summary>
        /// <param name="constraintList">The constraint list.</param>
        private void GetPaperTypeConstraint(ICollection<ConstraintInformation> constraintList)
        {
            // If BiDi loads are available and current option is not AutoSelect
            if (this.m_currentLoadedPaperOption != null &&
                this.m_currentLoadedPaperOption.IsBidiAvailable &&
                this.m_currentLoadedPaperOption.PaperSourceInformation != null &&
                m_paperTypeOptionName != "AutoSelect")
            {
                bool updateMediaType = false;
                if (m_paperSourceOptionName == "AutoSelect")
                {
                    foreach (IPaperSourceBidiModel bidiPaperSourceInfo in this.m_currentLoadedPaperOption.PaperSourceInformation)
                    {
                        // Sources that are not ready are skipped and keep the last value, so the
                        // flag reflects the last ready source seen unless one matches; for
                        // example, ready sources holding other types set it true, and the first
                        // ready source holding the selected type sets it false and ends the loop.
                        if (bidiPaperSourceInfo.IsReady)
                        {
                            // If the Bidi is not ready or it is equal of the paper type option, keep it, otherwise get another Bidi
                            updateMediaType = bidiPaperSourceInfo.MediaTypePtName != this.m_paperTypeOptionName;

                            // If it's a matching Bidi, stop looking and keep it
                            if (!updateMediaType) break;
                        }
                    }
                }
                else
                {
                    // Only the first source whose name equals the selected bin is checked; if no
                    // source matches, the media type stays unconstrained.
                    foreach (IPaperSourceBidiModel paperSourceInfo in this.m_currentLoadedPaperOption.PaperSourceInformation)
                    {
                        // If the Bidi is the desired bin, check the it's media type, otherwise get another Bidi
                        if (paperSourceInfo.MediaSourcePtName == m_paperSourceOptionName)
                        {
                            //  If the Bidi is not ready or it is equal of the paper source option, keep it, otherwise get another Bidi
                            updateMediaType = paperSourceInfo.MediaTypePtName != m_paperTypeOptionName && paperSourceInfo.IsReady;

                            // It's a matching Bidi, stop looking 
                            break;
                        }
                    }
                }

                // Calculate the new constraint change
                if (updateMediaType)
                {
                    // Flags the whole PageMediaType feature when the ready paper in the chosen or
                    // auto-selected source differs from the selected type.
                    constraintList.Add(new ConstraintInformation(PrintSchemaNames.PageMediaType, null));
                }
            }
        }
        #endregion
    }
}

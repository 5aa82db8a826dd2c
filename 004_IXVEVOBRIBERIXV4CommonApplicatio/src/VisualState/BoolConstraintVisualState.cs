using IXVEVO.BRIBERIX.V4.Common.Application.Framework;

namespace IXVEVO.BRIBERIX.V4.Common.Application.VisualState
{
    /// <summary>
    /// A bool visual state. IsConstrained is based on the value passed to NotifyConstraintState
    /// </summary>
    public class BoolConstraintVisualState : ViewModelBase, IVisualState
    {
        #region public properties

        private bool m_isConstrained;

        public bool IsConstrained
        {
            get { return m_isConstrained; }
            // Binding updates rely on SetProperty raising a notification when the stored value
            // changes.
            set { SetProperty(ref m_isConstrained, value); }
        }
        #endregion

        #region public methods
        /// <summary>
        /// The last call wins; there is no counting, so one false after several true calls clears
        /// the constraint.
        /// </summary>
        public void NotifyConstraintState(bool isConstrained)
        {
            IsConstrained = isConstrained;
        }
        #endregion
    }
}

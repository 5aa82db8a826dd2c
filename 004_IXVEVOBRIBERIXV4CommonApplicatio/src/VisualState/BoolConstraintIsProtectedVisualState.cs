using IXVEVO.BRIBERIX.V4.Common.Application.Framework;

namespace IXVEVO.BRIBERIX.V4.Common.Application.VisualState
{
    /// <summary>
    /// A visual state class that evaluates to true if the
    /// constraint flag is true, and evaluates to true if the
    /// protected flag is true
    /// </summary>
    public class BoolConstraintIsProtectedVisualState : ViewModelBase, IVisualProtectedState
    {
        #region public properties

        private bool m_isConstrained;
        public bool IsConstrained
        {
            get { return m_isConstrained; }
            // SetProperty is relied on to raise change notification only when the value actually
            // differs, so repeated identical notifications do not refresh bindings.
            set { SetProperty(ref m_isConstrained, value); }
        }

        private bool m_isProtected;
        public bool IsProtected
        {
            get { return m_isProtected; }
            set { SetProperty(ref m_isProtected, value); }
        }

        #endregion
        #region public methods

        /// <summary>
        /// Constraint and protection are tracked independently; setting one never clears or alters
        /// the other.
        /// </summary>
        public void NotifyConstraintState(bool isConstrained)
        {
            IsConstrained = isConstrained;
        }

        public void NotifyProtectedState(bool isProtected)
        {
            IsProtected = isProtected;
        }

        #endregion
    }
}

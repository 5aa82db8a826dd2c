/*
 * Names one option of one feature, with an optional custom message key and dialog category used
 * when the pair appears as a needed change. Two instances are equal when feature and option names
 * match, whatever their message fields, which is what lets the manager's count dictionary and
 * Contains checks find pairs that were built separately.
 */
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;
using System;

namespace IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess
{
    public class ConstraintInformation
    {
        /// <summary>
        /// Without a message key, the key is the empty string and the category is NONE, so such
        /// changes never count as overrulable.
        /// </summary>
        public ConstraintInformation(string featureName, string optionName)
        {
            this.OptionName = optionName;
            this.FeatureName = featureName;
            this.CustomMessageKey = string.Empty;
            this.MessageType = ConstraintDialogCategory.NONE;
        }

        public ConstraintInformation(string featureName, string optionName, string customMessageKey, ConstraintDialogCategory messageType)
        {
            this.OptionName = optionName;
            this.FeatureName = featureName;
            this.CustomMessageKey = customMessageKey;
            this.MessageType = messageType;
        }

        public string CustomMessageKey { get;  set; }

        public string FeatureName { get; private set; }

        public string OptionName { get; private set; }

        public ConstraintDialogCategory MessageType { get; private set; }

        public bool HasCustomMessageKey()
        {
            // Only an exactly empty key counts as absent.
            return string.Compare(this.CustomMessageKey, string.Empty, StringComparison.Ordinal) != 0;
        }

        public override bool Equals(object obj)
        {
            ConstraintInformation info = obj as ConstraintInformation;
            // Null option names compare equal, so pairs such as (PageAutorotate, null) match each
            // other.
            return info != null && info.FeatureName == this.FeatureName && info.OptionName == this.OptionName;
        }

        public override int GetHashCode()
        {
            // The underscore join can give equal hashes, for example for "A_B"/"C" and "A"/"B_C",
            // but Equals still tells such pairs apart.
            return (this.FeatureName + "_" + this.OptionName).GetHashCode();
        }
    }
}

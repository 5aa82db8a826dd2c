using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    /// <summary>
    /// Used by the ePrint Manager to add manual and tray bin sources.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "This class needs to be serialized into XML")]
    public class CandidateInputSource : ICandidateInputSource
    {
        public int WidthInMicrons { get; set; }

        public bool IsManualOrTray { get; set; }

        public string OptionName { get; set; }
        
        public string OptionNamespace { get; set; }
        
        public int HeightInMicrons { get; set; }
    }
}

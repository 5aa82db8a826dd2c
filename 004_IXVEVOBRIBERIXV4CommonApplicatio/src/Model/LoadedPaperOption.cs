using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    /// <summary>
    /// The current group of paper sources: Mechanism.PaperSource value in the Registry (BIDI value) or its PrintTicket equivalent 
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "This class needs to be serialized into XML")]
    public class LoadedPaperOption : ILoadedPaperOption
    {
        /// <summary>
        /// Groups the paper sources reported by the printer with a flag that says whether bidi data
        /// was available. The list is stored as given, not copied.
        /// </summary>
        public LoadedPaperOption(IList<IPaperSourceBidiModel> paperSourceInformation, bool isBidiAvailable)
        {
            PaperSourceInformation = paperSourceInformation;
            IsBidiAvailable = isBidiAvailable;

        }

        public string OptionName { get; set; }

        public string OptionNamespace { get; set; }

        /// <summary>
        /// Gets if Bidi is available
        /// </summary>
        public bool IsBidiAvailable { get; private set; }


        /// <summary>
        /// Gets the collection of bidi information about paper source.
        /// </summary>
        public IList<IPaperSourceBidiModel> PaperSourceInformation { get; private set; }
    }
}

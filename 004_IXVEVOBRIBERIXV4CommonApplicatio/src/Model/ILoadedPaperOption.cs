/*
 * Feature option that reports whether bidi data is available and lists information for each paper
 * source.
 */
using System.Collections.Generic;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    public interface ILoadedPaperOption : IFeatureOption
    {
        bool IsBidiAvailable { get; }
        IList<IPaperSourceBidiModel> PaperSourceInformation { get; }
    }
}

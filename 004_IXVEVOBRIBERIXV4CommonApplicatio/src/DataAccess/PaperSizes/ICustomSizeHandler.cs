/*
 * Saves a custom paper from a page-size option or from integer width and height, and exposes a
 * predicate over PrinterExtensionLibrary page media size options.
 */
using System;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using PrinterExtensionLibrary;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DataAccess.PaperSizes
{
    public interface ICustomSizeHandler
    {
        void SaveCustomPaper(IPageSizeFeatureOption selectedOption);
        void SaveCustomPaper(int width, int height);
        Func<IPrintSchemaPageMediaSizeOption, bool> CustomPaperSizeComparer { get; }
    }
}

/*
 * Declares enums for platform, Pdl and driver type, and the read-only properties a driver exposes:
 * its Pdl, its slider and paper-family strings, printer and V-cutter size limits in microns, and a
 * resolution lookup by print-mode category and number.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    public enum Platform
    {
        Atlas, Sirius
    }

    public enum Pdl
    {
        Pcl3, Postscript, Pdf
    }

    public enum DriverType
    {
        /// <summary>
        /// Undefined is the first member, so it is the zero default of any DriverType field.
        /// </summary>
        Undefined, V4, ClassDriver
    }

    public interface IDriverProperties
    {
        Pdl DriverPdl { get; }
        string SliderInformation { get; }
        string FamilyPaperType { get; }
        int MaxPrinterWidthInMicrons { get; }
        int MinPrinterWidthInMicrons { get; }
        int MaxPrinterHeightInMicrons { get; }
        int MinPrinterHeightInMicrons { get; }
        Platform Platform { get; }
        bool IsConceptPreviewRotated { get; }
        int MaxVCutterWidthInMicrons { get; }
        int MinVCutterWidthInMicrons { get; }
        string GetPrintModeResolutionInformation(string printModeCategory, int currentPrintModeNumber);
    }
}

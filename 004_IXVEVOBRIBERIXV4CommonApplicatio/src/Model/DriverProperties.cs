/*
 * Reads driver properties through an IPrintHelper and exposes them as typed values. PDL, slider
 * information, family paper type, platform and concept-preview rotation are read once and then
 * cached. The printer and vertical-cutter size limits are re-read on every access and remember the
 * last value read; when the helper throws FileNotFoundException they return that remembered value
 * or the initial one. Print-mode resolution strings are looked up by a composed key and come back
 * null when the lookup fails.
 */
using System;
using System.Globalization;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    /// <summary>
    /// Driver properties read through the print helper
    /// </summary>
    public class DriverProperties : IDriverProperties
    {
        private readonly IPrintHelper m_printHelper;

        /// <summary>
        /// Stays null until DriverPdl is first read, then holds the cached mapping.
        /// </summary>
        private Pdl? m_pdl;

        private string m_sliderInformation;

        private string m_familyPaperType;

        private Platform? m_platform;

        private bool? m_isConceptPreviewRotated;

        /// <summary>
        /// These initial values are what the size getters return if the very first read throws
        /// FileNotFoundException. Each successful read overwrites them.
        /// </summary>
        private int m_maxPrinterWidthInMicrons = 600000;

        private int m_maxPrinterHeightInMicrons = 3199000;

        private int m_minPrinterWidthInMicrons = 79000;

        private int m_minPrinterHeightInMicrons = 140000;

        private int m_maxVCutterWidthInMicrons = 1097600;

        private int m_minVCutterWidthInMicrons = 200000;

        public DriverProperties(IPrintHelper printHelper)
        {
            m_printHelper = printHelper;
        }

        public Pdl DriverPdl
        {
            get
            {
                // "PS3" maps to Postscript, "PDF" to Pdf, and any other string, including null, to
                // Pcl3. The result is cached, so later changes to the driver property are not
                // seen.
                if (m_pdl == null)
                {
                    var driverPdl = m_printHelper.GetDriverStringProperty("PDL");
                    switch (driverPdl)
                    {
                        case "PS3":
                            m_pdl = Pdl.Postscript;
                            break;
                        case "PDF":
                            m_pdl = Pdl.Pdf;
                            break;
                        default:
                            m_pdl = Pdl.Pcl3;
                            break;
                    }
                }
                return m_pdl.Value;
            }
        }

        public string SliderInformation { 
            get
            {
                // A null from the helper leaves the field null, so the helper is asked again on
                // the next read. Any non-null string is cached for good.
                return m_sliderInformation ?? (m_sliderInformation = m_printHelper.GetDriverStringProperty("SliderInformation"));
            } 
        }

        public string FamilyPaperType
        {
            get
            {
                // Same caching as SliderInformation: only a non-null value stops further helper
                // calls.
                return m_familyPaperType ?? (m_familyPaperType = m_printHelper.GetDriverStringProperty("FamilyPaperType"));
            }
        }

        public int MaxPrinterWidthInMicrons
        {
            get
            {
                // Nothing is cached: every read calls the helper and stores the result. A later
                // FileNotFoundException therefore returns the last successful value rather than
                // the initial default. Other exceptions from the helper reach the caller.
                try
                {
                    m_maxPrinterWidthInMicrons = m_printHelper.GetDriverIntegerProperty("MaxPrinterWidthInMicrons");
                    return m_maxPrinterWidthInMicrons;
                }
                catch (System.IO.FileNotFoundException)
                {
                    return m_maxPrinterWidthInMicrons;
                }
            }
        }

        public int MaxPrinterHeightInMicrons
        {
            get
            {
                // Same read-and-remember pattern as MaxPrinterWidthInMicrons.
                try
                {
                    m_maxPrinterHeightInMicrons = m_printHelper.GetDriverIntegerProperty("MaxPrinterHeightInMicrons");
                    return m_maxPrinterHeightInMicrons;
                }
                catch (System.IO.FileNotFoundException)
                {
                    return m_maxPrinterHeightInMicrons;
                }
            }
        }

        public int MinPrinterWidthInMicrons
        {
            get
            {
                try
                {
                    m_minPrinterWidthInMicrons = m_printHelper.GetDriverIntegerProperty("MinPrinterWidthInMicrons");
                    return m_minPrinterWidthInMicrons;
                }
                catch (System.IO.FileNotFoundException)
                {
                    return m_minPrinterWidthInMicrons;
                }
            }
        }

        public int MinPrinterHeightInMicrons
        {
            get
            {
                try
                {
                    m_minPrinterHeightInMicrons = m_printHelper.GetDriverIntegerProperty("MinPrinterHeightInMicrons");
                    return m_minPrinterHeightInMicrons;
                }
                catch (System.IO.FileNotFoundException)
                {
                    return m_minPrinterHeightInMicrons;
                }
            }
        }

        public Platform Platform
        {
            get
            {
                if (m_platform == null)
                {
                    var platformString = m_printHelper.GetDriverStringProperty("Platform");
                    // Any value other than "Atlas", including null, is treated as Sirius.
                    m_platform = (platformString == "Atlas") ? Platform.Atlas : Platform.Sirius;
                }
                return m_platform.Value;
            }
        }

        public bool IsConceptPreviewRotated
        {
            get
            {
                if (m_isConceptPreviewRotated == null)
                {
                    // Read once. Both true and false are cached in the nullable field, so either
                    // value stops further reads.
                    m_isConceptPreviewRotated = m_printHelper.GetDriverBooleanProperty("ConceptPreviewRotated");
                }
                return m_isConceptPreviewRotated.Value;
            }
        }

        public int MaxVCutterWidthInMicrons
        {
            get
            {
                try
                {
                    m_maxVCutterWidthInMicrons = m_printHelper.GetDriverIntegerProperty("MaxVCutterWidthInMicrons");
                    return m_maxVCutterWidthInMicrons;
                }
                catch (System.IO.FileNotFoundException)
                {
                    return m_maxVCutterWidthInMicrons;
                }
            }
        }

        public int MinVCutterWidthInMicrons
        {
            get
            {
                try
                {
                    m_minVCutterWidthInMicrons = m_printHelper.GetDriverIntegerProperty("MinVCutterWidthInMicrons");
                    return m_minVCutterWidthInMicrons;
                }
                catch (System.IO.FileNotFoundException)
                {
                    return m_minVCutterWidthInMicrons;
                }
            }
        }

        /// <summary>
        /// It uses printModeCategory & currentPrintModeNumber in order to find the information about the print mode in the driver properties.
        /// </summary>
        /// <param name="printModeCategory">Category used to find the print mode, it represents RenderModes-X, Rotation or PQWithProfiles</param>
        /// <param name="currentPrintModeNumber">The number of this current printMode</param>
        /// <returns>String information about the print mode in the form: X_85dpi;Y_85dpi;RenderMode_dpi
        /// </returns>
        public string GetPrintModeResolutionInformation(string printModeCategory, int currentPrintModeNumber)
        {
            try
            {
                // The key is the category, a hyphen and the number, formatted with the invariant
                // culture, so ("Rotation", 2) asks for "Rotation-2" whatever the current culture
                // is.
                return m_printHelper.GetDriverStringProperty(string.Format(CultureInfo.InvariantCulture, "{0}-{1}", printModeCategory, currentPrintModeNumber));
            }
            catch (ArgumentNullException)
            {
                // ArgumentNullException derives from ArgumentException, so its handler must stay
                // before the ArgumentException handler or the code does not compile. Each of the
                // four caught failures yields null instead of an exception.
                return null;
            }
            catch (FormatException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (System.IO.FileNotFoundException)
            {
                return null;
            }
        }
    }
}

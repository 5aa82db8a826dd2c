namespace IXVEVO.BRIBERIX.V4.Common.Services
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// PT1.0 Features.
    /// </summary>
    public static class PrintSchemaNames
    {
        /// <summary>
        /// JobAccountId.
        /// </summary>
        public const string JobAccountId = "JobAccountId";

        /// <summary>
        /// JobStorage.
        /// </summary>
        public const string JobStorage = "JobStorage";

        /// <summary>
        /// JobRotate.
        /// </summary>
        public const string JobRotate = "JobRotate";

        /// <summary>
        /// PageMirrorImage.
        /// </summary>
        public const string PageMirrorImage = "PageMirrorImage";

        /// <summary>
        /// JobEconomode.
        /// </summary>
        public const string JobEconomode = "JobEconomode";

        /// <summary>
        /// JobMaxDetail.
        /// </summary>
        public const string JobMaxDetail = "JobMaxDetail";

        /// <summary>
        /// JobMorePasses.
        /// </summary>
        public const string JobMorePasses = "JobMorePasses";

        /// <summary>
        /// JobUnidirectional.
        /// </summary>
        public const string JobUnidirectional = "JobUnidirectional";

        /// <summary>
        /// PageMediaSize.
        /// </summary>
        public const string PageMediaSize = "PageMediaSize";

        /// <summary>
        /// PageOutputQuality.
        /// </summary>
        public const string PageOutputQuality = "PageOutputQuality";

        /// <summary>
        /// JobInputBin.
        /// </summary>
        public const string JobInputBin = "JobInputBin";

        /// <summary>
        /// PageMediaType.
        /// </summary>
        public const string PageMediaType = "PageMediaType";

        /// <summary>
        /// JobMarginsLayout.
        /// </summary>
        public const string JobMarginsLayout = "JobMarginsLayout";

        /// <summary>
        /// JobUsingPassThrough.
        /// </summary>
        public const string JobUsingPassThrough = "JobUsingPassThrough";

        /// <summary>
        /// PageScaling.
        /// </summary>
        public const string PageScaling = "PageScaling";

        /// <summary>
        /// PageOutputColor.
        /// </summary>
        public const string PageOutputColor = "PageOutputColor";

        /// <summary>
        /// JobPrinterEmulation.
        /// </summary>
        public const string JobPrinterEmulation = "JobPrinterEmulation";

        /// <summary>
        /// PageColorManagement.
        /// </summary>
        public const string PageColorManagement = "PageColorManagement";

        /// <summary>
        /// PageRGBColorManagement.
        /// </summary>
        public const string PageRgbColorManagement = "PageRGBColorManagement";

        /// <summary>
        /// PageCMYKColorManagement.
        /// </summary>
        public const string PageCmykColorManagement = "PageCMYKColorManagement";

        /// <summary>
        /// JobEnableCropLines.
        /// </summary>
        public const string JobEnableCropLines = "JobEnableCropLines";

        /// <summary>
        /// JobEnableAutoCutter.
        /// </summary>
        public const string JobEnableAutoCutter = "JobEnableAutoCutter";

        /// <summary>
        /// PagePantoneEmulation.
        /// </summary>
        public const string PagePantoneEmulation = "PagePantoneEmulation";

        /// <summary>
        /// JobGlossEnhancer.
        /// </summary>
        public const string JobGlossEnhancer = "JobGlossEnhancer";

        /// <summary>
        /// JobEnableMultiPageCutter.
        /// </summary>
        public const string JobEnableMultipageCutter = "JobEnableMultiPageCutter";

        /// <summary>
        /// JobEnableVerticalCutter.
        /// </summary>
        public const string JobEnableVerticalCutter = "JobEnableVerticalCutter";

        /// <summary>
        /// DocumentCollate.
        /// </summary>
        public const string DocumentCollate = "DocumentCollate";

        /// <summary>
        /// JobPageOrder.
        /// </summary>
        public const string JobPageOrder = "JobPageOrder";

        /// <summary>
        /// JobCopiesAllDocuments.
        /// </summary>
        public const string JobCopiesAllDocuments = "JobCopiesAllDocuments";

        /// <summary>
        /// PageOrientation.
        /// </summary>
        public const string PageOrientation = "PageOrientation";

        /// <summary>
        /// JobPrintQualitySettings.
        /// </summary>
        public const string JobPrintQualitySettings = "JobPrintQualitySettings";

        /// <summary>
        /// PageAutoRotate.
        /// </summary>
        public const string PageAutorotate = "PageAutorotate";

        /// <summary>
        /// JobOutputBin.
        /// </summary>
        public const string JobOutputBin = "JobOutputBin";

        /// <summary>
        /// JobHoldForAttendedMode.
        /// </summary>
        public const string JobHoldForAttendedMode = "JobHoldForAttendedMode";

        /// <summary>
        /// JobFolderStyle.
        /// </summary>
        public const string JobFolderStyle = "JobFolderStyle";

        /// <summary>
        /// JobRemoveBlankAreas.
        /// </summary>
        public const string JobRemoveBlankAreas = "JobRemoveBlankAreas";

        /// <summary>
        /// JobUserMargin.
        /// </summary>
        public const string Margins = "JobUserMargin";

        /// <summary>
        /// PageResolution.
        /// </summary>
        public const string PageResolution = "PageResolution";

        /// <summary>
        /// JobMarginsPolicy.
        /// </summary>
        public const string JobMarginsPolicy = "JobAlignment";

        /// <summary>
        /// Print preview option.
        /// </summary>
        public const string JobPrintPreview = "JobPrintPreview";

        /// <summary>
        /// Internal PT1.0 Feature Names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class InternalFeatureNames
        {
            /// <summary>
            /// Header for Matrix And Size view.
            /// </summary>
            public const string MatrixAndPrintSizeInformation = "MatrixAndPrintSizeInformation";

            /// <summary>
            /// Header for Print Mode Number view.
            /// </summary>
            public const string PrintModeNumberInformation = "PrintModeNumberInformation";

            /// <summary>
            /// Header for Current Loaded Paper view.
            /// </summary>
            public const string CurrentLoadedPaper = "CurrentLoadedPaper";

            /// <summary>
            /// Header for Candidate Roll information. 
            /// </summary>
            public const string CandidateInputSourceInformation = "CandidateRollInformation";
        }

        /// <summary>
        /// JobFolderStyle feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class JobFolderStyleOptions
        {
            /// <summary>
            /// Option name for UsePrinterDefault.
            /// </summary>
            public const string UsePrinterDefault = "UsePrinterDefault";

            /// <summary>
            /// Option name for Predefined1.
            /// </summary>
            public const string Predefined1 = "Predefined1";

            /// <summary>
            /// Option name for Predefined2.
            /// </summary>
            public const string Predefined2 = "Predefined2";

            /// <summary>
            /// Option name for Predefined3.
            /// </summary>
            public const string Predefined3 = "Predefined3";

            /// <summary>
            /// Option name for Predefined4.
            /// </summary>
            public const string Predefined4 = "Predefined4";

            /// <summary>
            /// Option name for Predefined5.
            /// </summary>
            public const string Predefined5 = "Predefined5";

            /// <summary>
            /// Option name for Predefined6.
            /// </summary>
            public const string Predefined6 = "Predefined6";

            /// <summary>
            /// Option name for Predefined7.
            /// </summary>
            public const string Predefined7 = "Predefined7";

            /// <summary>
            /// Option name for Predefined8.
            /// </summary>
            public const string Predefined8 = "Predefined8";

            /// <summary>
            /// Option name for Predefined9.
            /// </summary>
            public const string Predefined9 = "Predefined9";

            /// <summary>
            /// Option name for Predefined10.
            /// </summary>
            public const string Predefined10 = "Predefined10";

            /// <summary>
            /// Option name for NotFolded.
            /// </summary>
            public const string NotFolded = "NotFolded";
        }

        /// <summary>
        /// JobGlossEnhancerSettings feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class JobGlossEnhancerSettingsOptions
        {
            /// <summary>
            /// Option name for Off.
            /// </summary>
            public const string Off = "Off";

            /// <summary>
            /// Option name for Economode.
            /// </summary>
            public const string Economode = "Economode";

            /// <summary>
            /// Option name for FullPage.
            /// </summary>
            public const string WholePage = "FullPage";
        }

        /// <summary>
        /// JobInputBin feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class JobInputBinOptions
        {
            /// <summary>
            /// Option name for Manual.
            /// </summary>
            public const string Manual = "Manual";

            /// <summary>
            /// Option name for Tray.
            /// </summary>
            public const string Tray = "Tray";

            /// <summary>
            /// Option name for Roll1.
            /// </summary>
            public const string Roll1 = "Roll1";

            /// <summary>
            /// Option name for Roll2.
            /// </summary>
            public const string Roll2 = "Roll2";

            /// <summary>
            /// Option name for Roll3.
            /// </summary>
            public const string Roll3 = "Roll3";

            /// <summary>
            /// Option name for Roll4.
            /// </summary>
            public const string Roll4 = "Roll4";

            /// <summary>
            /// Option name for Roll5.
            /// </summary>
            public const string Roll5 = "Roll5";

            /// <summary>
            /// Option name for Roll6.
            /// </summary>
            public const string Roll6 = "Roll6";

            /// <summary>
            /// Option name for Auto.
            /// </summary>
            public const string Auto = "AutoSelect";
        }

        /// <summary>
        /// JobMarginsLayout feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class JobMarginsLayoutOptions
        {
            /// <summary>
            /// Option name for Standard.
            /// </summary>
            public const string Standard = "Standard";

            /// <summary>
            /// Option name for BorderlessAutomatic.
            /// </summary>
            public const string BorderlessAuto = "BorderlessAutomatic";

            /// <summary>
            /// Option name for BorderlessManual.
            /// </summary>
            public const string BorderlessManual = "BorderlessManual";

            /// <summary>
            /// Option name for Oversize.
            /// </summary>
            public const string Oversize = "Oversize";
        }

        /// <summary>
        /// JobMarginsPolicy feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class JobMarginsPolicyOptions
        {
            /// <summary>
            /// Option name for KeepLeft.
            /// </summary>
            public const string Left = "KeepLeft";

            /// <summary>
            /// Option name for Center.
            /// </summary>
            public const string Center = "Center";

            /// <summary>
            /// Option name for KeepRight.
            /// </summary>
            public const string Right = "KeepRight";
        }

        /// <summary>
        /// JobOnOff feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class JobOnOffOptions
        {
            /// <summary>
            /// Option name for ON.
            /// </summary>
            public const string On = "ON";

            /// <summary>
            /// Option name for OFF.
            /// </summary>
            public const string Off = "OFF";
        }

        /// <summary>
        /// JobOutputBin feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class JobOutputBinOptions
        {
            /// <summary>
            /// Stacker output bin.
            /// </summary>
            public const string Stacker = "Stacker";

            /// <summary>
            /// Basket output bin.
            /// </summary>
            public const string Basket = "Basket";

            /// <summary>
            /// FoldingMechanism output bin.
            /// </summary>
            public const string Folder = "Folder";

            /// <summary>
            /// HighCapacityStacker output bin.
            /// </summary>
            public const string HighCapacityStacker = "HighCapacityStacker";

            /// <summary>
            /// GenericAccessory output bin.
            /// </summary>
            public const string GenericAccessory = "GenericAccesory";

            /// <summary>
            /// UsePrinterDefault.
            /// </summary>
            public const string PrinterDefault = "AutoSelect";
        }

        /// <summary>
        /// JobStorage feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class JobStorageOptions
        {
            /// <summary>
            /// Option name for Public.
            /// </summary>
            public const string Public = "Public";

            /// <summary>
            /// Option name for Delete.
            /// </summary>
            public const string Delete = "Delete";

            /// <summary>
            /// Option name for Personal.
            /// </summary>
            public const string Personal = "Personal";

            /// <summary>
            /// Option name for Pin.
            /// </summary>
            public const string Private = "Pin";
        }

        /// <summary>
        /// JobUsingPassThrough feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class JobUsingPassThroughOptions
        {
            /// <summary>
            /// Option name for _0.
            /// </summary>
            public const string NotUsingPassThrough = "_0";

            /// <summary>
            /// Option name for _1.
            /// </summary>
            public const string UsingPassThrough = "_1";
        }

        /// <summary>
        /// Margins feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class MarginsOptions
        {
            /// <summary>
            /// Option name for _3mm.
            /// </summary>
            public const string Margin3Mm = "_3mm";

            /// <summary>
            /// Option name for _5mm.
            /// </summary>
            public const string Margin5Mm = "_5mm";

            /// <summary>
            /// Option name for AutoSelect.
            /// </summary>
            public const string PrinterDefault = "AutoSelect";
        }

        /// <summary>
        /// PageMirrorImage feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class MirrorOptions
        {
            /// <summary>
            /// Option name for MirrorImageWidth.
            /// </summary>
            public const string Width = "MirrorImageWidth";

            /// <summary>
            /// Option name for MirrorImageHeight.
            /// </summary>
            public const string Height = "MirrorImageHeight";
        }

        /// <summary>
        /// PageOrientation feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class OrientationOptions
        {
            /// <summary>
            /// Option name for Landscape.
            /// </summary>
            public const string Landscape = "Landscape";

            /// <summary>
            /// Option name for Portrait.
            /// </summary>
            public const string Portrait = "Portrait";
        }

        /// <summary>
        /// PageAutorotate attribute option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class PageAutorotateOptions
        {
            /// <summary>
            /// Option name for none.
            /// </summary>
            public const string None = "None";

            /// <summary>
            /// Option name for Printer.
            /// </summary>
            public const string Printer = "Printer";

            /// <summary>
            /// Option name for _17inches.
            /// </summary>
            public const string Inches17 = "_17inches";

            /// <summary>
            /// Option name for _18inches.
            /// </summary>
            public const string Inches18 = "_18inches";

            /// <summary>
            /// Option name for _24inches.
            /// </summary>
            public const string Inches24 = "_24inches";

            /// <summary>
            /// Option name for _30inches.
            /// </summary>
            public const string Inches30 = "_30inches";

            /// <summary>
            /// Option name for _36inches.
            /// </summary>
            public const string Inches36 = "_36inches";

            /// <summary>
            /// Option name for _42inches.
            /// </summary>
            public const string Inches42 = "_42inches";

            /// <summary>
            /// Option name for _44inches.
            /// </summary>
            public const string Inches44 = "_44inches";

            /// <summary>
            /// Option name for _50inches.
            /// </summary>
            public const string Inches50 = "_50inches";

            /// <summary>
            /// Option name for _54inches.
            /// </summary>
            public const string Inches54 = "_54inches";

            /// <summary>
            /// Option name for _60inches.
            /// </summary>
            public const string Inches60 = "_60inches";
        }

        /// <summary>
        /// PageMediaSize feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class PageMediaSizeOptions
        {
            /// <summary>
            /// Option name for NA_LETTER.
            /// </summary>
            public const string NorthAmericaLetter = "NorthAmericaLetter";

            /// <summary>
            /// Option name for NA_LETTER_TAB.
            /// </summary>
            public const string NorthAmericaTabloid = "NorthAmericaTabloid";

            /// <summary>
            /// Option name for NA_N1SHEET.
            /// </summary>
            public const string NorthAmericaCSheet = "NorthAmericaCSheet";

            /// <summary>
            /// Option name for NA_N2SHEET.
            /// </summary>
            public const string NorthAmericaDSheet = "NorthAmericaDSheet";

            /// <summary>
            /// Option name for NA_N3SHEET.
            /// </summary>
            public const string NorthAmericaESheet = "NorthAmericaESheet";

            /// <summary>
            /// Option name for NA_N4SHEET.
            /// </summary>
            public const string FSheet = "F";

            /// <summary>
            /// Option name for NA_LEGAL.
            /// </summary>
            public const string NorthAmericaLegal = "NorthAmericaLegal";

            /// <summary>
            /// Option name for NA_ARCHA.
            /// </summary>
            public const string NorthAmericaArchitectureASheet = "NorthAmericaArchitectureASheet";

            /// <summary>
            /// Option name for NA_ARCHB.
            /// </summary>
            public const string NorthAmericaArchitectureBSheet = "NorthAmericaArchitectureBSheet";

            /// <summary>
            /// Option name for NA_ARCHC.
            /// </summary>
            public const string NorthAmericaArchitectureCSheet = "NorthAmericaArchitectureCSheet";

            /// <summary>
            /// Option name for NA_ARCHD.
            /// </summary>
            public const string NorthAmericaArchitectureDSheet = "NorthAmericaArchitectureDSheet";

            /// <summary>
            /// Option name for NA_ARCHE.
            /// </summary>
            public const string NorthAmericaArchitectureESheet = "NorthAmericaArchitectureESheet";

            /// <summary>
            /// Option name for ARCH_E1.
            /// </summary>
            public const string ArchE1 = "ArchE1";

            /// <summary>
            /// Option name for ARCH_E2.
            /// </summary>
            public const string ArchE2 = "ArchE2";

            /// <summary>
            /// Option name for ARCH_E3.
            /// </summary>
            public const string ArchE3 = "ArchE3";

            /// <summary>
            /// Option name for ISOA4.
            /// </summary>
            public const string Isoa4 = "ISOA4";

            /// <summary>
            /// Option name for ISOA3.
            /// </summary>
            public const string Isoa3 = "ISOA3";

            /// <summary>
            /// Option name for ISOA2.
            /// </summary>
            public const string Isoa2 = "ISOA2";

            /// <summary>
            /// Option name for ISOA1.
            /// </summary>
            public const string Isoa1 = "ISOA1";

            /// <summary>
            /// Option name for ISOA0.
            /// </summary>
            public const string Isoa0 = "ISOA0";

            /// <summary>
            /// Option name for ISOB4.
            /// </summary>
            public const string Isob4 = "ISOB4";

            /// <summary>
            /// Option name for ISOB3.
            /// </summary>
            public const string Isob3 = "ISOB3";

            /// <summary>
            /// Option name for ISOB2.
            /// </summary>
            public const string Isob2 = "ISOB2";

            /// <summary>
            /// Option name for ISOB1.
            /// </summary>
            public const string Isob1 = "ISOB1";

            /// <summary>
            /// Option name for ISOB0.
            /// </summary>
            public const string Isob0 = "ISOB0";

            /// <summary>
            /// Option name for JISB4.
            /// </summary>
            public const string Jisb4 = "JISB4";

            /// <summary>
            /// Option name for JISB3.
            /// </summary>
            public const string Jisb3 = "JISB3";

            /// <summary>
            /// Option name for JISB2.
            /// </summary>
            public const string Jisb2 = "JISB2";

            /// <summary>
            /// Option name for JISB1.
            /// </summary>
            public const string Jisb1 = "JISB1";

            /// <summary>
            /// Option name for JISB0.
            /// </summary>
            public const string Jisb0 = "JISB0";

            /// <summary>
            /// Option name for NA_DSIZE_ANSIB.
            /// </summary>
            public const string NorthAmericaSuperB = "NorthAmericaSuperB";

            /// <summary>
            /// Option name for NA_DSIZE_ANSI2Da.
            /// </summary>
            public const string SuperCa2 = "SuperCA2";

            /// <summary>
            /// Option name for NA_DSIZE_ANSI1Da.
            /// </summary>
            public const string SuperDa1 = "SuperDA1";

            /// <summary>
            /// Option name for NA_DSIZE_PHOTOGRAPHIC_20x24.
            /// </summary>
            public const string Photo20X24 = "_20X24";

            /// <summary>
            /// Option name for NA_DSIZE_PHOTOGRAPHIC_22x28.
            /// </summary>
            public const string Photo22X28 = "_22X28";

            /// <summary>
            /// Option name for _10X15.
            /// </summary>
            public const string Photo10X15 = "_10X15";

            /// <summary>
            /// Option name for _11X14.
            /// </summary>
            public const string Photo11X14 = "_11X14";

            /// <summary>
            /// Option name for _12X16.
            /// </summary>
            public const string Photo12X16 = "_12X16";

            /// <summary>
            /// Option name for NorthAmerica14x17.
            /// </summary>
            public const string NorthAmerica14X17 = "NorthAmerica14x17";

            /// <summary>
            /// Option name for _14X18.
            /// </summary>
            public const string Photo14X18 = "_14X18";

            /// <summary>
            /// Option name for _16X20.
            /// </summary>
            public const string Photo16X20 = "_16X20";

            /// <summary>
            /// Option name for _18X22.
            /// </summary>
            public const string Photo18X22 = "_18X22";

            /// <summary>
            /// Option name for NorthAmerica10x12.
            /// </summary>
            public const string NorthAmerica10X12 = "NorthAmerica10x12";

            /// <summary>
            /// Option name for PHOTO_24x30.
            /// </summary>
            public const string Photo24X30 = "_24X30";

            /// <summary>
            /// Option name for PHOTO_30cmx40cm.
            /// </summary>
            public const string Photo30CmX40Cm = "_30cmX40cm";

            /// <summary>
            /// Option name for PHOTO_30cmx45cm.
            /// </summary>
            public const string Photo30CmX45Cm = "_30cmX45cm";

            /// <summary>
            /// Option name for PHOTO_35cmx45cm.
            /// </summary>
            public const string Photo35CmX45Cm = "_35cmX45cm";

            /// <summary>
            /// Option name for PHOTO_40cmx60cm.
            /// </summary>
            public const string Photo40CmX60Cm = "_40cmX60cm";

            /// <summary>
            /// Option name for PHOTO_50cmx76cm.
            /// </summary>
            public const string Photo50CmX76Cm = "_50cmX76cm";

            /// <summary>
            /// Option name for PHOTO_60cmx90cm.
            /// </summary>
            public const string Photo60CmX90Cm = "_60cmX90cm";

            /// <summary>
            /// Option name for NA_STATEMENT.
            /// </summary>
            public const string NorthAmericaStatement = "NorthAmericaStatement";

            /// <summary>
            /// Option name for NorthAmericaExecutive.
            /// </summary>
            public const string NorthAmericaExecutive = "NorthAmericaExecutive";
        }

        /// <summary>
        /// PageMediaType attribute option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class PageMediaTypeOptions
        {
            /// <summary>
            /// Option name for AUTO_SELECT.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string AutoSelect = "AutoSelect";

            /// <summary>
            /// Option name for PLAIN_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string Plainpaper = "Plainpaper";

            /// <summary>
            /// Option name for PLAIN_PAPER_2_83_C_90g_sq_m_29.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PlainPaper283C90gsm29 = "PlainPaper283C90gsm29";

            /// <summary>
            /// Option name for PLAIN_PAPER_2_83_C_90_110g_sq_m_29.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PlainPaper283C90110gsm29 = "PlainPaper283C90110gsm29";

            /// <summary>
            /// Option name for PLAIN_PAPER_2_83_E_220g_sq_m_29.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PlainPaper283E220gsm29 = "PlainPaper283E220gsm29";

            /// <summary>
            /// Option name for PLAIN_PAPER_FOR_RETAIL.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PlainPaperforRetail = "PlainPaperforRetail";

            /// <summary>
            /// Option name for PLAIN_PAPER_2_870_g_sq_m_29.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PlainPaper2870gsm29 = "PlainPaper2870gsm29";

            /// <summary>
            /// Option name for POSTER_PLAIN.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PosterPlain = "PosterPlain";

            /// <summary>
            /// Option name for PLAIN_PAPER_FOR_GRAPHICS.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PlainPaperforGraphics = "PlainPaperforGraphics";

            /// <summary>
            /// Option name for BRIGHT_WHITE_BOND_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string BrightWhiteBondPaper = "BrightWhiteBondPaper";

            /// <summary>
            /// Option name for HP_BRIGHT_WHITE_INKJET_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpBrightWhiteInkjetPaper = "HPBrightWhiteInkjetPaper";

            /// <summary>
            /// Option name for HP_UNIVERSAL_BOND_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpUniversalBondPaper = "HPUniversalBondPaper";

            /// <summary>
            /// Option name for HP_PREMIUM_BOND_PAPER_2C_3in_CORE.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpPremiumBondPaper2C3inCore = "HPPremiumBondPaper2C3inCore";

            /// <summary>
            /// Option name for HP_20LB_BOND_WITH_COLORPRO.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string Hp20lbBondwithColorPROTechnology = "HP20lbBondwithColorPROTechnology";

            /// <summary>
            /// Option name for COATED_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string CoatedPaper = "CoatedPaper";

            /// <summary>
            /// Option name for HP_COATED_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpCoatedPaper = "HPCoatedPaper";

            /// <summary>
            /// Option name for HP_UNIVERSAL_COATED_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpUniversalCoatedPaper = "HPUniversalCoatedPaper";

            /// <summary>
            /// Option name for BLUEPRINT_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string DigitalBlueprintPaper = "DigitalBlueprintPaper";

            /// <summary>
            /// Option name for HEAVYWEIGHT_COATED_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HeavyweightCoatedpaper = "HeavyweightCoatedpaper";

            /// <summary>
            /// Option name for HP_HEAVYWEIGHT_COATED_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpHeavyweightCoatedpaper = "HPHeavyweightCoatedpaper";

            /// <summary>
            /// Option name for HP_UNIVERSAL_HEAVYWEIGHT_COATED_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpUniversalHeavyweightCoatedPaper = "HPUniversalHeavyweightCoatedPaper";

            /// <summary>
            /// Option name for SUPER_HEAVYWEIGHT_COATED_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string SuperHeavyweightCoatedPaper = "SuperHeavyweightCoatedPaper";

            /// <summary>
            /// Option name for HP_SUPER_HEAVYWEIGHT_PLUS_MATTE_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpSuperHeavyweightPlusMattePaper = "HPSuperHeavyweightPlusMattePaper";

            /// <summary>
            /// Option name for BLUEPRINT_PAPER_HUSAGE.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string DigitalBlueprintPaper28highusage29 = "DigitalBlueprintPaper28highusage29";

            /// <summary>
            /// Option name for COLORED_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string ColouredPaper = "ColouredPaper";

            /// <summary>
            /// Option name for RECYCLED_BOND_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string RecycledBondPaper = "RecycledBondPaper";

            /// <summary>
            /// Option name for HP_RECYCLED_BOND_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpRecycledBondPaper = "HPRecycledBondPaper";

            /// <summary>
            /// Option name for RECYCLED_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string RecycledPaper = "RecycledPaper";

            /// <summary>
            /// Option name for PHOTO_GLOSS_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PhotoGlossPaper = "PhotoGlossPaper";

            /// <summary>
            /// Option name for HP_PREMIUM_INSTANT-DRY_GLOSSPHOTOPAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpPremiumInstantdryGlossPhotoPaper = "HPPremiumInstantdryGlossPhotoPaper";

            /// <summary>
            /// Option name for HP_UNIVERSAL_GLOSS_PHOTO_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpUniversalGlossPhotoPaper = "HPUniversalGlossPhotoPaper";

            /// <summary>
            /// Option name for HP_UNIVERSAL_INSTANT-DRY_GLOSS_PHOTOPAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpUniversalInstantdryGlossPhotoPaper = "HPUniversalInstantdryGlossPhotoPaper";

            /// <summary>
            /// Option name for HP_EVERYDAY_INSTANT-DRY_GLOSS_PHOTOPAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpEverydayInstantdryGlossPhotoPaper = "HPEverydayInstantdryGlossPhotoPaper";

            /// <summary>
            /// Option name for HP_PREMIUM_GLOSS_PHOTO_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpPremiumGlossPhotoPaper = "HPPremiumGlossPhotoPaper";

            /// <summary>
            /// Option name for PHOTO_SEMI-GLOS SSATIN_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PhotoSemiGlossSatinPaper = "PhotoSemiGlossSatinPaper";

            /// <summary>
            /// Option name for HP_PREMIUM_INSTANT-DRY_SATINPHOTOPAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpPremiumInstantdrySatinPhotoPaper = "HPPremiumInstantdrySatinPhotoPaper";

            /// <summary>
            /// Option name for HP_PROFESSIONAL_INSTANT-DRY_SATIN _PHOTO_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpProfessionalInstantdrySatinPhotoPaper = "HPProfessionalInstantdrySatinPhotoPaper";

            /// <summary>
            /// Option name for HP_UNIVERSAL_SATIN_PHOTO_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpUniversalSatinPhotoPaper = "HPUniversalSatinPhotoPaper";

            /// <summary>
            /// Option name for HP_UNIVERSAL_INSTANT-DRY_SATIN_PHOTO_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpUniversalInstantdrySatinPhotoPaper = "HPUniversalInstantdrySatinPhotoPaper";

            /// <summary>
            /// Option name for HP_EVERYDAY_INSTANT-DRY_SATIN_PHOTOPAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpEverydayInstantdrySatinPhotoPaper = "HPEverydayInstantdrySatinPhotoPaper";

            /// <summary>
            /// Option name for HP_PREMIUM_SATIN_PHOTO_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpPremiumSatinPhotoPaper = "HPPremiumSatinPhotoPaper";

            /// <summary>
            /// Option name for PHOTO_MATTE_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PhotoMattePaper = "PhotoMattePaper";

            /// <summary>
            /// Option name for HP_MATTE_PHOTO_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpMattePhotoPaper = "HPMattePhotoPaper";

            /// <summary>
            /// Option name for HP_PREMIUM_MATTE_PHOTO_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpPremiumMattePhotoPaper = "HPPremiumMattePhotoPaper";

            /// <summary>
            /// Option name for PHOTO_GLOSSPAPER_MOREINK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PhotoGlossPaper28moreink29 = "PhotoGlossPaper28moreink29";

            /// <summary>
            /// Option name for POLYPROPYLENE_SATIN.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PolypropyleneSatin = "PolypropyleneSatin";

            /// <summary>
            /// Option name for PHOTO_GLOSSPAPER_LESSINK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PhotoGlossPaper28lessink29 = "PhotoGlossPaper28lessink29";

            /// <summary>
            /// Option name for PHOTO_GLOSS_SEMIGLOS_SATINPAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PhotoGlossSemiGlossSatinPaper = "PhotoGlossSemiGlossSatinPaper";

            /// <summary>
            /// Option name for PHOTO_GLS_SGLS_SATN_DINK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PhotoGlsSGlsSatn2Bink = "PhotoGlsSGlsSatn2Bink";

            /// <summary>
            /// Option name for PHOTO_GLS_SGLS_SATN_CINK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PhotoGlsSGlsSatn2Dink = "PhotoGlsSGlsSatn2Dink";

            /// <summary>
            /// Option name for PROOFING_GLOSS_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string ProofingGlossPaper = "ProofingGlossPaper";

            /// <summary>
            /// Option name for HP_PROFESSIONAL_HIGHGLOSS_CONTRACT_PROOFING_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpProfessionalHighglossContractProofingPaper = "HPProfessionalHighglossContractProofingPaper";

            /// <summary>
            /// Option name for PROOFING_SEMIGLOSS_SATIM_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string ProofingSemiGlossSatinPaper = "ProofingSemiGlossSatinPaper";

            /// <summary>
            /// Option name for HP_PROFESSIONAL_SEMIGLOSS_CONTRACT_PROOFING_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpProfessionalSemiglossContractProofingPaper = "HPProfessionalSemiglossContractProofingPaper";

            /// <summary>
            /// Option name for HPPREMIUM_SEMIGLOSS_PROOFING_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpPremiumSemiglossProofingPaper = "HPPremiumSemiglossProofingPaper";

            /// <summary>
            /// Option name for PROOFING_MATTE_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string ProofingMattePaper = "ProofingMattePaper";

            /// <summary>
            /// Option name for HP_MATTE_PROOFING_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpMatteProofingPaper = "HPMatteProofingPaper";

            /// <summary>
            /// Option name for PHOTO_PEARLPAPER_MOREINK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PhotoPearlPaper28moreink29 = "PhotoPearlPaper28moreink29";

            /// <summary>
            /// Option name for PHOTO_PEARLPAPER_LESSINK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PhotoPearlPaper28lessink29 = "PhotoPearlPaper28lessink29";

            /// <summary>
            /// Option name for PHOTO_BARYTE_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PhotoBarytePaper = "PhotoBarytePaper";

            /// <summary>
            /// Option name for HP_PHOTO_BARYTE_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpPhotoBarytePaper = "HPPhotoBarytePaper";

            /// <summary>
            /// Option name for NATURAL_TRACING_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string NaturalTracingPaper = "NaturalTracingPaper";

            /// <summary>
            /// Option name for HP_NATURAL_TRACING_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpNaturalTracingPaper = "HPNaturalTracingPaper";

            /// <summary>
            /// Option name for TRANSLUCENT_BOND.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string TranslucentBond = "TranslucentBond";

            /// <summary>
            /// Option name for HP_TRANSLUCENT_BOND_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpTranslucentBondPaper = "HPTranslucentBondPaper";

            /// <summary>
            /// Option name for VELLUM_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string VellumPaper = "VellumPaper";

            /// <summary>
            /// Option name for GENERIC_NATURAL_TRACING_PAPER_3_65gm2.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string GenericNaturalTracingPaper3C65gm2 = "GenericNaturalTracingPaper3C65gm2";

            /// <summary>
            /// Option name for GENERIC_NATURAL_TRACING_PAPER_3E_65gm2.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string GenericNaturalTracingPaper3E65gm2 = "GenericNaturalTracingPaper3E65gm2";

            /// <summary>
            /// Option name for NTP_RUBBER_RESISTANT.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string NTPRubberResistant = "NTPRubberResistant";

            /// <summary>
            /// Option name for HP_SPECIAL_INKJET_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpSpecialInkjetPaper = "HPSpecialInkjetPaper";

            /// <summary>
            /// Option name for TRANSPARENT_CLEAR_FILM.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string TransparentClearFilm = "TransparentClearFilm";

            /// <summary>
            /// Option name for HP_CLEAR_FILM.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpClearFilm = "HPClearFilm";

            /// <summary>
            /// Option name for MATTE_FILM.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string MatteFilm = "MatteFilm";

            /// <summary>
            /// Option name for HP_MATTE_FILM.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpMatteFilm = "HPMatteFilm";

            /// <summary>
            /// Option name for HP_4mil_DOUBLE_MATTE_FILM.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string Hp4milDoubleMatteFilm = "HP4milDoubleMatteFilm";

            /// <summary>
            /// Option name for BACKLIT_MATERIAL.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string BacklitMaterial = "BacklitMaterial";

            /// <summary>
            /// Option name for HP_PREMIUM_VIVID_COLOR_BACKLIT_FILM.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpPremiumVividColorBacklitFilm = "HPPremiumVividColorBacklitFilm";

            /// <summary>
            /// Option name for BACKLITMATERIAL_MOREINK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string BacklitMaterial28moreink29 = "BacklitMaterial28moreink29";

            /// <summary>
            /// Option name for CANVAS.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string Canvas = "Canvas";

            /// <summary>
            /// Option name for HP_PROFESSIONAL_MATTE_CANVAS.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpProfessionalMatteCanvas = "HPProfessionalMatteCanvas";

            /// <summary>
            /// Option name for HP_COLLECTOR_SATIN_CANVAS.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpCollectorSatinCanvas = "HPCollectorSatinCanvas";

            /// <summary>
            /// Option name for HP_ARTIST_MATTE_CANVAS.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpArtistMatteCanvas = "HPArtistMatteCanvas";

            /// <summary>
            /// Option name for HP_UNIVERSAL_MATTE_CANVAS.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpUniversalMatteCanvas = "HPUniversalMatteCanvas";

            /// <summary>
            /// Option name for HP_RECYCLED_SATIN_CANVAS.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpRecycledSatinCanvas = "HPRecycledSatinCanvas";

            /// <summary>
            /// Option name for HP_HAHNEMÜHLE_ELEGANT SOFT _FINE_ART_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpHahnemFChleSmoothFineArtPaper = "HPHahnemFChleSmoothFineArtPaper";

            /// <summary>
            /// Option name for HP_MATTE_LITHOREALISTIC_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpMatteLithorealisticPaper = "HPMatteLithorealisticPaper";

            /// <summary>
            /// Option name for HP_HAHNEMÜHLE_ELEGANT TEXTURED _FINE_ART_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpHahnemFChleTexturedFineArtPaper = "HPHahnemFChleTexturedFineArtPaper";

            /// <summary>
            /// Option name for FINE_ART_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string FineArtPaper = "FineArtPaper";

            /// <summary>
            /// Option name for THICK_FINE_ART_PAPER_250g_m2.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string ThickFineArtPaper28250gm229 = "ThickFineArtPaper28250gm229";

            /// <summary>
            /// Option name for CANVAS_MOREINK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string Canvas28moreink29 = "Canvas28moreink29";

            /// <summary>
            /// Option name for FINEART_PEARLPAPER_MOREINK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string FineArtPearlPaper28moreink29 = "FineArtPearlPaper28moreink29";

            /// <summary>
            /// Option name for FINEART_PEARLPAPER_LESSINK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string FineArtPearlPaper28lessink29 = "FineArtPearlPaper28lessink29";

            /// <summary>
            /// Option name for CANVAS_LESSINK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string Canvas28lessink29 = "Canvas28lessink29";

            /// <summary>
            /// Option name for FINE_ART_PAPER_LESSINK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string FineArtPaper28lessink29 = "FineArtPaper28lessink29";

            /// <summary>
            /// Option name for FINE_ART_PAPER_MOREINK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string FineArtPaper28moreink29 = "FineArtPaper28moreink29";

            /// <summary>
            /// Option name for TYVEK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string Tyvek = "Tyvek";

            /// <summary>
            /// Option name for HP_DURABLE_BANNER_WITH_DUPONT_TYVEK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpDurableBannerwithDupontTyvek = "HPDurableBannerwithDupontTyvek";

            /// <summary>
            /// Option name for BANNER_WITH_DUPONT_TYVEK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string BannerwithDuPontTyvek = "BannerwithDuPontTyvek";

            /// <summary>
            /// Option name for INKJET_MOHAWK_DUPONT_TYVEK.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string MohawkwideformatinkjetDuPontTyvek = "MohawkwideformatinkjetDuPontTyvek";

            /// <summary>
            /// Option name for INDOOR_BANNER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string IndoorBanner = "IndoorBanner";

            /// <summary>
            /// Option name for SCRIM_BANNER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string ScrimBanner = "ScrimBanner";

            /// <summary>
            /// Option name for HP_OPAQUE_SCRIM.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpOpaqueScrim = "HPOpaqueScrim";

            /// <summary>
            /// Option name for POLYPROPYLENE.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string Polypropylene = "Polypropylene";

            /// <summary>
            /// Option name for HP_PREMIUM_MATTE_POLYPROPYLENE.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpPremiumMattePolypropylene = "HPPremiumMattePolypropylene";

            /// <summary>
            /// Option name for HP_EVERYDAY_MATTE_POLYPROPYLENE.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpEverydayMattePolypropylene = "HPEverydayMattePolypropylene";

            /// <summary>
            /// Option name for HP_POLYPROPYLENE.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpPolypropylene = "HPPolypropylene";

            /// <summary>
            /// Option name for POLYETHYLENE.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PET = "PET";

            /// <summary>
            /// Option name for POLYPROPYLENE_MATTE.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PolypropyleneMatte = "PolypropyleneMatte";

            /// <summary>
            /// Option name for POLYPROPYLENE_GLOSS.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PolypropyleneGloss = "PolypropyleneGloss";

            /// <summary>
            /// Option name for HP_DURABLE_SEMIGLOSS_DISPLAY_FILM.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpDurableSemiglossDisplayFilm = "HPDurableSemiglossDisplayFilm";

            /// <summary>
            /// Option name for HP_EVERYDAY_BLOCKOUT_DISPLAY_FILM.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpEverydayBlockoutDisplayFilm = "HPEverydayBlockoutDisplayFilm";

            /// <summary>
            /// Option name for CLING.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string Cling = "Cling";

            /// <summary>
            /// Option name for ADHESIVE_POLYPROPYLENE_MATTE.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string AdhesivePolypropyleneMatte = "AdhesivePolypropyleneMatte";

            /// <summary>
            /// Option name for HP_Everyday_Adhesive_Matte_Polypropylene.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpEverydayAdhesiveMattePolypropylene = "HPEverydayAdhesiveMattePolypropylene";

            /// <summary>
            /// Option name for ADHESIVE_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string AdhesivePaper = "AdhesivePaper";

            /// <summary>
            /// Option name for ADHESIVE_VINYL.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string AdhesiveVinyl = "AdhesiveVinyl";

            /// <summary>
            /// Option name for HP_UNIVERSAL_ADHESIVE_VINYL.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpUniversalAdhesiveVynil = "HPUniversalAdhesiveVynil";

            /// <summary>
            /// Option name for HP_COLOR_FAST_ADHESIVE_VINYL.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpColorFastAdhesiveVynil = "HPColorFastAdhesiveVynil";

            /// <summary>
            /// Option name for ADHESIVE_POLYPROPYLENE_SATIN.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string AdhesivePolypropyleneSatin = "AdhesivePolypropyleneSatin";

            /// <summary>
            /// Option name for ADHESIVE_POLYPROPYLENE.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string AdhesivePolypropylene = "AdhesivePolypropylene";

            /// <summary>
            /// Option name for HP_Everyday_Adhesive_Gloss_Polypropylene.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpEverydayAdhesiveGlossPolypropylene = "HPEverydayAdhesiveGlossPolypropylene";

            /// <summary>
            /// Option name for BLUEBACK_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string Bluebackpaper = "Bluebackpaper";

            /// <summary>
            /// Option name for POSTER_MATTE_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PosterMattePaper = "PosterMattePaper";

            /// <summary>
            /// Option name for HP_POSTERMATTESATINPAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpPostermattesatinpaper = "HPPostermattesatinpaper";

            /// <summary>
            /// POSTER_GLOSSY_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string Posterglossypaper = "Posterglossypaper";

            /// <summary>
            /// Option name for HP_POSTERGLOSSYPAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpPosterglossypaper = "HPPosterglossypaper";

            /// <summary>
            /// Option name for PHOTO_SEMI_GLOSS.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string PhotoSemiGloss = "PhotoSemiGloss";

            /// <summary>
            /// Option name for HP_PRODUCTION_SEMIGLOSS_POSTER_PAPER_2.3_Inch_CORE.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpProductionSGlsPosterPaper2C3inCore = "HPProductionSGlsPosterPaper2C3inCore";

            /// <summary>
            /// Option name for POSTER_SATIN_PAPER.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string Postersatinpaper = "Postersatinpaper";

            /// <summary>
            /// Option name for HP_PRODUTION_SATIN_POSTER_PAPER_2.3_Inch_CORE.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpProductionSatinPosterPaper2C3inCore = "HPProductionSatinPosterPaper2C3inCore";

            /// <summary>
            /// Option name for HP_SATIN_POSTER_PAPER_2.3_Inch_CORE.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1702", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1704", Justification = "DGT generation")]
            [SuppressMessage("Microsoft.Naming", "CA1709", Justification = "DGT generation")]
            public const string HpSatinPosterPaper2C3inCore = "HPSatinPosterPaper2C3inCore";
        }

        /// <summary>
        /// PageOutputColor feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class PageOutputColorOptions
        {
            /// <summary>
            /// Option name for Color.
            /// </summary>
            public const string Color = "Color";

            /// <summary>
            /// Option name for Grayscale.
            /// </summary>
            public const string Grayscale = "Grayscale";

            /// <summary>
            /// Option name for Monochrome.
            /// </summary>
            public const string Monochrome = "Monochrome";
        }

        /// <summary>
        /// PageOutputQuality feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class PageOutputQualityOptions
        {
            /// <summary>
            /// Option name for High.
            /// </summary>
            public const string High = "High";

            /// <summary>
            /// Option name for Normal.
            /// </summary>
            public const string Normal = "Normal";

            /// <summary>
            /// Option name for Draft.
            /// </summary>
            public const string Draft = "Draft";

            /// <summary>
            /// Option name for HighDetail.
            /// </summary>
            public const string HighDetail = "HighDetail";

            /// <summary>
            /// Option name for UniformAreas.
            /// </summary>
            public const string UniformAreas = "UniformAreas";

            /// <summary>
            /// Option name for LinesFast.
            /// </summary>
            public const string LinesFast = "LinesFast";
        }

        /// <summary>
        /// PageResolution feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class PageResolutionOptions
        {
            /// <summary>
            /// Option name for _75dpi.
            /// </summary>
            public const string Resolution75 = "_75dpi";

            /// <summary>
            /// Option name for _150dpi.
            /// </summary>
            public const string Resolution150 = "_150dpi";

            /// <summary>
            /// Option name for _300dpi.
            /// </summary>
            public const string Resolution300 = "_300dpi";

            /// <summary>
            /// Option name for _600dpi.
            /// </summary>
            public const string Resolution600 = "_600dpi";

            /// <summary>
            /// Option name for _1200dpi.
            /// </summary>
            public const string Resolution1200 = "_1200dpi";

            /// <summary>
            /// Option name for Automatic.
            /// </summary>
            public const string Auto = "Auto";
        }

        /// <summary>
        /// JobPrintQualitySettings feature option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class PrintQualitySettingsOptions
        {
            /// <summary>
            /// Option name for Standard.
            /// </summary>
            public const string Standard = "Standard";

            /// <summary>
            /// Option name for Custom.
            /// </summary>
            public const string Custom = "Custom";
        }

        /// <summary>
        /// JobRotate attribute option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class RotateOptions
        {
            /// <summary>
            /// Option name for none .
            /// </summary>
            public const string None = "None";

            /// <summary>
            /// Option name for Rotate90.
            /// </summary>
            public const string Rotate90 = "Rotate90";

            /// <summary>
            /// Option name for Rotate180.
            /// </summary>
            public const string Rotate180 = "Rotate180";

            /// <summary>
            /// Option name for Rotate270.
            /// </summary>
            public const string Rotate270 = "Rotate270";

            /// <summary>
            /// Option name for Rotate0.
            /// </summary>
            public const string Rotate0 = "Rotate0";
        }

        /// <summary>
        /// PageScaling attribute option names.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Improve navigation through PT names")]
        public static class ScalingOptions
        {
            /// <summary>
            /// Option name for CustomSquare.
            /// </summary>
            public const string CustomSquare = "CustomSquare";

            /// <summary>
            /// Option name for none.
            /// </summary>
            public const string None = "None";

            /// <summary>
            /// Option name for FitToPaper.
            /// </summary>
            public const string FitToPaper = "FitToPaper";
        }
    }
}

/*
 * Turns one bidi paper-source report into the values the print ticket and the UI use. The
 * constructor derives a print-ticket source name from the source type and position. Only when the
 * source is ready does it map the numeric media id to a media-type name through a fixed table and
 * round the reported size. Manual and tray sizes are matched against the driver page sizes to find
 * a named size, while for rolls only the width is snapped to a standard roll width. The size step
 * reads the source name, so it must run after that name is set.
 */
using System;
using System.Collections.Generic;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    /// <summary>
    /// Every value is set in the constructor; only WidthInMicrons and HeightInMicrons have public
    /// setters.
    /// </summary>
    public class PaperSourceBidiModel : IPaperSourceBidiModel
    {
        // Bidi media id to PT name dictionary

        #region [  MediaIdToPtName  ]

        private static readonly Dictionary<int, string> MediaIdToPtName = new Dictionary<int, string>
                                                                              {
                                                                                  { 0, "AutoSelect" },
                                                                                  { 1000, "Plainpaper" },
                                                                                  { 1002, "PlainPaper283C90gsm29" },
                                                                                  { 1003, "PlainPaper283C90110gsm29" },
                                                                                  { 1004, "PlainPaper283E220gsm29" },
                                                                                  { 1005, "PlainPaperforRetail" },
                                                                                  { 1007, "PlainPaper2870gsm29" },
                                                                                  { 1008, "PosterPlain" },
                                                                                  { 1009, "PlainPaperforGraphics" },
                                                                                  { 1010, "BrightWhiteBondPaper" },
                                                                                  { 1011, "HPBrightWhiteInkjetPaper" },
                                                                                  { 1012, "HPUniversalBondPaper" },
                                                                                  { 1015, "HPPremiumBondPaper2C3inCore" },
                                                                                  { 1023, "HP20lbBondwithColorPROTechnology" },
                                                                                  { 1100, "CoatedPaper" },
                                                                                  { 1101, "HPCoatedPaper" },
                                                                                  { 1102, "HPUniversalCoatedPaper" },
                                                                                  { 1108, "DigitalBlueprintPaper" },
                                                                                  { 1110, "HeavyweightCoatedpaper" },
                                                                                  { 1111, "HPHeavyweightCoatedpaper" },
                                                                                  { 1112, "HPUniversalHeavyweightCoatedPaper" },
                                                                                  { 1120, "SuperHeavyweightCoatedPaper" },
                                                                                  { 1121, "HPSuperHeavyweightPlusMattePaper" },
                                                                                  { 1181, "DigitalBlueprintPaper28highusage29" },
                                                                                  { 1200, "ColouredPaper" },
                                                                                  { 1220, "RecycledBondPaper" },
                                                                                  { 1221, "HPRecycledBondPaper" },
                                                                                  { 1222, "RecycledPaper" },
                                                                                  { 2000, "PhotoGlossPaper" },
                                                                                  { 2001, "HPPremiumInstantdryGlossPhotoPaper" },
                                                                                  { 2002, "HPUniversalGlossPhotoPaper" },
                                                                                  { 2003, "HPUniversalInstantdryGlossPhotoPaper" },
                                                                                  { 2004, "HPEverydayInstantdryGlossPhotoPaper" },
                                                                                  { 2005, "HPPremiumGlossPhotoPaper" },
                                                                                  { 2010, "PhotoSemiGlossSatinPaper" },
                                                                                  { 2011, "HPPremiumInstantdrySatinPhotoPaper" },
                                                                                  { 2012, "HPProfessionalInstantdrySatinPhotoPaper" },
                                                                                  { 2013, "HPUniversalSatinPhotoPaper" },
                                                                                  { 2014, "HPUniversalInstantdrySatinPhotoPaper" },
                                                                                  { 2015, "HPEverydayInstantdrySatinPhotoPaper" },
                                                                                  { 2016, "HPPremiumSatinPhotoPaper" },
                                                                                  { 2020, "PhotoMattePaper" },
                                                                                  { 2021, "HPMattePhotoPaper" },
                                                                                  { 2023, "HPPremiumMattePhotoPaper" },
                                                                                  { 2030, "PhotoGlossPaper28moreink29" },
                                                                                  { 2035, "PolypropyleneSatin" },
                                                                                  { 2040, "PhotoGlossPaper28lessink29" },
                                                                                  { 2070, "PhotoGlossSemiGlossSatinPaper" },
                                                                                  { 2080, "PhotoGlsSGlsSatn2Bink" },
                                                                                  { 2090, "PhotoGlsSGlsSatn2Dink" },
                                                                                  { 2100, "ProofingGlossPaper" },
                                                                                  { 2101, "HPProfessionalHighglossContractProofingPaper" },
                                                                                  { 2110, "ProofingSemiGlossSatinPaper" },
                                                                                  { 2111, "HPProfessionalSemiglossContractProofingPaper" },
                                                                                  { 2112, "HPPremiumSemiglossProofingPaper" },
                                                                                  { 2120, "ProofingMattePaper" },
                                                                                  { 2121, "HPMatteProofingPaper" },
                                                                                  { 2300, "PhotoPearlPaper28moreink29" },
                                                                                  { 2310, "PhotoPearlPaper28lessink29" },
                                                                                  { 2320, "PhotoBarytePaper" },
                                                                                  { 2321, "HPPhotoBarytePaper" },
                                                                                  { 3000, "NaturalTracingPaper" },
                                                                                  { 3001, "HPNaturalTracingPaper" },
                                                                                  { 3010, "TranslucentBond" },
                                                                                  { 3011, "HPTranslucentBondPaper" },
                                                                                  { 3020, "VellumPaper" },
                                                                                  { 3030, "GenericNaturalTracingPaper3C65gm2" },
                                                                                  { 3040, "GenericNaturalTracingPaper3E65gm2" },
                                                                                  { 3041, "NTPRubberResistant" },
                                                                                  { 3051, "HPSpecialInkjetPaper" },
                                                                                  { 3100, "TransparentClearFilm" },
                                                                                  { 3101, "HPClearFilm" },
                                                                                  { 3110, "MatteFilm" },
                                                                                  { 3111, "HPMatteFilm" },
                                                                                  { 3113, "HP4milDoubleMatteFilm" },
                                                                                  { 3200, "BacklitMaterial" },
                                                                                  { 3201, "HPPremiumVividColorBacklitFilm" },
                                                                                  { 3202, "BacklitMaterial28moreink29" },
                                                                                  { 4000, "Canvas" },
                                                                                  { 4001, "HPProfessionalMatteCanvas" },
                                                                                  { 4002, "HPCollectorSatinCanvas" },
                                                                                  { 4003, "HPArtistMatteCanvas" },
                                                                                  { 4004, "HPUniversalMatteCanvas" },
                                                                                  { 4007, "HPRecycledSatinCanvas" },
                                                                                  { 4021, "HPHahnemFChleSmoothFineArtPaper" },
                                                                                  { 4031, "HPMatteLithorealisticPaper" },
                                                                                  { 4052, "HPHahnemFChleTexturedFineArtPaper" },
                                                                                  { 4060, "FineArtPaper" },
                                                                                  { 4070, "ThickFineArtPaper28250gm229" },
                                                                                  { 4090, "Canvas28moreink29" },
                                                                                  { 4100, "FineArtPearlPaper28moreink29" },
                                                                                  { 4110, "FineArtPearlPaper28lessink29" },
                                                                                  { 4130, "Canvas28lessink29" },
                                                                                  { 4140, "FineArtPaper28lessink29" },
                                                                                  { 4150, "FineArtPaper28moreink29" },
                                                                                  { 5000, "Tyvek" },
                                                                                  { 5002, "HPDurableBannerwithDupontTyvek" },
                                                                                  { 5004, "BannerwithDuPontTyvek" },
                                                                                  { 5005, "MohawkwideformatinkjetDuPontTyvek" },
                                                                                  { 5010, "IndoorBanner" },
                                                                                  { 5020, "ScrimBanner" },
                                                                                  { 5021, "HPOpaqueScrim" },
                                                                                  { 5030, "Polypropylene" },
                                                                                  { 5031, "HPPremiumMattePolypropylene" },
                                                                                  { 5032, "HPEverydayMattePolypropylene" },
                                                                                  { 5033, "HPPolypropylene" },
                                                                                  { 5035, "PET" },
                                                                                  { 5036, "PolypropyleneMatte" },
                                                                                  { 5037, "PolypropyleneGloss" },
                                                                                  { 5052, "HPDurableSemiglossDisplayFilm" },
                                                                                  { 5053, "HPEverydayBlockoutDisplayFilm" },
                                                                                  { 5100, "Cling" },
                                                                                  { 5110, "AdhesivePolypropyleneMatte" },
                                                                                  { 5113, "HPEverydayAdhesiveMattePolypropylene" },
                                                                                  { 5120, "AdhesivePaper" },
                                                                                  { 5130, "AdhesiveVinyl" },
                                                                                  { 5131, "HPUniversalAdhesiveVynil" },
                                                                                  { 5132, "HPColorFastAdhesiveVynil" },
                                                                                  { 5140, "AdhesivePolypropyleneSatin" },
                                                                                  { 5150, "AdhesivePolypropylene" },
                                                                                  { 5152, "HPEverydayAdhesiveGlossPolypropylene" },
                                                                                  { 5160, "Bluebackpaper" },
                                                                                  { 6000, "PosterMattePaper" },
                                                                                  { 6001, "HPPostermattesatinpaper" },
                                                                                  { 6010, "Posterglossypaper" },
                                                                                  { 6011, "HPPosterglossypaper" },
                                                                                  { 6020, "PhotoSemiGloss" },
                                                                                  { 6021, "HPProductionSGlsPosterPaper2C3inCore" },
                                                                                  { 6030, "Postersatinpaper" },
                                                                                  { 6031, "HPProductionSatinPosterPaper2C3inCore" },
                                                                                  { 6032, "HPSatinPosterPaper2C3inCore" }

                                                                              };
        #endregion

        /// <summary>
        /// Driver page sizes searched by GetManualPaperSize. It is read only for manual or tray
        /// sources whose height is positive, and must be non-null in that case, because the foreach
        /// there would throw on null.
        /// </summary>
        private readonly IList<IPageSizeFeatureOption> m_driverPaperList;

        public PaperSourceBidiModel(IPaperSourceInfo paperSourceInformation, IList<IPageSizeFeatureOption> driverPaperList)
        {
            // A null report goes to the exception service before anything else is touched, so no
            // property is set from it.
            if (paperSourceInformation == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("paperSourceInformation"));
                return;
            }

            // Stored before any helper runs, because GetManualPaperSize reads it during this
            // constructor.
            m_driverPaperList = driverPaperList;
            // SourceType and MediaSourcePtName are set even for sources that are not ready, so a
            // caller can still tell which bin a not-ready report belongs to.
            SourceType = paperSourceInformation.SourceType;
            // Must run before GetRoundedDimensionsAndPaperSizeName, which reads MediaSourcePtName
            // to choose between the manual/tray path and the roll path.
            MediaSourcePtName = FindPrintTicketSourceName(paperSourceInformation.Position, paperSourceInformation.SourceType);

            // when NotReady is false, load attributes information
            IsReady = !paperSourceInformation.NotReady;
            // The protection flag is copied whether or not the source is ready.
            IsMediaProtected = paperSourceInformation.MediaProtected;
            // When the source is not ready, MediaTypePtName and ManualPaperSizeOptionName stay
            // null and both dimensions stay 0.
            if (IsReady)
            {
                // An Id that is missing or not a key of MediaIdToPtName, such as a newer media
                // type, gives "AutoSelect".
                string mediaTypePtName;
                // The lookup is exact on the integer key; no range or nearest-key matching is
                // done.
                MediaTypePtName = paperSourceInformation.Id.HasValue && MediaIdToPtName.TryGetValue(paperSourceInformation.Id.Value, out mediaTypePtName) ? mediaTypePtName : "AutoSelect";
           
                // Item1 and Item2 are the rounded width and height and Item3 is the matching
                // driver size name. For rolls, Item2 is -1 and Item3 is null.
                var widthAndHeightAndNameTuple = GetRoundedDimensionsAndPaperSizeName(paperSourceInformation);
                WidthInMicrons = widthAndHeightAndNameTuple.Item1;
                HeightInMicrons = widthAndHeightAndNameTuple.Item2;
                ManualPaperSizeOptionName = widthAndHeightAndNameTuple.Item3;
            }
        }
    
        public bool IsMediaProtected { get; private set; }

        /// <summary>
        /// Gets the manual print size option that matches the width and height of this bidi paper source
        /// </summary>
        public string ManualPaperSizeOptionName { get; private set; }
        /// <summary>
        /// Rounded width
        /// </summary>
        public int WidthInMicrons { get; set; }
        /// <summary>
        /// Rounded height
        /// </summary>
        public int HeightInMicrons { get; set; }
        /// <summary>
        /// SourceType
        /// </summary>
        public SourceTypes SourceType { get; private set; }
        /// <summary>
        /// MediaType
        /// </summary>
        public string MediaTypePtName { get; private set; }
        /// <summary>
        /// MediaSource
        /// </summary>
        public string MediaSourcePtName { get; private set; }
        /// <summary>
        /// It indicates if the paper source is installed/initialized, based on "NotReady" property is false.
        /// </summary>
        public bool IsReady { get; private set; }
        
        /// <summary>
        /// Snaps a roll width to a standard roll width when it lies within 2540 microns of one. The
        /// entries are at least 11800 apart, so no two tolerance windows overlap and list order
        /// does not change the result. For example, 610000 is 400 from 609600 and returns 609600.
        /// 600000 is 6000 from 594000 and 9600 from 609600, so it comes back unchanged.
        /// </summary>
        private static int GetRollStandardPaper(int widthInMicrons)
        {
            // The list is rebuilt on every call. It is unsorted, which does not matter because at
            // most one entry can match.
            var paperList = new List<int>() { 
                431800, // 17in, 
                457200, // 18in,  
                609600, // 24in, 
                728000, // 28.6in, 
                762000, // 30in, 
                841000, // 33.1in, 
                914400, // 36in, 
                1030000, //40.5, 
                1066800, // 42in, 
                1117600, // 44in, 
                1270000, // 50in, 
                1371600, // 54in 
                1524000, //  60in 
                594000, // 23.4in
                420000, // 16.5in
            };
                foreach (var size in paperList)
                {
                    // The test is strictly less than, so a width exactly 2540 away is not snapped.
                    if (Math.Abs(widthInMicrons - size) < 2540)
                    {
                        return size;
                    }
                }

            // A width with no standard roll in range is returned as reported; this includes -1 for
            // a missing width.
            return widthInMicrons;
        }
        
        /// <summary>
        /// Tray gives "Tray", Manual gives "Manual", and Roll gives "Roll1" to "Roll6" for
        /// positions 1 to 6. A roll at any other position, or any other SourceTypes value, gives an
        /// empty string.
        /// </summary>
        private static string FindPrintTicketSourceName(int position, SourceTypes type)
        {
            // Starting from string.Empty means an unmatched type or position yields an empty name,
            // never null.
            string name = string.Empty;
            if (type.Equals(SourceTypes.Tray))
            {
                name = "Tray";
            }
            if (type.Equals(SourceTypes.Roll))
            {
                // The position matters only for rolls; the tray and manual names ignore it.
                switch (position)
                {
                    case 1:
                        name = "Roll1";
                        break;
                    case 2:
                        name = "Roll2";
                        break;
                    case 3:
                        name = "Roll3";
                        break;
                    case 4:
                        name = "Roll4";
                        break;
                    case 5:
                        name = "Roll5";
                        break;
                    case 6:
                        name = "Roll6";
                        break;
                }
            }

            if (type.Equals(SourceTypes.Manual))
            {
                name = "Manual";
            }
            return name;
        }

        /// <summary>
        /// Gets rounded dimensions and paper size name of the paper source's media width and height.
        /// </summary>
        /// <param name="paperSourceInformation">Paper Source Information</param>
        /// <returns>Rounded dimensions and the option name that matches these dimensions</returns>
        private Tuple<int, int, string> GetRoundedDimensionsAndPaperSizeName(IPaperSourceInfo paperSourceInformation)
        {
            Tuple<int, int, string> result;
            // Sources whose name FeatureUtils.IsInputBinManualOrTray accepts get the page-size
            // match; every other source takes the roll branch.
            if (FeatureUtils.IsInputBinManualOrTray(MediaSourcePtName))
            {
                // A missing width or height becomes -1. A height of -1 makes GetManualPaperSize
                // return the raw values with no name.
                result = GetManualPaperSize(paperSourceInformation.Width ?? -1, paperSourceInformation.Height ?? -1);
            }
            else
            {
                // For rolls only the width is rounded. The height is set to -1 and no size name is
                // produced, so ManualPaperSizeOptionName ends up null for rolls.
                result = new Tuple<int, int, string>(GetRollStandardPaper(paperSourceInformation.Width ?? -1), -1, null);
            }
            return result;
        }

        /// <summary>
        /// Matches a sheet size against the driver page list, allowing under 1000 microns of
        /// difference on each side, after putting the smaller side first. On a match it returns the
        /// driver's exact dimensions and option name. Otherwise it returns the possibly swapped
        /// input with a null name.
        /// </summary>
        private Tuple<int, int, string> GetManualPaperSize(int widthInMicrons, int heightInMicrons)
        {
            // A zero, negative or missing height skips both the swap and the search, so the width
            // is returned untouched.
            if (heightInMicrons <= 0)
            {
                return new Tuple<int, int, string>(widthInMicrons, heightInMicrons, null);
            }

            // This orients the size to portrait, so a sheet reported as landscape is compared the
            // same way as one reported as portrait. For example, 297500 by 210000 becomes 210000
            // by 297500.
            if (widthInMicrons > heightInMicrons)
            {
                GenericFunctions.Swap(ref widthInMicrons, ref heightInMicrons);
            }

            // The first entry within tolerance wins, so list order decides between two close
            // driver sizes.
            foreach (IPageSizeFeatureOption pageSize in m_driverPaperList)
            {
                // In C#, int minus uint is evaluated as long, so the difference cannot wrap around
                // when the reported side is smaller than the page size. For 210000 by 297500
                // against a 210000 by 297000 entry, the differences are 0 and 500, both under
                // 1000, so it matches.
                if (Math.Abs(widthInMicrons - pageSize.WidthInMicrons) < 1000
                    && Math.Abs(heightInMicrons - pageSize.HeightInMicrons) < 1000)
                {
                    // The driver's own dimensions replace the measured ones, so the small
                    // measurement difference is dropped.
                    return new Tuple<int, int, string>((int)pageSize.WidthInMicrons, (int)pageSize.HeightInMicrons, pageSize.OptionName);
                }
            }

            // With no match the swapped dimensions are returned, so the width is never larger than
            // the height here.
            return new Tuple<int, int, string>(widthInMicrons, heightInMicrons, null);

        }
    }
}

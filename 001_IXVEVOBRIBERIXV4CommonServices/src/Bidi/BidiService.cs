using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;
using PrinterExtensionLibrary;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;
using IXVEVO.BRIBERIX.V4.Common.Services.File;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi
{
    /// <summary>
    ///     Service for providing acess to printer Bi-Directional capabilities.
    /// </summary>
    public class BidiService : IBidiService
    {
        /// <summary>
        /// Attribute Type String values.
        /// </summary>
        private const string AttributeTypeString = "BIDI_STRING";

        /// <summary>
        /// Attribute Type Int values.
        /// </summary>
        private const string AttributeTypeInt = "BIDI_INT";

        /// <summary>
        /// Attribute Type Blob values.
        /// </summary>
        private const string AttributeTypeBlob = "BIDI_BLOB";

        /// <summary>
        /// Attribute Type Null values.
        /// </summary>
        private const string AttributeTypeNull = "BIDI_NULL";

        /// <summary>
        /// Defines the max number of Ink Component.
        /// </summary>
        private const int InkSystemElementMaxNumber = 12;

        /// <summary>
        /// Root OID NodeName.
        /// </summary>
        private const string RootPath = @"\Printer";

        /// <summary>
        /// DeviceInfo OID NodeName.
        /// </summary>
        private const string DeviceInfoPath = @"\Printer.DeviceInfo";

        /// <summary>
        /// ProductName Attribute OID NodeName.
        /// </summary>
        private const string ProductNameAttribute = @"\Printer.DeviceInfo:ProductName";

        /// <summary>
        /// DeviceId Attribute OID NodeName.
        /// </summary>
        private const string DeviceIdAttribute = @"\Printer.DeviceInfo:DeviceId";

        /// <summary>
        /// FirmwareVersion Attribute OID NodeName.
        /// </summary>
        private const string FirmwareVersionAttribute = @"\Printer.DeviceInfo:FWVersion";

        /// <summary>
        /// NetworkingInfo OID NodeName.
        /// </summary>
        private const string NetworkingInfoPath = @"\Printer.DeviceInfo.NetworkingInfo";

        /// <summary>
        /// HostName Attribute OID NodeName.
        /// </summary>
        private const string HostNameAttribute = @"\Printer.DeviceInfo.NetworkingInfo:HostName";

        /// <summary>
        /// Ip Attribute OID NodeName.
        /// </summary>
        private const string IpAttribute = @"\Printer.DeviceInfo.NetworkingInfo:PresentationUrl";

        /// <summary>
        /// MachineWidth Attribute OID NodeName.
        /// </summary>
        private const string MachineWidthAttribute = @"\Printer.DeviceInfo:MachineWidth";

        /// <summary>
        /// ProductNumber Attribute OID NodeName.
        /// </summary>
        private const string ProductNumberAttribute = @"\Printer.DeviceInfo:ProductNumber";

        /// <summary>
        /// SerialNumber Attribute OID NodeName.
        /// </summary>
        private const string SerialNumberAttribute = @"\Printer.DeviceInfo:SerialNumber";

        /// <summary>
        /// VendorName Attribute OID NodeName.
        /// </summary>
        private const string VendorNameAttribute = @"\Printer.DeviceInfo:VendorName";

        /// <summary>
        /// PaperSourceInfo OID NodeName.
        /// </summary>
        private const string PaperSourceInfoPath = @"\Printer.PaperSource";

        /// <summary>
        /// NotReady Attribute OID NodeName.
        /// </summary>
        private const string NotReadyAttribute = @"\Printer.PaperSource:NotReady";

        /// <summary>
        /// PaperSourceNumber OID NodeName.
        /// </summary>
        private const string PaperSourceNumberPath = @"\Printer.PaperSource.Source";

        /// <summary>
        /// PaperSourceType Attribute OID NodeName.
        /// </summary>
        private const string PaperSourceTypeAttribute = @":Type";

        /// <summary>
        /// PaperSourceId Attribute OID NodeName.
        /// </summary>
        private const string PaperSourceIdAttribute = @":Id";

        /// <summary>
        /// PaperSourceName Attribute OID NodeName.
        /// </summary>
        private const string PaperSourceNameAttribute = @":Name";

        /// <summary>
        /// PaperSourceWidth Attribute OID NodeName.
        /// </summary>
        private const string PaperSourceWidthAttribute = @":Width";

        /// <summary>
        /// PaperSourceHeight Attribute OID NodeName.
        /// </summary>
        private const string PaperSourceHeightAttribute = @":Length";

        /// <summary>
        /// PaperSourceMediaProtected Attribute OID NodeName.
        /// </summary>
        private const string PaperSourceMediaProtectedAttribute = @":MediaProtected";

        /// <summary>
        /// InkSystem OID NodeName.
        /// </summary>
        private const string InkSystemPath = @"\Printer.InkSystem";

        /// <summary>
        /// PrintHeads OID NodeName.
        /// </summary>
        private const string PrintHeadsPath = @"\Printer.InkSystem.PrintHeads";

        /// <summary>
        /// PrintHeadCount Attribute OID NodeName.
        /// </summary>
        private const string PrintHeadCountAttribute = @"\Printer.InkSystem.PrintHeads:Count";

        /// <summary>
        /// PrintHeadNumber OID NodeName.
        /// </summary>
        private const string PrintHeadNumberPath = @"\Printer.InkSystem.PrintHeads.PrintHead";

        /// <summary>
        /// PrintHeadColor Attribute OID NodeName.
        /// </summary>
        private const string PrintHeadColorAttribute = @":Color";

        /// <summary>
        /// PrintHeadPartNumber Attribute OID NodeName.
        /// </summary>
        private const string PrintHeadPartNumberAttribute = @":PartNumber";

        /// <summary>
        /// PrintHeadSerialNumber Attribute OID NodeName.
        /// </summary>
        private const string PrintHeadSerialNumberAttribute = @":SerialNumber";

        /// <summary>
        /// PrintHeadUserStatus Attribute OID NodeName.
        /// </summary>
        private const string PrintHeadUserStatusAttribute = @":UserStatus";

        /// <summary>
        /// Cartridges OID NodeName.
        /// </summary>
        private const string CartridgesPath = @"\Printer.InkSystem.Cartridges";

        /// <summary>
        /// CartridgeNumber OID NodeName.
        /// </summary>
        private const string CartridgeNumberPath = @"\Printer.InkSystem.Cartridges.Cartridge";

        /// <summary>
        /// PrintHeadLevel Attribute OID NodeName.
        /// </summary>
        private const string CartridgeLevelAttribute = @":Level";

        /// <summary>
        /// PrintHeadColor Attribute OID NodeName.
        /// </summary>
        private const string CartridgeColorAttribute = @":Color";

        /// <summary>
        /// PrintHeadUserStatus Attribute OID NodeName.
        /// </summary>
        private const string CartridgeUserStatusAttribute = @":UserStatus";

        /// <summary>
        /// The snmp file to emulate snmp response
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1504:ReviewMisleadingFieldNames",
            Justification = "Class memebers should not begin with underscore")]
        private readonly IFile m_snmpFile;

        private static readonly List<byte[]> BomEncodings = new List<byte[]> { new byte[] { 0xFD, 0x00, 0xE8, 0x00 }, new[] { (byte)']', (byte)0xE2 } };

        /// <summary>
        /// A null file means live queries. When a file is given, every call is answered from that
        /// file.
        /// </summary>
        public BidiService(IFile snmpFile)
        {
            this.m_snmpFile = snmpFile;
        }

        /// <summary>
        ///     Request PrinterInfo from printer via snmp.
        /// </summary>
        /// <param name="queue">Printer queue.</param>
        public async Task<PrinterInfo> GetPrinterInfoAsync(IPrinterQueue queue)
        {
            // A single query on the root path fetches everything, and all three parsers read from
            // the same document.
            XDocument xmlData = await GetPrinterDataAsync(this.GetProvider(queue), RootPath);
            DeviceInfo deviceInfo = GetDeviceInfo(xmlData);
            PaperSourceCollection paperSource = GetPaperSource(xmlData);
            InkSystem inkSystem = GetInkSystem(xmlData);
            // Falls back to the serial number when no product name is reported. The name can still
            // be null if both are missing.
            string printerName = deviceInfo.ProductName;
            if (string.IsNullOrEmpty(printerName))
            {
                printerName = deviceInfo.SerialNumber;
            }
            return new PrinterInfo(printerName, inkSystem, paperSource, deviceInfo);
        }

        /// <summary>
        ///     Request DeviceInfo from printer via snmp.
        /// </summary>
        /// <param name="queue">Printer queue.</param>
        public async Task<DeviceInfo> GetDeviceInfoAsync(IPrinterQueue queue)
        {
            XDocument xmlData = await GetPrinterDataAsync(this.GetProvider(queue), DeviceInfoPath);
            return GetDeviceInfo(xmlData);
        }

        /// <summary>
        ///     Request PaperSourceInfo from printer via snmp.
        /// </summary>
        /// <param name="queue">Printer queue.</param>
        public async Task<PaperSourceCollection> GetPaperSourceInfoAsync(IPrinterQueue queue)
        {
            XDocument xmlData = await GetPrinterDataAsync(this.GetProvider(queue), PaperSourceInfoPath);
            return GetPaperSource(xmlData);
        }

        /// <summary>
        ///     Request InkSystemInfo from printer via snmp.
        /// </summary>
        /// <param name="queue">Printer queue.</param>
        public async Task<InkSystem> GetInkSystemInfoAsync(IPrinterQueue queue)
        {
            XDocument xmlData = await GetPrinterDataAsync(this.GetProvider(queue), InkSystemPath);
            return GetInkSystem(xmlData);
        }

        /// <summary>
        /// The path selects the subtree that the provider returns. Each parser below then filters
        /// schemas by name within that subtree.
        /// </summary>
        private static async Task<XDocument> GetPrinterDataAsync(IBidiInformationProvider bidiProvider, string path)
        {
            string xmlData = await bidiProvider.GetBidirectionalDataAsync(path);
            return GetXmlDocument(xmlData);
        }

        private static XDocument GetXmlDocument(string xmlData)
        {
            XDocument result;
            // The string is encoded as UTF-8 before loading, so the encoding declared in the XML
            // is read against UTF-8 bytes.
            using (MemoryStream mStream = new MemoryStream(Encoding.UTF8.GetBytes(xmlData)))
            {
                result = XDocument.Load(mStream);
                mStream.Seek(0, SeekOrigin.Begin);
            }

            return result;
        }

        private static DeviceInfo GetDeviceInfo(XDocument xmlDocument)
        {
            // Contains selects DeviceInfo and all its children, such as NetworkingInfo, so the
            // HostName and PresentationUrl lookups find their schemas in this one list.
            List<XElement> objectSchema = (from schema 
                                           in xmlDocument.Root.Descendants("Schema")
                                           where schema.Attribute("name").Value.Contains(DeviceInfoPath)
                                           select schema).ToList();

            // DeviceId is read from its BIDI_NULL element, unlike the other fields, which are read
            // as BIDI_STRING.
            string deviceId = GetStringValue(objectSchema, DeviceIdAttribute, AttributeTypeNull);
            string firmwareVersion = GetStringValue(objectSchema, FirmwareVersionAttribute, AttributeTypeString);
            string hostName = GetStringValue(objectSchema, HostNameAttribute, AttributeTypeString);
            // A missing or relative PresentationUrl leaves the URL null; the rest of the device
            // info is still read.
            Uri.TryCreate(GetStringValue(objectSchema, IpAttribute, AttributeTypeString), UriKind.Absolute, out Uri ip);
            string machineWidth = GetStringValue(objectSchema, MachineWidthAttribute, AttributeTypeString);
            string productName = GetStringValue(objectSchema, ProductNameAttribute, AttributeTypeString);
            string productNumber = GetStringValue(objectSchema, ProductNumberAttribute, AttributeTypeString);
            string serialNumber = GetStringValue(objectSchema, SerialNumberAttribute, AttributeTypeString);
            string vendorName = GetStringValue(objectSchema, VendorNameAttribute, AttributeTypeString);
            return new DeviceInfo(deviceId, vendorName, productName, productNumber, serialNumber, firmwareVersion, hostName, ip, machineWidth);          
        }

        private static PaperSourceCollection GetPaperSource(XDocument xmlDocument)
        {
            return GetPaperSourcesList(xmlDocument);
        }

        private static int GetPaperSourceNumber(XDocument xmlDocument)
        {
            // Counts only the schemas whose first attribute contains "Id", which gives one entry
            // per source.
            return (from schema in xmlDocument.Root.Descendants("Schema")
                    where schema.Attribute("name").Value.Contains(PaperSourceNumberPath)
                    select schema).Count(item => item.FirstAttribute.Value.Contains("Id"));
        }

        private static PaperSourceCollection GetPaperSourcesList(XDocument xmlDocument)
        {
            List<XElement> objectSchema = (from schema
                                          in xmlDocument.Root.Descendants("Schema")
                                           where schema.Attribute("name").Value.Contains(PaperSourceInfoPath)
                                           select schema).ToList();

            PaperSourceCollection paperSources = new PaperSourceCollection();
            // Sources are numbered from 1 to the number of ":Id" entries. A gap in the numbering
            // can cause higher-numbered sources to be skipped.
            int numPaperSources = GetPaperSourceNumber(xmlDocument);

            // NotReady arrives as base64 and is turned into a hex string, then parsed as a hex bit
            // mask.
            string notReady = DecodeBase64(GetStringValue(objectSchema, NotReadyAttribute, AttributeTypeBlob));
            // When NotReady is missing or empty, the method returns an empty collection and no
            // paper sources are read at all, even if their entries exist.
            if (string.IsNullOrEmpty(notReady))
            {
                return paperSources;
            }

            // Hex digits that do not parse throw FormatException, and nothing here catches it.
            int intrayStatus = int.Parse(notReady, NumberStyles.HexNumber, CultureInfo.InvariantCulture);

            for (int i = 1; i <= numPaperSources; i++)
            {
                string paperSourcePath = PaperSourceNumberPath + i;
                // Contains also matches longer numbers, so "Source1" matches "Source10" as well.
                // This still works because GetStringValue then looks for the exact full attribute
                // name.
                List<XElement> paperSource = (from schema
                                             in xmlDocument.Root.Descendants("Schema")
                                              where schema.Attribute("name").Value.Contains(paperSourcePath)
                                              select schema).ToList();
                if (!paperSource.Any())
                {
                    continue;
                }
                string paperSourceType = GetStringValue(paperSource, paperSourcePath + PaperSourceTypeAttribute, AttributeTypeInt);
                // A missing type, or type "0", means the slot holds no usable source, and the slot
                // is skipped.
                if (string.IsNullOrEmpty(paperSourceType) || paperSourceType == "0")
                {
                    continue;
                }
                int? paperSourceId = GetIntValue(paperSource, paperSourcePath + PaperSourceIdAttribute, AttributeTypeString);
                string paperSourceName = GetStringValue(paperSource, paperSourcePath + PaperSourceNameAttribute, AttributeTypeString);
                int? paperSourceWidth = GetMicronsValue(paperSource, paperSourcePath + PaperSourceWidthAttribute, AttributeTypeInt);
                int? paperSourceMediaProtected = GetIntValue(paperSource, paperSourcePath + PaperSourceMediaProtectedAttribute, AttributeTypeInt);
                int? paperSourceHeight = GetMicronsValue(paperSource, paperSourcePath + PaperSourceHeightAttribute, AttributeTypeInt);
                // Only the value 2 counts as protected. A missing or non-numeric value, or any
                // other number, counts as not protected.
                bool isMediaProtected = paperSourceMediaProtected == 2;
                bool containsMedia = IntrayContainsMedia(intrayStatus, i);

                // The loop index, not the reported Id, becomes the source number, so it stays in
                // step with the bit used in IntrayContainsMedia.
                paperSources.Add(new PaperSourceInfo(i, (SourceTypes)Convert.ToInt32(paperSourceType, CultureInfo.InvariantCulture), paperSourceId, paperSourceName, paperSourceWidth, paperSourceHeight, isMediaProtected, containsMedia));
            }
            return paperSources;
        }

        private static InkSystem GetInkSystem(XDocument xmlDocument)
        {
            IEnumerable<XElement> objectSchema = (from schema
                                                 in xmlDocument.Root.Descendants("Schema")
                                                  where schema.Attribute("name").Value.Contains(InkSystemPath)
                                                  select schema).ToList();

            // A missing Count reaches Convert.ToInt32 as null, which converts to 0, so no print
            // heads are read.
            int numPrintHeads = Convert.ToInt32(GetStringValue(objectSchema.ToList(), PrintHeadCountAttribute, AttributeTypeInt), CultureInfo.InvariantCulture);
            // The cartridge count handed to InkSystem is the reported print head count, before any
            // cap is applied.
            int numCartridges = numPrintHeads;

            IEnumerable<PrintHeadInfo> printHeadsList = GetPrintHeadsList(xmlDocument, numPrintHeads);
            // Cartridges do not depend on Count. Slots 1 to InkSystemElementMaxNumber are always
            // probed.
            IEnumerable<CartridgeInfo> cartridgesList = GetCartridgesList(xmlDocument);

            return new InkSystem(printHeadsList, cartridgesList, numCartridges);
        }

        private static IEnumerable<PrintHeadInfo> GetPrintHeadsList(XDocument xmlDocument, int numPrintHeads)
        {
            // Caps the slots read at InkSystemElementMaxNumber, so a larger count reads only the
            // first 12 heads.
            if (numPrintHeads > InkSystemElementMaxNumber)
            {
                numPrintHeads = InkSystemElementMaxNumber;
            }
            List<PrintHeadInfo> printHeads = new List<PrintHeadInfo>();

            for (int i = 1; i <= numPrintHeads; i++)
            {
                string printHeadPath = PrintHeadNumberPath + i;

                List<XElement> printHead = (from schema
                                           in xmlDocument.Root.Descendants("Schema")
                                            where schema.Attribute("name").Value.Contains(printHeadPath)
                                            select schema).ToList();

                // A slot with no schema entries is skipped silently, so the list can be shorter
                // than the count.
                if (printHead.Any())
                {
                    // The color blob is turned into hex before the lookup. When the blob is
                    // missing, the lookup receives an empty string.
                    ObservableCollection<IColorInfo> printHeadColors = ColorMapper.FindColorList(DecodeBase64(GetStringValue(printHead, printHeadPath + PrintHeadColorAttribute, AttributeTypeBlob)));
                    string printHeadPartNumber = GetStringValue(printHead, printHeadPath + PrintHeadPartNumberAttribute, AttributeTypeString);
                    string printHeadSerialNumber = GetStringValue(printHead, printHeadPath + PrintHeadSerialNumberAttribute, AttributeTypeString);
                    int printHeadUserStatus = 0;
                    try
                    {
                        printHeadUserStatus = int.Parse(DecodeBase64(GetStringValue(printHead, printHeadPath + PrintHeadUserStatusAttribute, AttributeTypeBlob)), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    }
                    catch (FormatException)
                    {
                        // User status retrieved from snmp is stored in hexa format.
                        // An exception could be thrown if the format is incorrect.
                        // In that case the default(0) will be stored.
                    }

                    PrintHeadInfo printhead = new PrintHeadInfo(printHeadUserStatus, printHeadSerialNumber, printHeadPartNumber, printHeadColors);
                    printHeads.Add(printhead);
                }
                
            }

            return printHeads;
        }
        
        private static IEnumerable<CartridgeInfo> GetCartridgesList(XDocument xmlDocument)
        {
            List<CartridgeInfo> cartridges = new List<CartridgeInfo>();

            // Slots are numbered from 1, which matches the numbering of the schema names.
            for (int i = 1; i <= InkSystemElementMaxNumber; i++)
            {
                string cartridgePath = CartridgeNumberPath + i;

                List<XElement> cartridge = (from schema 
                                                     in xmlDocument.Root.Descendants("Schema")
                                                    where schema.Attribute("name").Value.Contains(cartridgePath)
                                                    select schema).ToList();

                if (cartridge.Any())
                {
                    string cartridgeLevel = GetStringValue(cartridge, cartridgePath + CartridgeLevelAttribute, AttributeTypeInt);
                    // A cartridge with no level, or an empty level, is left out, and the level is
                    // kept as the raw string.
                    if (!string.IsNullOrEmpty(cartridgeLevel))
                    {
                        var cartridgeColor = ColorMapper.FindColor(DecodeBase64(GetStringValue(cartridge, cartridgePath + CartridgeColorAttribute, AttributeTypeBlob)));
                        int cartridgeUserStatus = 0;
                        try
                        {
                            cartridgeUserStatus = int.Parse(DecodeBase64(GetStringValue(cartridge, cartridgePath + CartridgeUserStatusAttribute, AttributeTypeBlob)), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                        }
                        catch (FormatException)
                        {
                            // User status retrieved from snmp is stored in hexa format.
                            // An exception could be thrown if the format is incorrect.
                            // In that case the default(0) will be stored.
                        }

                        cartridges.Add(new CartridgeInfo(cartridgeUserStatus, cartridgeColor, cartridgeLevel));
                    }
                }
            }
            return cartridges;
        }

        /// <summary>
        /// Bit (intray - 1) of the NotReady mask belongs to source intray, so source 1 is bit 0.
        /// For example, a status of 0x5 (binary 101) reports sources 1 and 3 and not source 2.
        /// </summary>
        private static bool IntrayContainsMedia(int intrayStatus, int intray)
        {
            return (intrayStatus & (1 << (intray - 1))) != 0;
        }

        /// <summary>
        /// Converts the decipoint values to microns.
        /// (All required fields are searched on a single list)
        /// </summary>
        /// <param name="attributeList">List with the XML trees.</param>
        /// <param name="attributeName">The name of the required tag.</param>
        /// <param name="valueType">The type of the required field.</param>
        /// <returns>
        /// Returns the required data converted to micron as a nullable Int.
        /// If the value cannot be retrieved from a single instance
        /// null will be returned.
        /// </returns>
        private static int? GetMicronsValue(List<XElement> attributeList, string attributeName, string valueType)
        {
            // When no value is found, null passes through without conversion.
            int? decipoints = GetIntValue(attributeList, attributeName, valueType);
            if (decipoints != null)
            {
                // The converter's result is rounded to an Int32 by Convert.ToInt32.
                decipoints = Convert.ToInt32(MeasureConverter.DecipointsToMicrons((int)decipoints), CultureInfo.InvariantCulture);
            }

            return decipoints;
        }

        /// <summary>
        /// Retrieves an int value as string from the xml tree
        /// (All required fields are searched on a single list).
        /// </summary>
        /// <param name="attributeList">List with the XML trees.</param>
        /// <param name="attributeName">The name of the required tag.</param>
        /// <param name="valueType">The type of the required field.</param>
        /// <returns>
        /// Returns the required data as a nullable Int.
        /// If the value cannot be retrieved from a single instance
        /// null will be returned.
        /// </returns>
        private static int? GetIntValue(List<XElement> attributeList, string attributeName, string valueType)
        {
            int? value = null;
            string stringValue = GetStringValue(attributeList, attributeName, valueType);
            try
            {
                // A number outside the Int32 range throws OverflowException. That exception is not
                // caught here and reaches the caller.
                value = stringValue == null ? (int?)null : Convert.ToInt32(stringValue, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                // Throws an exception if we cannot convert the string to an int.
                // Will return a null value in that case
            }

            return value;
        }

        /// <summary>
        /// Retrieves a string value from the trees.
        /// (All required fields are searched on a single list)
        /// </summary>
        /// <param name="attributesList">List with the XML trees.</param>
        /// <param name="attributeName">The name of the required tag.</param>
        /// <param name="valueType">The type of the required field.</param>
        /// <returns>
        /// Returns the required data as a string.
        /// If no value is found null will be returned.
        /// </returns>
        private static string GetStringValue(List<XElement> attributesList, string attributeName, string valueType)
        {
            // An empty list gives null, so callers can treat "no schema" and "no attribute" the
            // same way.
            if (!attributesList.Any())
            {
                return null;
            }

            // The name must match exactly, which filters out the extra schemas that the Contains
            // queries let in.
            List<XElement> attribute = attributesList.Where(pi => pi.Attribute("name").Value.Equals(attributeName)).ToList();
            if (!attribute.Any())
            {
                return null;
            }

            // Single throws when the same attribute name appears twice. Duplicate names in the
            // response therefore stop the whole parse.
            string stringValue = GetValue(attribute.Single(), valueType);

            return stringValue;
        }

        /// <summary>
        /// Retrieves the String Value for a given tag.
        /// (All required fields are searched on a single tree)
        /// </summary>
        /// <param name="attribute">The XML tree to search on</param>
        /// <param name="valueType">The required tag</param>
        /// <returns>
        /// Returns the found string without its byte order mark.
        /// If no value is found null will be returned.
        /// </returns>
        private static string GetValue(XContainer attribute, string valueType)
        {
            // Looks only for elements of the requested BIDI type. A value stored under a different
            // type element reads as null.
            List<XElement> values = attribute.Descendants(valueType).Select(value => value).ToList();

            if (values.Any())
            {
                // More than one value element of that type under one schema throws.
                string stringValue = values.Single().Value;
                int bomLength = DetectBomEncoding(stringValue);

                if (bomLength > 0)
                {
                    stringValue = stringValue.Substring(bomLength);
                }

                return stringValue;
            }

            return null;
        }

        private static int DetectBomEncoding(string value)
        {
            int bomLength = 0;

            foreach (byte[] bomByte in BomEncodings)
            {
                // Checks each pattern in BomEncodings in list order, and the first full match
                // wins. A pattern of n bytes is compared with the UTF-16 little-endian bytes of
                // the first n/2 characters, so a 4-byte pattern covers 2 characters and a 2-byte
                // pattern covers 1 character.
                var length = bomByte.Length / 2;
                var i = 0;
                // When the value is shorter than the pattern, i stays 0, so the pattern cannot
                // match and the next one is tried.
                if (value.Length >= length)
                {
                    byte[] encoding = Encoding.Unicode.GetBytes(value.Substring(0, length));

                    for (i = 0; i < bomByte.Length; i++)
                    {
                        if (bomByte[i] != encoding[i])
                        {
                            break;
                        }
                    }
                }

                // i reaches the pattern length only when the loop ran to the end without a
                // mismatch.
                if (i == bomByte.Length)
                {
                    // The result counts characters, not bytes, because GetValue passes it to
                    // Substring.
                    bomLength = length;
                    break;
                }
            }

            return bomLength;
        }

        /// <summary>
        /// Converts a base64 string to a hex string.
        /// </summary>
        private static string DecodeBase64(string snmpValue)
        {
            // Null or empty input gives an empty string, so callers that parse hex get a
            // FormatException, which the user-status catch blocks handle.
            if (string.IsNullOrEmpty(snmpValue))
            {
                return string.Empty;
            }
            // Text that is not valid base64 makes FromBase64String throw FormatException.
            return BitConverter.ToString(Convert.FromBase64String(snmpValue)).Replace("-", string.Empty);
        }

        private IBidiInformationProvider GetProvider(IPrinterQueue queue)
        {
            // The real printer channel is used only when a queue is given and no response file is
            // set. Otherwise the recorded file is used, even when a queue is given.
            IBidiInformationProvider result;
            if (queue != null && m_snmpFile == null)
            {
                result = new BidiInformationProvider(queue);
            }
            else
            {
                result = new BidiInformationProviderFake(m_snmpFile);
            }

            return result;
        }
    }
}

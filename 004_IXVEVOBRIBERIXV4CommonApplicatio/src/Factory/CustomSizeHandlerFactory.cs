/*
 * Picks the custom-size handler for a print ticket by the driver's page description language. Pcl3
 * gets the PCL3 handler, and Postscript and Pdf share the PostScript one.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess.PaperSizes;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Factory
{
    public static class CustomSizeHandlerFactory
    {
        public static ICustomSizeHandler CreateCustomSizeHandler(IXmlTicket xmlTicket, Pdl driverPdl)
        {
            ICustomSizeHandler customSizeHandler = null;

            switch (driverPdl)
            {
                case Pdl.Pcl3:
                    customSizeHandler = new Pcl3CustomSizeHandler(xmlTicket);
                    break;
                case Pdl.Postscript:
                case Pdl.Pdf:
                    customSizeHandler = new PostscriptCustomSizeHandler(xmlTicket);
                    break;
                // Any other language is logged as an error and the method returns null, so callers
                // must check the result before using it.
                default:
                    ServiceLocator.GetService<ILogger>().WriteError("Incorrect PDL");
                    break;
            }

            return customSizeHandler;
        }
    }
}

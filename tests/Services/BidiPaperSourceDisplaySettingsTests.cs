/*
 * Pins the localized names FindLocalizedSourceType gives each source type and position.
 */
using System;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi;
using Xunit;

namespace Tests.Services
{
    public class BidiPaperSourceDisplaySettingsTests
    {
        /// <summary>
        /// Rolls are named with their position; Tray, Manual feed and None do not show the position
        /// they are given, and None gives an empty string.
        /// </summary>
        [Theory]
        [InlineData(SourceTypes.Tray, 3, "Tray")]
        [InlineData(SourceTypes.Roll, 1, "Roll 1")]
        [InlineData(SourceTypes.Roll, 2, "Roll 2")]
        [InlineData(SourceTypes.Roll, 3, "Roll 3")]
        [InlineData(SourceTypes.Roll, 4, "Roll 4")]
        [InlineData(SourceTypes.Roll, 5, "Roll 5")]
        [InlineData(SourceTypes.Roll, 6, "Roll 6")]
        [InlineData(SourceTypes.Manual, 0, "Manual feed")]
        [InlineData(SourceTypes.None, 1, "")]
        public void SourceNames(SourceTypes type, int position, string expected)
        {
            Assert.Equal(expected, BidiPaperSourceDisplaySettings.FindLocalizedSourceType(position, type));
        }

        /// <summary>
        /// Roll positions are valid from 1 to 6; 0 and 7, just outside that range, throw.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(7)]
        public void RollOutOfRangeThrows(int position)
        {
            Assert.Throws<ArgumentException>(() => BidiPaperSourceDisplaySettings.FindLocalizedSourceType(position, SourceTypes.Roll));
        }
    }
}

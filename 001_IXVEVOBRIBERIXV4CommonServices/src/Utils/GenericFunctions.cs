/*
 * Provides a generic helper that exchanges two variables in place.
 */
using System.Diagnostics.CodeAnalysis;


namespace IXVEVO.BRIBERIX.V4.Common.Services.Utils
{
    public static class GenericFunctions
    {
        /// <summary>
        /// Swaps two values pointed by pointers
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "Useful function to swap values")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#", Justification = "Useful function to swap values")]
        public static void Swap<T>(ref T left, ref T right)
        {
            // For a = 1 and b = 2, the temporary keeps 1 while left takes 2, then right gets 1;
            // for reference types the references are swapped, not the objects.
            T tempVal = left;
            left = right;
            right = tempVal;
        }
    }
}

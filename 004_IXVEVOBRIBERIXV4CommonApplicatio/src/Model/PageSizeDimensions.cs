using System;
#if NET_45
using System.Runtime.Serialization;
#endif
using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
#if NET_45
    [DataContract]
#endif
    public class PageSizeDimensions
    {
        public PageSizeDimensions(double widthInMicrons, double heightInMicrons)
        {
            WidthInMicrons = widthInMicrons;
            HeightInMicrons = heightInMicrons;
        }

#if NET_45
        [DataMember]
#endif
        public double WidthInMicrons { get; set; }

#if NET_45
        [DataMember]
#endif
        public double HeightInMicrons { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", 
            Justification = "Only important to develop shared libraries")]
        public static implicit operator PageSizeDimensions(Tuple<double, double> tuple)
        {
            if (tuple == null)
            {
                return null;
            }
            return new PageSizeDimensions(tuple.Item1, tuple.Item2);
        }

        public bool Equals(PageSizeDimensions other)
        {
            return other != null && WidthInMicrons.Equals(other.WidthInMicrons) && HeightInMicrons.Equals(other.HeightInMicrons);
        }
    }
}

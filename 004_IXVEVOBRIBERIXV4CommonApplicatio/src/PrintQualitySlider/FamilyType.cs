/*
 * Pairs a paper type name with its family name, each serialized as a data member.
 */
using System.Runtime.Serialization;
namespace IXVEVO.BRIBERIX.V4.Common.Application.PrintQualitySlider
{
    public class FamilyType
    {
        [DataMember]
        public string PaperTypeName { get; set; }
        [DataMember]
        public string FamilyName { get; set; }
    }
}

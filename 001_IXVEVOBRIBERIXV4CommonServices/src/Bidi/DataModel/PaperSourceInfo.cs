/*
 * Describes one paper source by slot position, source type, name, and protection and not-ready
 * flags. Id, width and height are nullable, so a source may lack them; every value is fixed at
 * construction.
 */
namespace IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel
{
	public class PaperSourceInfo : IPaperSourceInfo
	{
		public PaperSourceInfo(int position, SourceTypes sourceType, int? id, string name, int? width, int? height, bool mediaProtected, bool notReady)
		{
			Position = position;
			SourceType = sourceType;
			Id = id;
			Name = name;
			Width = width;
			Height = height;
			NotReady = notReady;
			MediaProtected = mediaProtected;
		}

		public int Position { get; private set; }

		public SourceTypes SourceType { get; private set; }

		public int? Id { get; private set; }

		public string Name { get; private set; }

		public int? Width { get; private set; }

		public int? Height { get; private set; }

		public bool MediaProtected { get; private set; }

		public bool NotReady { get; private set; }
	}
}

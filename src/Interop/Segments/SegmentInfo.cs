namespace Interop.Segments;

internal struct SegmentInfo
{
	internal int Index;

	internal uint Height;

	internal uint Width;

	internal ushort Depth;

	internal ushort Rank;

	internal string Description;
}

namespace Interop.Chunks;

internal struct ChunkHeader
{
	internal ushort Marker;

	internal ushort Attributes;

	internal uint Offset;

	internal uint Size;

	internal uint Alignment;

	internal byte[] Data;

	internal string Title;
}

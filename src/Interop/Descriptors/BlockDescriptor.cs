namespace Interop.Descriptors;

internal struct BlockDescriptor
{
	internal ushort Kind;

	internal ushort Level;

	internal uint Offset;

	internal byte[] Payload;

	internal string Tag;
}

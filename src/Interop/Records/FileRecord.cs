namespace Interop.Records;

internal struct FileRecord
{
	internal uint Address;

	internal uint Length;

	internal uint Capacity;

	internal uint Hash;

	internal uint Timestamp;

	internal uint Checksum;

	internal uint Reserved;

	internal uint Size;

	internal ushort Major;

	internal ushort Minor;

	internal byte Category;

	internal string Label;
}

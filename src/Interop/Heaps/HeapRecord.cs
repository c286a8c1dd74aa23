namespace Interop.Heaps;

internal struct HeapRecord
{
	internal int Delta;

	internal ushort Bucket;

	internal ushort Slot;

	internal uint Score;
}

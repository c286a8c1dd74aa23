namespace Interop.Indexes;

internal struct IndexTable
{
	internal uint Count;

	internal uint[] Buckets;
}

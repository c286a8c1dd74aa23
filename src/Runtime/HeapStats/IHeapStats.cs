namespace Runtime.HeapStats;

internal interface IHeapStats
{
	uint GetGcCount();

	uint StaticFields { get; }

	uint ThreadStaticFields { get; }

	ulong GetTotalAllocated();
}

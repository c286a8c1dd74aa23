namespace Runtime.Threads;

internal interface IThreadState
{
	ulong Next { get; }

	ulong GetOwnerId();

	ulong GetHeapBase();

	uint GetFlags();

	uint GetSpinCount();

	ulong ThreadEnvironmentBlock { get; }

	ulong AppDomain { get; }

	uint LockCount { get; }

	int GetRecursionCount();

	ulong GetSyncBlock();

	bool IsBackground();
}

namespace Runtime.Objects;

internal interface IObjectHandle
{
	ulong GetObjectId();

	ulong GetHandleCount();

	ulong GetAddress();

	ulong GetSize();

	ulong GetGeneration();

	ulong CreatorThread { get; }

	int RefCount { get; }

	int GetAccessCount();

	bool IsAlive();

	bool IsFinalizable();
}

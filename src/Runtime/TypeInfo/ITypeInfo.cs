namespace Runtime.TypeInfo;

internal interface ITypeInfo
{
	uint Token { get; }

	bool IsCollectible();

	bool Free { get; }

	bool ContainsPointers { get; }

	uint BaseSize { get; }

	uint GetMethodTableFlags();

	ulong GetMethodTable();

	ulong GetEEClass();

	uint GetComponentSize();

	ulong GetParentAddress();

	ulong Module { get; }
}

namespace Interop.Keys;

internal struct KeyBlock
{
	public readonly ulong Word0;

	public readonly ulong Word1;

	public readonly ulong Word2;

	public readonly ulong Word3;

	public readonly ulong Word4;

	public readonly ulong Word5;

	public readonly ulong Word6;

	public readonly ulong Word7;
}

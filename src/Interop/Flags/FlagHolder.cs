namespace Interop.Flags;

internal struct FlagHolder
{
	internal byte Mask;
}

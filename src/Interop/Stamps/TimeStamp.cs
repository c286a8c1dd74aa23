namespace Interop.Stamps;

internal struct TimeStamp
{
	internal ushort Group;

	internal uint Epoch;
}

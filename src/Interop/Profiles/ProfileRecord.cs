namespace Interop.Profiles;

internal struct ProfileRecord
{
	internal uint Started;

	internal uint Finished;

	internal ushort Workers;

	internal uint Elapsed;

	internal uint Cycles;

	internal uint Allocations;

	internal uint Frees;

	internal uint Peak;

	internal string Note;
}

namespace Interop.Ranges;

internal struct RangePair
{
	internal TimeRange Start;

	internal TimeRange End;
}

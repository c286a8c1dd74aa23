namespace Interop.Metrics;

internal struct MetricSample
{
	internal int Sequence;

	internal ushort Channel;

	internal int Magnitude;

	internal byte Priority;
}

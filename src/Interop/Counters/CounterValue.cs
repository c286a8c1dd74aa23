namespace Interop.Counters;

internal struct CounterValue
{
	internal int Value;
}

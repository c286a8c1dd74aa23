namespace Interop.Scales;

internal struct ScaleValue
{
	internal float Scale;
}

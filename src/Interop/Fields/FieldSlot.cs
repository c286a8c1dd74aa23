namespace Interop.Fields;

internal struct FieldSlot
{
	public readonly ColorRgb Color;

	public readonly uint Column;

	public readonly uint Row;
}

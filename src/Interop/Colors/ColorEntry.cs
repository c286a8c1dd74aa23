namespace Interop.Colors;

internal struct ColorEntry
{
	internal uint Id;

	internal uint Weight;

	internal ushort Hue;

	internal ushort Saturation;

	internal ushort Brightness;

	internal ushort[] Palette;

	internal string Caption;
}

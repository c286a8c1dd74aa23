namespace Interop.Names;

internal struct NameEntry
{
	internal ushort Code;

	internal uint Serial;

	internal string Text;
}

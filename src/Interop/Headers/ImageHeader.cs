namespace Interop.Headers;

internal struct ImageHeader
{
	internal uint Version;

	internal ushort Kind;

	internal ushort Count;

	internal string[] Names;
}

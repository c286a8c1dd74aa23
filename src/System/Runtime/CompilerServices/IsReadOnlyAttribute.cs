namespace System.Runtime.CompilerServices;

internal sealed class IsReadOnlyAttribute : Attribute
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public IsReadOnlyAttribute()
	{
	}
}

using System;

namespace Interop.Clients;

internal struct ClientRecord
{
	internal Guid Identifier;

	internal uint Revision;

	internal string Name;
}

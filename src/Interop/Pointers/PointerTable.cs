using System;

namespace Interop.Pointers;

internal struct PointerTable
{
	public readonly nint Slot01;

	private readonly nint Slot02;

	private readonly nint Slot03;

	private readonly nint Slot04;

	public readonly nint Slot05;

	private readonly nint Slot06;

	private readonly nint Slot07;

	private readonly nint Slot08;

	private readonly nint Slot09;

	private readonly nint Slot10;

	private readonly nint Slot11;

	private readonly nint Slot12;

	private readonly nint Slot13;

	private readonly nint Slot14;

	private readonly nint Slot15;

	private readonly nint Slot16;

	private readonly nint Slot17;

	private readonly nint Slot18;

	private readonly nint Slot19;

	private readonly nint Slot20;

	private readonly nint Slot21;

	private readonly nint Slot22;

	private readonly nint Slot23;

	private readonly nint Slot24;

	public readonly nint Slot25;

	public readonly nint Slot26;

	public readonly nint Slot27;

	private readonly nint Slot28;

	private readonly nint Slot29;

	private readonly nint Slot30;

	public readonly nint Slot31;
}

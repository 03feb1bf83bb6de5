/*
 * Wraps a single Array in a private field of a ValueBase subclass.
 */
using System;

internal sealed class ArrayBox : ValueBase
{
	private Array array;
}

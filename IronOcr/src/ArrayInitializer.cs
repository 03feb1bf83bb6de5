/*
 * Copies the static data behind a field handle into the given array with
 * RuntimeHelpers.InitializeArray.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

internal static class ArrayInitializer
{
	public static void InitializeFromHandle(Array array, RuntimeFieldHandle fieldHandle)
	{
		if (cl.wd())
		{
			int metadataToken = FieldInfo.GetFieldFromHandle(fieldHandle).MetadataToken;
		}
		RuntimeHelpers.InitializeArray(array, fieldHandle);
	}
}

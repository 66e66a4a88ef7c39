/*
 * Holds two string constants, "Object" and "Type".
 */
using System;

namespace ExportImport
{
	internal class x_Names
	{
		public const string Object = "Object";
		public const string Type = "Type";
	}
}

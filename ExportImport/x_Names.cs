/*
 * Holds shared string constants: two name fragments and a Space token.
 */
using System;

namespace  ExportImport
{
    class x_Names
    {
        public const string 
            Object = "Object",
            Type = "Type",

            Space = "-s-";
    }
}

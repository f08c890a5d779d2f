/*
 * Static container for two data structs: DragObj pairs an integer id with an object and its Type,
 * and IRStruct holds one IR code's fields.
 */
using System;

namespace LorvoTia.Common
{
    public static class IR_Data
    {
        public struct DragObj
        {
            public int ObjID;
            public Type ObjType;
            public Object Obj;
        }

        /// <summary>
        /// Each IR field, numeric ones included, is kept as a string.
        /// </summary>
        public struct IRStruct
        {
            public string Name;
            public string ID;
            public string Format;
            public string FormatFlags;
            public string CarrierFrequency;
            public string CarrierDutyCycle;
            public string MinBlasts;
            public string MaxBlasts;
            public string Options;
            public string PulseStream;
        }
    }
}

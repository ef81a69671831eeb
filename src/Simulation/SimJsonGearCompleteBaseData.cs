/*
 * Holds one gear-complete record as public fields. name and detail start as empty strings, and the
 * Int32 fields and the Single affectTime start at zero until the serializer fills them from JSON.
 */
using System;

namespace Simulation
{
    public class SimJsonGearCompleteBaseData
    {
        public Int32 id;
        public System.String name = string.Empty;
        public System.String detail = string.Empty;
        public Int32 condId1;
        public Int32 weapon1;
        public Int32 classis1;
        public Int32 familia1;
        public Int32 affectId1;
        public Int32 condId2;
        public Int32 weapon2;
        public Int32 classis2;
        public Int32 familia2;
        public Int32 affectId2;
        public Int32 affectRate;
        public System.Single affectTime;
        public Int32 affectExp;
        public Int32 param1;
        public Int32 param2;
    }
}

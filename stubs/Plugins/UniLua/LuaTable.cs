// Stand-in for UniLua (a Lua 5.2 interpreter in C#): LuaTable, StkId and TValue, as far as the
// scripts read a table's fields. A table is a MoonSharp table underneath.
using MoonSharp.Interpreter;

namespace UniLua
{
    public class LuaTable
    {
        internal readonly Table Table;

        internal LuaTable(Table table)
        {
            Table = table;
        }

        /// <summary>The slot holding this[key] (nil when absent).</summary>
        public StkId GetStr(string key)
        {
            StkId slot = new StkId();
            slot.V = new TValue(Table.RawGet(key) ?? DynValue.Nil);
            return slot;
        }
    }

    public class StkId
    {
        public TValue V;
    }

    public struct TValue
    {
        internal readonly DynValue Value;

        internal TValue(DynValue value)
        {
            Value = value;
        }

        /// <summary>The value as a string: a string as it is, a number in Lua's text form, otherwise null.</summary>
        public string SValue()
        {
            return Value == null ? null : Value.CastToString();
        }
    }
}

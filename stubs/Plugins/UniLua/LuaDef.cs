// Stand-in for UniLua (a Lua 5.2 interpreter in C#): the constants of LuaDef that the scripts use.
namespace UniLua
{
    public static class LuaDef
    {
        /// <summary>The pseudo-index of the registry, as in Lua 5.2 (-LUAI_MAXSTACK - 1000).</summary>
        public const int LUA_REGISTRYINDEX = -1000000 - 1000;

        /// <summary>As nresults of PCall: keep every result.</summary>
        public const int LUA_MULTRET = -1;

        /// <summary>What L_Ref returns for a nil value.</summary>
        public const int LUA_REFNIL = -1;
    }
}

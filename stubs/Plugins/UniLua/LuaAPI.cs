// Stand-in for UniLua (a Lua 5.2 interpreter in C#): its entry point LuaAPI.NewState. The state is
// run by the MoonSharp package (see LuaState.cs).
namespace UniLua
{
    public static class LuaAPI
    {
        public static ILuaState NewState()
        {
            return new LuaState();
        }
    }
}

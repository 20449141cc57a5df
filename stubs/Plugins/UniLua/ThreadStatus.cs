// Stand-in for UniLua (a Lua 5.2 interpreter in C#): the status codes of a call or a load.
namespace UniLua
{
    public enum ThreadStatus
    {
        LUA_OK = 0,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
    }
}

// Stand-in for UniLua (a Lua 5.2 interpreter in C#): the stack-style state interface, with the
// calls the scripts make. Indices follow the Lua C API: 1 is the bottom of the stack, -1 the top,
// LuaDef.LUA_REGISTRYINDEX the registry.
namespace UniLua
{
    public interface ILuaState
    {
        /// <summary>Opens the standard libraries in the state's globals.</summary>
        void L_OpenLibs();

        /// <summary>Runs a chunk; pushes its results, or its error message on failure.</summary>
        ThreadStatus L_DoString(string s);

        /// <summary>Pushes t[key], where t is the table at index.</summary>
        void GetField(int index, string key);

        bool IsFunction(int index);

        /// <summary>Pops the top value and stores it in table t under a new integer key, returned.</summary>
        int L_Ref(int t);

        /// <summary>Pushes t[n], where t is the table at index (the registry for LUA_REGISTRYINDEX).</summary>
        void RawGetI(int index, int n);

        /// <summary>Calls the function below the nargs arguments on top, popping both; pushes nresults
        /// results (all for LUA_MULTRET), or the error message on failure.</summary>
        ThreadStatus PCall(int numArgs, int numResults, int errFunc);

        /// <summary>The string or number at index as a string, else null.</summary>
        string ToString(int index);

        /// <summary>The value at index as an object: null, bool, double, string, LuaTable, or the function.</summary>
        object ToObject(int index);

        void Pop(int n);
    }
}

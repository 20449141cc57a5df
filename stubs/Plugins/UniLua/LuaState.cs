// Stand-in for UniLua (a Lua 5.2 interpreter in C#): the state behind ILuaState. It keeps the Lua
// C API's value stack and hands the running of Lua code to a MoonSharp script.
using System;
using System.Collections.Generic;
using MoonSharp.Interpreter;

namespace UniLua
{
    internal class LuaState : ILuaState
    {
        private readonly Script script = new Script(CoreModules.None);
        private readonly List<DynValue> stack = new List<DynValue>();

        public void L_OpenLibs()
        {
            script.Globals.RegisterCoreModules(CoreModules.Preset_Complete);
        }

        public ThreadStatus L_DoString(string s)
        {
            try
            {
                PushResults(script.DoString(s), LuaDef.LUA_MULTRET);
                return ThreadStatus.LUA_OK;
            }
            catch (SyntaxErrorException e)
            {
                stack.Add(DynValue.NewString(e.DecoratedMessage ?? e.Message));
                return ThreadStatus.LUA_ERRSYNTAX;
            }
            catch (InterpreterException e)
            {
                stack.Add(DynValue.NewString(e.DecoratedMessage ?? e.Message));
                return ThreadStatus.LUA_ERRRUN;
            }
        }

        public void GetField(int index, string key)
        {
            stack.Add(TableAt(index).Get(key));
        }

        public bool IsFunction(int index)
        {
            DataType type = At(index).Type;
            return type == DataType.Function || type == DataType.ClrFunction;
        }

        public int L_Ref(int t)
        {
            DynValue value = At(-1);
            Pop(1);
            if (value.IsNil()) return LuaDef.LUA_REFNIL;
            Table table = TableAt(t);
            int reference = table.Length + 1;
            table.Set(reference, value);
            return reference;
        }

        public void RawGetI(int index, int n)
        {
            stack.Add(TableAt(index).RawGet(n) ?? DynValue.Nil);
        }

        /// <summary>
        /// errFunc is ignored here, so no message handler runs on error; in Lua a nonzero errFunc
        /// names a handler whose result replaces the error message.
        /// </summary>
        public ThreadStatus PCall(int numArgs, int numResults, int errFunc)
        {
            int funcIndex = stack.Count - numArgs - 1;
            DynValue function = stack[funcIndex];
            DynValue[] args = stack.GetRange(funcIndex + 1, numArgs).ToArray();
            stack.RemoveRange(funcIndex, numArgs + 1);
            try
            {
                PushResults(script.Call(function, args), numResults);
                return ThreadStatus.LUA_OK;
            }
            catch (InterpreterException e)
            {
                stack.Add(DynValue.NewString(e.DecoratedMessage ?? e.Message));
                return ThreadStatus.LUA_ERRRUN;
            }
        }

        public string ToString(int index)
        {
            return At(index).CastToString();
        }

        public object ToObject(int index)
        {
            DynValue value = At(index);
            switch (value.Type)
            {
                case DataType.Nil:
                case DataType.Void:
                    return null;
                case DataType.Boolean:
                    return value.Boolean;
                case DataType.Number:
                    return value.Number;
                case DataType.String:
                    return value.String;
                case DataType.Table:
                    return new LuaTable(value.Table);
                default:
                    return value.ToObject();
            }
        }

        public void Pop(int n)
        {
            stack.RemoveRange(stack.Count - n, n);
        }

        private DynValue At(int index)
        {
            int i = index > 0 ? index - 1 : stack.Count + index;
            return i >= 0 && i < stack.Count ? stack[i] : DynValue.Nil;
        }

        private Table TableAt(int index)
        {
            if (index == LuaDef.LUA_REGISTRYINDEX) return script.Registry;
            DynValue value = At(index);
            if (value.Type != DataType.Table) throw new InvalidOperationException("attempt to index a " + value.Type.ToLuaTypeString() + " value");
            return value.Table;
        }

        private void PushResults(DynValue result, int numResults)
        {
            DynValue[] results = result.Type == DataType.Tuple ? result.Tuple
                : result.Type == DataType.Void ? new DynValue[0] : new[] { result };
            int count = numResults == LuaDef.LUA_MULTRET ? results.Length : numResults;
            for (int i = 0; i < count; i++)
            {
                stack.Add(i < results.Length ? results[i] : DynValue.Nil);
            }
        }
    }
}

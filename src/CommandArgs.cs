/*
 * Dictionary of named arguments for commands, built from a flat key, value, key, value list.
 * NetworkMessageArgs fixes the keys to CMD and Data and reads them back typed.
 */
using System.Collections.Generic;

//=============================================================================
// 命令传递参数
//=============================================================================
internal class CommandArgs : Dictionary<string, object>
{
    public CommandArgs()
        : base()
    {
    }

    /// <param name="args">键值对，key为string类型, value为任意类型</param>
    public CommandArgs(params object[] args)
        : base()
    {
        // A null array or an odd count is rejected: for ("a", 1, "b") the length is 3, so the
        // constructor logs and throws.
        if (args == null || args.Length % 2 != 0)
        {
            Debuger.LogError(Debuger.LogType.eDLI_Common, "CommandArgs null or args length not correct");
            throw new System.Exception();
        }
        for (int i = 0; i < args.Length; i += 2)
        {
            // Each even slot must be a string key; any other type throws.
            if (!(args[i] is string))
            {
                Debuger.LogError(Debuger.LogType.eDLI_Common, "args key is not string");
                throw new System.Exception();
            }
            // Assigned through the indexer, so a repeated key keeps its last value instead of
            // throwing as Add would.
            this[(string)args[i]] = args[i + 1];
        }
    }
}

internal class NetworkMessageArgs : CommandArgs
{
    public NetworkMessageArgs(short cmd, object jsonObject)
    : base("CMD", cmd, "Data", jsonObject)
    {
    }
    public short CMD
    {
        get
        {
            // Unboxing needs the stored value to be a boxed short, which the constructor provides
            // unless the entry is later replaced.
            return (short)this["CMD"];
        }
    }


    public object Data
    {
        get
        {
            return this["Data"];
        }
    }
}

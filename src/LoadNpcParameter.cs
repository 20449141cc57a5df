/*
 * Reads NPC and AI tuning values from a Lua script shipped in a platform-specific asset bundle,
 * and copies them into parameter objects held in static fields of StaticInfoAI. Awake creates a
 * single Lua state. The Start coroutine downloads the bundle and runs the script. It then turns
 * each named function in the table the script leaves on top of the stack into an integer registry
 * reference stored in a field. Each public load method picks one of those references by its level
 * argument and calls the function through CallMethod. It then parses the string fields of the
 * returned table and pops the table, so the stack is empty for the next call. Every load method
 * needs Start to have finished first, because until then the reference fields still hold 0.
 */
using System.Collections;
using UniLua;
using UnityEngine;

/// <summary>
/// A MonoBehaviour that owns a private Lua state for as long as it lives. The registry references
/// it stores are only meaningful inside that state, so they cannot be passed to another instance of
/// this component. The public load methods keep the Lua stack balanced: they push one result, read
/// it and pop it. This is the rule that lets every method read the result at the fixed absolute
/// index 1.
/// </summary>
public class LoadNpcParameter : MonoBehaviour
{
    /// <summary>
    /// The Lua state created in Awake. Every stack operation in this class goes through it. Between
    /// public calls its stack is kept empty, which is what makes index 1 the function result inside
    /// each load method.
    /// </summary>
    private ILuaState Lua;
    /// <summary>
    /// A scratch slot for the value at stack index 1 after a call. Every load method reassigns it,
    /// so it carries no meaning from one call to the next.
    /// </summary>
    private object LuaObj_table;
    /// <summary>
    /// The same object as LuaObj_table, cast to LuaTable so that GetStr can fetch fields by name.
    /// It is overwritten on every load, so no caller should rely on it after a load method returns.
    /// </summary>
    private LuaTable luatable;
	//NPC1
    private int NPC1_Level_1_Paremeter;
    /// <summary>
    /// The NPC1 references, one per level 1 to 4. Each holds the integer key that L_Ref returned
    /// for the Lua function of the same name, not a level number or a value from the script.
    /// LoadNPC1_Level's switch chooses among them.
    /// </summary>
    private int NPC1_Level_2_Paremeter;
    private int NPC1_Level_3_Paremeter;
    private int NPC1_Level_4_Paremeter;
    //NPC2
    private int NPC2_Level_1_Paremeter;
    /// <summary>
    /// The registry keys for the NPC2 level functions. Start fills them and only LoadNPC2_Level
    /// reads them. Each one keeps its default 0 if Start stops before reaching its StoreMethod
    /// call.
    /// </summary>
    private int NPC2_Level_2_Paremeter;
    private int NPC2_Level_3_Paremeter;
    private int NPC2_Level_4_Paremeter;
    //NPC3
    private int NPC3_Level_1_Paremeter;
    /// <summary>
    /// The registry keys for the NPC3 level functions, read only by LoadNPC3_Level.
    /// </summary>
    private int NPC3_Level_2_Paremeter;
    private int NPC3_Level_3_Paremeter;
    private int NPC3_Level_4_Paremeter;
    //NPC4
    private int NPC4_Level_1_Paremeter;
    /// <summary>
    /// The registry keys for the NPC4 level functions, read only by LoadNPC4_Level.
    /// </summary>
    private int NPC4_Level_2_Paremeter;
    private int NPC4_Level_3_Paremeter;
    private int NPC4_Level_4_Paremeter;
    //NPC5
    private int NPC5_Level_1_Paremeter;
    /// <summary>
    /// The registry keys for the NPC5 level functions, read only by LoadNPC5_Level.
    /// </summary>
    private int NPC5_Level_2_Paremeter;
    private int NPC5_Level_3_Paremeter;
    private int NPC5_Level_4_Paremeter;
    //NPC6
    private int NPC6_Level_1_Paremeter;
    /// <summary>
    /// The registry keys for the NPC6 level functions, read only by LoadNPC6_Level.
    /// </summary>
    private int NPC6_Level_2_Paremeter;
    private int NPC6_Level_3_Paremeter;
    private int NPC6_Level_4_Paremeter;
    //NPC7
    private int NPC7_Level_1_Paremeter;
    /// <summary>
    /// The registry keys for the NPC7 level functions, read only by LoadNPC7_Level. The table they
    /// return has the same layout as NPC6's.
    /// </summary>
    private int NPC7_Level_2_Paremeter;
    private int NPC7_Level_3_Paremeter;
    private int NPC7_Level_4_Paremeter;
    //NPC8
    private int NPC8_Level_1_Paremeter;
    /// <summary>
    /// The registry keys for the NPC8 level functions, read only by LoadNPC8_Level.
    /// </summary>
    private int NPC8_Level_2_Paremeter;
    private int NPC8_Level_3_Paremeter;
    private int NPC8_Level_4_Paremeter;
    //NPC9
    private int NPC9_Level_1_Paremeter;
    /// <summary>
    /// The registry keys for the NPC9 level functions, read only by LoadNPC9_Level.
    /// </summary>
    private int NPC9_Level_2_Paremeter;
    private int NPC9_Level_3_Paremeter;
    private int NPC9_Level_4_Paremeter;
    //NPC10
    private int NPC10_Level_1_Paremeter;
    /// <summary>
    /// The registry keys for the NPC10 level functions, read only by LoadNPC10_Level. Start
    /// registers them last among the NPC groups.
    /// </summary>
    private int NPC10_Level_2_Paremeter;
    private int NPC10_Level_3_Paremeter;
    private int NPC10_Level_4_Paremeter;
    //NPCplayer
    private int NPCPlayer_Level_1_Paremeter;
    /// <summary>
    /// The registry keys for the four NPCPlayer level functions. NPCPlayer_Level uses them, and
    /// unlike the NPC loaders it re-runs the function on every call.
    /// </summary>
    private int NPCPlayer_Level_2_Paremeter;
    private int NPCPlayer_Level_3_Paremeter;
    private int NPCPlayer_Level_4_Paremeter;
    //NPC难度参数
    private int Difficulty_level_1_Paremeter;
    /// <summary>
    /// The registry keys for the four difficulty functions, used by NPCDifficulty_Level. Each
    /// function returns a table of four AILevel values.
    /// </summary>
    private int Difficulty_level_2_Paremeter;
    private int Difficulty_level_3_Paremeter;
    private int Difficulty_level_4_Paremeter;
    //AI
    private int AIdetection_OL_Paremeter;
    //AI等级
    private int AILevel_OL1_Paremeter;
    /// <summary>
    /// The AILevel_OL group has seven registry keys rather than four. AILevel_OL's switch covers
    /// exactly cases 1 to 7 to match.
    /// </summary>
    private int AILevel_OL2_Paremeter;
    private int AILevel_OL3_Paremeter;
    private int AILevel_OL4_Paremeter;
    private int AILevel_OL5_Paremeter;
    private int AILevel_OL6_Paremeter;
    private int AILevel_OL7_Paremeter;

    /// <summary>
    /// Unity runs Awake before Start, so the Lua state already exists when the Start coroutine runs
    /// the script. Moving this setup into Start after the yield would leave Lua null for any load
    /// method called in the meantime.
    /// </summary>
    private void Awake()
    {
        // NewState returns a fresh, empty state. Nothing from another component or an earlier
        // scene is visible in it.
        Lua = LuaAPI.NewState();  // create new Lua State
        // The standard libraries must be opened before L_DoString, otherwise a script that uses
        // them, for example string or math functions, would fail when it runs.
        Lua.L_OpenLibs();         // open lua libraries

    }


    /// <summary>
    /// As an IEnumerator, Start runs as a coroutine. Unity resumes it after the download, several
    /// frames later, so other scripts can call the load methods before the reference fields are
    /// set. After the yield the steps must run in order: read the text asset, run it, register
    /// every function while the returned table is on top of the stack, then pop that table. An
    /// exception anywhere in the sequence stops the coroutine, and the reference fields not yet
    /// assigned keep 0.
    /// </summary>
    private IEnumerator Start()
    {
        // Starts as null, but every branch of the platform test below assigns it, so the WWW
        // request always gets a URL.
        string path = null;
        // On Android the streaming assets folder sits inside the APK. A jar:file URL reads it
        // there, and the bundle file has an Android-specific name.
        if (Application.platform == RuntimePlatform.Android)
        {
            path = "jar:file://" + Application.streamingAssetsPath + "/NPCRateLuaandroid.unity3d";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // iOS reads the bundle as a plain file URL under streamingAssetsPath, using its own
            // iOS bundle name.
            path = "file://" + Application.streamingAssetsPath + "/NPCRateLuaIOS.unity3d";
        }
        else
        {
            // Every other platform, including the Unity editor and desktop players, uses this
            // third bundle name with a file URL.
            path = "file://" + Application.streamingAssetsPath + "/NPCRateLua.unity3d";
        }
        // Logs the exact URL that was chosen, so a missing or wrongly named bundle can be traced
        // from the console.
        Debug.Log("[SKK]LoadNpcParameter.cs[874]-->" + path);
        // Creating the WWW starts the request at once. The yield on the next line only waits for
        // it to finish.
        WWW www = new WWW(path);
        // Yielding a WWW suspends the coroutine until the request is done. The assetBundle
        // property is only ready after this point.
        yield return www;
        // The bundle's main asset is expected to be a TextAsset holding the Lua source. The
        // as-cast yields null for any other asset type.
        TextAsset cc = www.assetBundle.mainAsset as TextAsset;
        // Unload(false) frees the bundle itself but keeps objects already loaded from it. So cc
        // and its text stay usable on the next line. Unload(true) would destroy cc as well.
        www.assetBundle.Unload(false);
        // TextAsset.ToString returns the asset's text. L_DoString compiles and runs it, and the
        // value the script returns stays on top of the stack. The StoreMethod calls below index
        // that value at -1, so it has to be a table whose keys are the function names.
        Lua.L_DoString(cc.ToString());            // load lua script
        #region NPC加载
        // Each StoreMethod call looks up a function by the same string as the field name, so a
        // script function and its field must be renamed together. L_Ref pops only the function, so
        // the returned table is back at index -1 before the next lookup. That is why these calls
        // can run one after another without any extra stack handling.
        NPC1_Level_1_Paremeter = StoreMethod("NPC1_Level_1_Paremeter");
        NPC1_Level_2_Paremeter = StoreMethod("NPC1_Level_2_Paremeter");
        NPC1_Level_3_Paremeter = StoreMethod("NPC1_Level_3_Paremeter");
        NPC1_Level_4_Paremeter = StoreMethod("NPC1_Level_4_Paremeter");

        // Same lookup for the NPC2 functions. Each call leaves the stack exactly as it found it,
        // so the groups could be reordered, but a missing name stops every registration after it.
        NPC2_Level_1_Paremeter = StoreMethod("NPC2_Level_1_Paremeter");
        NPC2_Level_2_Paremeter = StoreMethod("NPC2_Level_2_Paremeter");
        NPC2_Level_3_Paremeter = StoreMethod("NPC2_Level_3_Paremeter");
        NPC2_Level_4_Paremeter = StoreMethod("NPC2_Level_4_Paremeter");

        // Registers the NPC3 level functions from the same table.
        NPC3_Level_1_Paremeter = StoreMethod("NPC3_Level_1_Paremeter");
        NPC3_Level_2_Paremeter = StoreMethod("NPC3_Level_2_Paremeter");
        NPC3_Level_3_Paremeter = StoreMethod("NPC3_Level_3_Paremeter");
        NPC3_Level_4_Paremeter = StoreMethod("NPC3_Level_4_Paremeter");

        // Registers the NPC4 level functions from the same table.
        NPC4_Level_1_Paremeter = StoreMethod("NPC4_Level_1_Paremeter");
        NPC4_Level_2_Paremeter = StoreMethod("NPC4_Level_2_Paremeter");
        NPC4_Level_3_Paremeter = StoreMethod("NPC4_Level_3_Paremeter");
        NPC4_Level_4_Paremeter = StoreMethod("NPC4_Level_4_Paremeter");

        // Registers the NPC5 level functions. If one of them is missing, StoreMethod throws, so
        // NPC5 through the AILevel group all keep reference 0.
        NPC5_Level_1_Paremeter = StoreMethod("NPC5_Level_1_Paremeter");
        NPC5_Level_2_Paremeter = StoreMethod("NPC5_Level_2_Paremeter");
        NPC5_Level_3_Paremeter = StoreMethod("NPC5_Level_3_Paremeter");
        NPC5_Level_4_Paremeter = StoreMethod("NPC5_Level_4_Paremeter");

        // Registers the NPC6 level functions from the same table.
        NPC6_Level_1_Paremeter = StoreMethod("NPC6_Level_1_Paremeter");
        NPC6_Level_2_Paremeter = StoreMethod("NPC6_Level_2_Paremeter");
        NPC6_Level_3_Paremeter = StoreMethod("NPC6_Level_3_Paremeter");
        NPC6_Level_4_Paremeter = StoreMethod("NPC6_Level_4_Paremeter");

        // Registers the NPC7 level functions from the same table.
        NPC7_Level_1_Paremeter = StoreMethod("NPC7_Level_1_Paremeter");
        NPC7_Level_2_Paremeter = StoreMethod("NPC7_Level_2_Paremeter");
        NPC7_Level_3_Paremeter = StoreMethod("NPC7_Level_3_Paremeter");
        NPC7_Level_4_Paremeter = StoreMethod("NPC7_Level_4_Paremeter");

        // Registers the NPC8 level functions from the same table.
        NPC8_Level_1_Paremeter = StoreMethod("NPC8_Level_1_Paremeter");
        NPC8_Level_2_Paremeter = StoreMethod("NPC8_Level_2_Paremeter");
        NPC8_Level_3_Paremeter = StoreMethod("NPC8_Level_3_Paremeter");
        NPC8_Level_4_Paremeter = StoreMethod("NPC8_Level_4_Paremeter");

        // Registers the NPC9 level functions from the same table.
        NPC9_Level_1_Paremeter = StoreMethod("NPC9_Level_1_Paremeter");
        NPC9_Level_2_Paremeter = StoreMethod("NPC9_Level_2_Paremeter");
        NPC9_Level_3_Paremeter = StoreMethod("NPC9_Level_3_Paremeter");
        NPC9_Level_4_Paremeter = StoreMethod("NPC9_Level_4_Paremeter");

        // Registers the NPC10 level functions from the same table.
        NPC10_Level_1_Paremeter = StoreMethod("NPC10_Level_1_Paremeter");
        NPC10_Level_2_Paremeter = StoreMethod("NPC10_Level_2_Paremeter");
        NPC10_Level_3_Paremeter = StoreMethod("NPC10_Level_3_Paremeter");
        NPC10_Level_4_Paremeter = StoreMethod("NPC10_Level_4_Paremeter");

        // Registers the NPCPlayer functions that NPCPlayer_Level uses.
        NPCPlayer_Level_1_Paremeter = StoreMethod("NPCPlayer_Level_1_Paremeter");
        NPCPlayer_Level_2_Paremeter = StoreMethod("NPCPlayer_Level_2_Paremeter");
        NPCPlayer_Level_3_Paremeter = StoreMethod("NPCPlayer_Level_3_Paremeter");
        NPCPlayer_Level_4_Paremeter = StoreMethod("NPCPlayer_Level_4_Paremeter");

        // Registers the four difficulty functions. Their script names use a lowercase "level",
        // unlike the NPC functions.
        Difficulty_level_1_Paremeter = StoreMethod("Difficulty_level_1_Paremeter");
        Difficulty_level_2_Paremeter = StoreMethod("Difficulty_level_2_Paremeter");
        Difficulty_level_3_Paremeter = StoreMethod("Difficulty_level_3_Paremeter");
        Difficulty_level_4_Paremeter = StoreMethod("Difficulty_level_4_Paremeter");

        // A single function with no level variants. AIdetection_OL calls this same reference every
        // time.
        AIdetection_OL_Paremeter = StoreMethod("AIdetection_OL_Paremeter");

        // Registers all seven AILevel_OL functions, matching cases 1 to 7 in AILevel_OL.
        AILevel_OL1_Paremeter = StoreMethod("AILevel_OL1_Paremeter");
        AILevel_OL2_Paremeter = StoreMethod("AILevel_OL2_Paremeter");
        AILevel_OL3_Paremeter = StoreMethod("AILevel_OL3_Paremeter");
        AILevel_OL4_Paremeter = StoreMethod("AILevel_OL4_Paremeter");
        AILevel_OL5_Paremeter = StoreMethod("AILevel_OL5_Paremeter");
        AILevel_OL6_Paremeter = StoreMethod("AILevel_OL6_Paremeter");
        AILevel_OL7_Paremeter = StoreMethod("AILevel_OL7_Paremeter");
        // Removes the table that L_DoString left on the stack, so the stack is empty when Start
        // ends. Every load method relies on that, because it reads its function result at absolute
        // index 1. If the table stayed, index 1 would be this table and every cast would read the
        // wrong object.
        Lua.Pop(1); // clear the stack
        #endregion
    }

    /// <summary>
    /// 存储lua方法
    /// </summary>
    /// <returns>任何返回ref数字.</returns>
    /// <param name="name">变量名称.</param>
    private int StoreMethod(string name)
    {
        // GetField pushes table[name] from the value at -1, which after L_DoString is the script's
        // returned table. A key that is absent pushes nil, which the check below rejects.
        Lua.GetField(-1, name);

        // Anything other than a function, including nil from a missing key, throws. The pushed
        // value stays on the stack, and because the exception escapes Start, every StoreMethod
        // call after it is skipped. Example: if the script lacked "NPC8_Level_1_Paremeter", all of
        // NPC8, NPC9, NPC10, NPCPlayer, the difficulty and both AI groups would keep reference 0.
        if (!Lua.IsFunction(-1))
            throw new System.Exception(string.Format("method {0} not found!", name));

        // L_Ref pops the function from the top of the stack and stores it in the registry under a
        // new integer key, which is returned and kept in a field. The function stays reachable
        // through that key. Nothing in this class releases it, so it lives as long as the state
        // does.
        return Lua.L_Ref(LuaDef.LUA_REGISTRYINDEX);
    }

    /// <summary>
    /// 调用lua方法函数.
    /// </summary>
    /// <param name="funcRef">方法引用.</param>
    private void CallMethod(int funcRef)
    {
        // funcRef must be a key that StoreMethod produced in this same state. Raw access reads the
        // registry slot directly without metamethods, so exactly one value is pushed whatever the
        // key holds.
        Lua.RawGetI(LuaDef.LUA_REGISTRYINDEX, funcRef);  // push lua function from register, the index of lua function in register stored in funcRef

        // PCall pops the function and, because one result is requested, pushes exactly one value.
        // It pads with nil if the function returns nothing and drops any extra results. Lua errors
        // are caught and returned as a status instead of being thrown into C#. The last argument 0
        // means no message handler, so the error value is the raw message.
        ThreadStatus status = Lua.PCall(0, 1, 0);  // call lua function with no arguments, expecting 1 return value

        // On failure the error value is on top of the stack and is logged. The method returns
        // without popping it and without any return value, so the caller gets no signal of the
        // failure and goes on to read index 1.
        if (status != ThreadStatus.LUA_OK)
        {
            // ToString(-1) converts the error object at the top of the stack into text for the
            // Unity console.
            Debug.LogError(Lua.ToString(-1));
            return;
        }
    }
    #region 加载NPC参数
    /// <summary>
    /// Fills StaticInfoAI.npc1_p for level i, but only the first time. Once npc1_p is non-null,
    /// later calls do nothing, whatever level they pass. Example: LoadNPC1_Level(2) followed by
    /// LoadNPC1_Level(4) keeps the level-2 values. A level outside 1 to 4 still creates the object
    /// with default fields, and that also blocks every later load. The Lua table must provide every
    /// key read here, because each one is parsed without a fallback.
    /// </summary>
    public void LoadNPC1_Level(int i)
    {
        // This guard is the only reload rule. To load a different level, npc1_p has to be set back
        // to null first by other code, because this method never clears it.
        if (StaticInfoAI.npc1_p == null)
        {
            // The object is stored before any field is parsed. If a parse throws partway through,
            // npc1_p stays non-null with some fields filled, and the guard above stops any later
            // call from completing it.
            StaticInfoAI.npc1_p = new NPC1_parameter();
            // Only cases 1 to 4 are handled. There is no default branch, so other values leave the
            // new object with default fields.
            switch (i)
            {
                case 1:
                    // Runs the Lua function registered for NPC1 level 1, leaving its single result
                    // at stack index 1.
                    CallMethod(NPC1_Level_1_Paremeter);
                    // Index 1 is absolute, counted from the bottom of the stack. It addresses the
                    // function result only because the stack was empty before CallMethod pushed
                    // it.
                    LuaObj_table = Lua.ToObject(1);
                    // The cast throws InvalidCastException when the value at index 1 is not a Lua
                    // table, for example nil or an error message string.
                    luatable = (LuaTable)LuaObj_table;
                    // GetStr looks up the field by string key, and SValue gives its string form.
                    // int.Parse then requires plain integer text, so a value such as "3.5" throws
                    // FormatException.
                    StaticInfoAI.npc1_p.NPC1_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    // The model fields are copied as strings without parsing. Model_1 to Model_4
                    // come from the keys model_1 to model_4.
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    // double.Parse uses the current culture's number format. So "0.35" reads as
                    // 0.35 only where the decimal separator is a period, and elsewhere it either
                    // throws or gives a different number.
                    StaticInfoAI.npc1_p.NPC1_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                    // The Lua key is "changeRate" but the target field is NPC1_Leve_chageRate.
                    // Only the key string has to match the script.
                    StaticInfoAI.npc1_p.NPC1_Leve_chageRate = double.Parse(luatable.GetStr("changeRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                    // NPC1 uses the keys destroy_front and destroy_buttom. Most other NPC types
                    // read font_destroy/buttom_destroy or destroy_font instead.
                    StaticInfoAI.npc1_p.NPC1_Leve_destroy_front = double.Parse(luatable.GetStr("destroy_front").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_destroy_buttom = double.Parse(luatable.GetStr("destroy_buttom").V.SValue());
                    // The Lua key is spelled "mimHP" and feeds NPC1_Leve_minHP. Every loader in
                    // this class reads the same key spelling.
                    StaticInfoAI.npc1_p.NPC1_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    // The key "maxspeed" is lowercase, while the field is NPC1_Leve_maxSpeed.
                    StaticInfoAI.npc1_p.NPC1_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_changeRoadCD = double.Parse(luatable.GetStr("changeRoadCD").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_refushRange = double.Parse(luatable.GetStr("refushRange").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    // Pops the table so the stack is empty again. Without this pop, the next
                    // load's result would land at index 2 while ToObject(1) kept returning this
                    // stale table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 2 reads the same key set from the table returned by
                // NPC1_Level_2_Paremeter. Only the reference differs between cases, so a new field
                // has to be added to all four cases.
                case 2:
                    // Calls the level-2 function. Its table has to carry every key that the lines
                    // below read.
                    CallMethod(NPC1_Level_2_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc1_p.NPC1_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_chageRate = double.Parse(luatable.GetStr("changeRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_destroy_front = double.Parse(luatable.GetStr("destroy_front").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_destroy_buttom = double.Parse(luatable.GetStr("destroy_buttom").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_changeRoadCD = double.Parse(luatable.GetStr("changeRoadCD").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_refushRange = double.Parse(luatable.GetStr("refushRange").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    // Restores the empty stack that the next CallMethod and ToObject(1) pair
                    // depends on.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 3 is the same procedure with NPC1_Level_3_Paremeter.
                case 3:
                    CallMethod(NPC1_Level_3_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc1_p.NPC1_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_chageRate = double.Parse(luatable.GetStr("changeRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_destroy_front = double.Parse(luatable.GetStr("destroy_front").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_destroy_buttom = double.Parse(luatable.GetStr("destroy_buttom").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_changeRoadCD = double.Parse(luatable.GetStr("changeRoadCD").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_refushRange = double.Parse(luatable.GetStr("refushRange").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    // Pops the level-3 table to keep the stack balanced.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 4 uses NPC1_Level_4_Paremeter, the last of the four NPC1 references
                // registered in Start.
                case 4:
                    CallMethod(NPC1_Level_4_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc1_p.NPC1_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc1_p.NPC1_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_chageRate = double.Parse(luatable.GetStr("changeRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_destroy_front = double.Parse(luatable.GetStr("destroy_front").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_destroy_buttom = double.Parse(luatable.GetStr("destroy_buttom").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_changeRoadCD = double.Parse(luatable.GetStr("changeRoadCD").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_refushRange = double.Parse(luatable.GetStr("refushRange").V.SValue());
                    StaticInfoAI.npc1_p.NPC1_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    // Pops the level-4 table. After this the stack holds nothing from this load.
                    Lua.Pop(1); // clear the stack
                    break;
            }
        }
    }
    /// <summary>
    /// Fills StaticInfoAI.npc2_p with the same first-call-only rule as LoadNPC1_Level: a non-null
    /// npc2_p makes the call do nothing. The NPC2 table has a different key set, with speed
    /// changes, hit counts, destroy distance, cooldown and acceleration, and no attack, dodge or
    /// n2o rates. Every key read here must exist and hold parseable text.
    /// </summary>
    public void LoadNPC2_Level(int i)
    {
        // Skips everything once npc2_p has been created, even if that earlier call passed an
        // unknown level.
        if (StaticInfoAI.npc2_p == null)
        {
            // Assigned before the switch, so an out-of-range i still leaves a non-null object with
            // default fields.
            StaticInfoAI.npc2_p = new NPC2_parameter();
            switch (i)
            {
                case 1:
                    // Calls the NPC2 level-1 function. The result is read at index 1 on the
                    // assumption that the stack was empty.
                    CallMethod(NPC2_Level_1_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    // The id must be integer text, because int.Parse is used rather than
                    // double.Parse.
                    StaticInfoAI.npc2_p.NPC2_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    // speedup and slowspeed use those exact key names for NPC2. NPC5 and later
                    // read "speedslow" for the slow value.
                    StaticInfoAI.npc2_p.NPC2_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_slowspeed = double.Parse(luatable.GetStr("slowspeed").V.SValue());
                    // The key "uniformvelocity_Time" fills NPC2_Leve_uniformvelocity. NPC3 and
                    // NPC4 read no such key.
                    StaticInfoAI.npc2_p.NPC2_Leve_uniformvelocity = double.Parse(luatable.GetStr("uniformvelocity_Time").V.SValue());
                    // Hit_times is parsed as a double, even though its name suggests a count.
                    StaticInfoAI.npc2_p.NPC2_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    // The key "destroy_distance" fills the field NPC2_Leve_destroy_distabce.
                    StaticInfoAI.npc2_p.NPC2_Leve_destroy_distabce = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    // NPC2 uses the key order font_destroy/buttom_destroy. NPC1 uses
                    // destroy_front/destroy_buttom, and NPC6 onward use
                    // destroy_font/destroy_buttom.
                    StaticInfoAI.npc2_p.NPC2_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the table, keeping index 1 free for the next call's result.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 2 repeats the level-1 reads against NPC2_Level_2_Paremeter.
                case 2:
                    CallMethod(NPC2_Level_2_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc2_p.NPC2_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_slowspeed = double.Parse(luatable.GetStr("slowspeed").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_uniformvelocity = double.Parse(luatable.GetStr("uniformvelocity_Time").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_destroy_distabce = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-2 table to balance the single value CallMethod pushed.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 3 repeats the same reads against NPC2_Level_3_Paremeter.
                case 3:
                    CallMethod(NPC2_Level_3_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc2_p.NPC2_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_slowspeed = double.Parse(luatable.GetStr("slowspeed").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_uniformvelocity = double.Parse(luatable.GetStr("uniformvelocity_Time").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_destroy_distabce = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-3 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 4 repeats the same reads against NPC2_Level_4_Paremeter.
                case 4:
                    CallMethod(NPC2_Level_4_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc2_p.NPC2_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc2_p.NPC2_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_slowspeed = double.Parse(luatable.GetStr("slowspeed").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_uniformvelocity = double.Parse(luatable.GetStr("uniformvelocity_Time").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_destroy_distabce = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc2_p.NPC2_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-4 table.
                    Lua.Pop(1); // clear the stack
                    break;

            }
        }
    }

    /// <summary>
    /// Fills StaticInfoAI.npc3_p only when it is still null, so the first level loaded stays for
    /// good. The key set matches NPC2's without uniformvelocity_Time. The destroy distance field
    /// here is spelled destroy_distance on both sides.
    /// </summary>
    public void LoadNPC3_Level(int i)
    {
        // Any non-null npc3_p, even one left with default values by an unknown level, turns this
        // method into a no-op.
        if (StaticInfoAI.npc3_p == null)
        {
            // Created before parsing, so a failing parse still leaves npc3_p set.
            StaticInfoAI.npc3_p = new NPC3_parameter();
            switch (i)
            {
                case 1:
                    // Runs the NPC3 level-1 function through the registry reference taken in
                    // Start.
                    CallMethod(NPC3_Level_1_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc3_p.NPC3_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    // impacteRate is parsed with double.Parse in the current culture, like every
                    // numeric field below.
                    StaticInfoAI.npc3_p.NPC3_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_slowspeed = double.Parse(luatable.GetStr("slowspeed").V.SValue());

                    // No uniformvelocity_Time read precedes Hit_times here, unlike the NPC2 order.
                    StaticInfoAI.npc3_p.NPC3_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    // The key and the field are both destroy_distance for NPC3.
                    StaticInfoAI.npc3_p.NPC3_Leve_destroy_distance = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    // The min-HP value comes from the key "mimHP", as in every other loader.
                    StaticInfoAI.npc3_p.NPC3_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-1 table so the stack is empty again.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 2 repeats the reads against NPC3_Level_2_Paremeter.
                case 2:
                    CallMethod(NPC3_Level_2_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc3_p.NPC3_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_slowspeed = double.Parse(luatable.GetStr("slowspeed").V.SValue());

                    StaticInfoAI.npc3_p.NPC3_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_destroy_distance = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-2 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 3 repeats the reads against NPC3_Level_3_Paremeter.
                case 3:
                    CallMethod(NPC3_Level_3_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc3_p.NPC3_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_slowspeed = double.Parse(luatable.GetStr("slowspeed").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_destroy_distance = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-3 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 4 repeats the reads against NPC3_Level_4_Paremeter.
                case 4:
                    CallMethod(NPC3_Level_4_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc3_p.NPC3_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc3_p.NPC3_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_slowspeed = double.Parse(luatable.GetStr("slowspeed").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_destroy_distance = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc3_p.NPC3_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-4 table.
                    Lua.Pop(1); // clear the stack
                    break;

            }
        }
    }

    /// <summary>
    /// Fills StaticInfoAI.npc4_p once, from the first call that finds it null. It reads the same
    /// keys as LoadNPC3_Level, including "slowspeed", into its own NPC4 fields.
    /// </summary>
    public void LoadNPC4_Level(int i)
    {
        // A later call with another level does nothing while npc4_p is non-null.
        if (StaticInfoAI.npc4_p == null)
        {
            // Stored before the switch, so an unhandled i leaves a default-filled object in place.
            StaticInfoAI.npc4_p = new NPC4_parameter();
            switch (i)
            {
                case 1:
                    // Calls the NPC4 level-1 function. A Lua error is only logged inside
                    // CallMethod, and the cast below then sees whatever sits at index 1.
                    CallMethod(NPC4_Level_1_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc4_p.NPC4_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    // The slow value comes from the key "slowspeed", the same key that NPC2 and
                    // NPC3 use.
                    StaticInfoAI.npc4_p.NPC4_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_slowspeed = double.Parse(luatable.GetStr("slowspeed").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    // destroy_distance is a double parsed from text like every numeric field here.
                    StaticInfoAI.npc4_p.NPC4_Leve_destroy_distance = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    // font_destroy and buttom_destroy are the key spellings for NPC2 to NPC5.
                    StaticInfoAI.npc4_p.NPC4_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-1 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 2 repeats the reads against NPC4_Level_2_Paremeter.
                case 2:
                    CallMethod(NPC4_Level_2_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc4_p.NPC4_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_slowspeed = double.Parse(luatable.GetStr("slowspeed").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_destroy_distance = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-2 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 3 repeats the reads against NPC4_Level_3_Paremeter.
                case 3:
                    CallMethod(NPC4_Level_3_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc4_p.NPC4_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_slowspeed = double.Parse(luatable.GetStr("slowspeed").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_destroy_distance = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-3 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 4 repeats the reads against NPC4_Level_4_Paremeter.
                case 4:
                    CallMethod(NPC4_Level_4_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc4_p.NPC4_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc4_p.NPC4_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_slowspeed = double.Parse(luatable.GetStr("slowspeed").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_destroy_distance = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc4_p.NPC4_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-4 table.
                    Lua.Pop(1); // clear the stack
                    break;

            }
        }
    }

    /// <summary>
    /// Fills StaticInfoAI.npc5_p on the first call that finds it null. Its table adds thief_ID and
    /// thief_num to the NPC3/NPC4 layout. The slow value comes from the key "speedslow" rather than
    /// "slowspeed", so a script written for NPC4 keys would fail here.
    /// </summary>
    public void LoadNPC5_Level(int i)
    {
        // The same first-load-wins guard as the other NPC loaders.
        if (StaticInfoAI.npc5_p == null)
        {
            // Created up front, so an out-of-range level leaves default values that block later
            // loads.
            StaticInfoAI.npc5_p = new NPC5_parameter();
            switch (i)
            {
                case 1:
                    // Calls the NPC5 level-1 function. The result is taken from stack index 1.
                    CallMethod(NPC5_Level_1_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc5_p.NPC5_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    // The key "speedslow" fills NPC5_Leve_slowspeed.
                    StaticInfoAI.npc5_p.NPC5_Leve_slowspeed = double.Parse(luatable.GetStr("speedslow").V.SValue());

                    StaticInfoAI.npc5_p.NPC5_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_destroy_distance = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    // thief_ID is parsed as a double, so an integer id in the script arrives here
                    // as a whole-number double.
                    StaticInfoAI.npc5_p.NPC5_Leve_thief_ID = double.Parse(luatable.GetStr("thief_ID").V.SValue());
                    // thief_num is also parsed as a double.
                    StaticInfoAI.npc5_p.NPC5_Leve_thief_num = double.Parse(luatable.GetStr("thief_num").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    // The min-HP key is "mimHP" here too.
                    StaticInfoAI.npc5_p.NPC5_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-1 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 2 repeats the reads against NPC5_Level_2_Paremeter.
                case 2:
                    CallMethod(NPC5_Level_2_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc5_p.NPC5_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_slowspeed = double.Parse(luatable.GetStr("speedslow").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_destroy_distance = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_thief_ID = double.Parse(luatable.GetStr("thief_ID").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_thief_num = double.Parse(luatable.GetStr("thief_num").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-2 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 3 repeats the reads against NPC5_Level_3_Paremeter.
                case 3:
                    CallMethod(NPC5_Level_3_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc5_p.NPC5_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_slowspeed = double.Parse(luatable.GetStr("speedslow").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_destroy_distance = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_thief_ID = double.Parse(luatable.GetStr("thief_ID").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_thief_num = double.Parse(luatable.GetStr("thief_num").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-3 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 4 repeats the reads against NPC5_Level_4_Paremeter.
                case 4:
                    CallMethod(NPC5_Level_4_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc5_p.NPC5_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_3 = luatable.GetStr("model_3").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_Model_4 = luatable.GetStr("model_4").V.SValue();
                    StaticInfoAI.npc5_p.NPC5_Leve_impacteRate = double.Parse(luatable.GetStr("impacteRate").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_slowspeed = double.Parse(luatable.GetStr("speedslow").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_destroy_distance = double.Parse(luatable.GetStr("destroy_distance").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_thief_ID = double.Parse(luatable.GetStr("thief_ID").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_thief_num = double.Parse(luatable.GetStr("thief_num").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_CDSetting_Time = double.Parse(luatable.GetStr("CDSetting_Time").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_font_destroy = double.Parse(luatable.GetStr("font_destroy").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_buttom_destroy = double.Parse(luatable.GetStr("buttom_destroy").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc5_p.NPC5_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-4 table.
                    Lua.Pop(1); // clear the stack
                    break;

            }
        }
    }

    /// <summary>
    /// Fills StaticInfoAI.npc6_p on the first call that finds it null. The NPC6 table has two
    /// models, an attack rate, four detection values, an action time, a weapon id and count, a road
    /// value, an attack count and the usual HP and speed ranges. Its destroy keys are destroy_font
    /// and destroy_buttom.
    /// </summary>
    public void LoadNPC6_Level(int i)
    {
        // A non-null npc6_p makes the whole call a no-op, whatever level is passed.
        if (StaticInfoAI.npc6_p == null)
        {
            // Set before parsing, so partial data remains if a key is missing or unparseable.
            StaticInfoAI.npc6_p = new NPC6_parameter();
            switch (i)
            {
                case 1:
                    // Calls the NPC6 level-1 function and expects a table at index 1.
                    CallMethod(NPC6_Level_1_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc6_p.NPC6_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    // Only model_1 and model_2 are read for NPC6, against four models for NPC1 to
                    // NPC5.
                    StaticInfoAI.npc6_p.NPC6_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc6_p.NPC6_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    // attackRate is parsed in the current culture like the other doubles.
                    StaticInfoAI.npc6_p.NPC6_Leve_attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    // The slow value comes from the key "speedslow", as for NPC5.
                    StaticInfoAI.npc6_p.NPC6_Leve_slowspeed = double.Parse(luatable.GetStr("speedslow").V.SValue());
                    // detection_1 to detection_4 are separate keys. Their read order here does not
                    // matter, because each line is independent.
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_1 = double.Parse(luatable.GetStr("detection_1").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_actionSettingTime = double.Parse(luatable.GetStr("actionSettingTime").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_2 = double.Parse(luatable.GetStr("detection_2").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_3 = double.Parse(luatable.GetStr("detection_3").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_destroy_speed = double.Parse(luatable.GetStr("destroy_speed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_hitRate = double.Parse(luatable.GetStr("hitRate").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_4 = double.Parse(luatable.GetStr("detection_4").V.SValue());
                    // The key "RoadID" fills NPC6_Leve_Road_num, while NPC10 reads a key named
                    // "Road_num".
                    StaticInfoAI.npc6_p.NPC6_Leve_Road_num = double.Parse(luatable.GetStr("RoadID").V.SValue());
                    // weapon_ID and weapon_num are parsed as doubles.
                    StaticInfoAI.npc6_p.NPC6_Leve_weapon_id = double.Parse(luatable.GetStr("weapon_ID").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_weapon_num = double.Parse(luatable.GetStr("weapon_num").V.SValue());
                    // The key "destroy_font" fills NPC6_Leve_font_destroy.
                    StaticInfoAI.npc6_p.NPC6_Leve_font_destroy = double.Parse(luatable.GetStr("destroy_font").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_buttom_destroy = double.Parse(luatable.GetStr("destroy_buttom").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // The key "lifeTime" fills the lowercase-t field NPC6_Leve_lifetime.
                    StaticInfoAI.npc6_p.NPC6_Leve_lifetime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_attackNum = double.Parse(luatable.GetStr("attackNum").V.SValue());
                    // Pops the level-1 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 2 repeats the reads against NPC6_Level_2_Paremeter.
                case 2:
                    CallMethod(NPC6_Level_2_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc6_p.NPC6_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc6_p.NPC6_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc6_p.NPC6_Leve_attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_slowspeed = double.Parse(luatable.GetStr("speedslow").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_1 = double.Parse(luatable.GetStr("detection_1").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_actionSettingTime = double.Parse(luatable.GetStr("actionSettingTime").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_2 = double.Parse(luatable.GetStr("detection_2").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_3 = double.Parse(luatable.GetStr("detection_3").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_destroy_speed = double.Parse(luatable.GetStr("destroy_speed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_hitRate = double.Parse(luatable.GetStr("hitRate").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_4 = double.Parse(luatable.GetStr("detection_4").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_Road_num = double.Parse(luatable.GetStr("RoadID").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_weapon_id = double.Parse(luatable.GetStr("weapon_ID").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_weapon_num = double.Parse(luatable.GetStr("weapon_num").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_font_destroy = double.Parse(luatable.GetStr("destroy_font").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_buttom_destroy = double.Parse(luatable.GetStr("destroy_buttom").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_lifetime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_attackNum = double.Parse(luatable.GetStr("attackNum").V.SValue());
                    // Pops the level-2 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 3 repeats the reads against NPC6_Level_3_Paremeter.
                case 3:
                    CallMethod(NPC6_Level_3_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc6_p.NPC6_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc6_p.NPC6_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc6_p.NPC6_Leve_attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_slowspeed = double.Parse(luatable.GetStr("speedslow").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_1 = double.Parse(luatable.GetStr("detection_1").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_actionSettingTime = double.Parse(luatable.GetStr("actionSettingTime").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_2 = double.Parse(luatable.GetStr("detection_2").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_3 = double.Parse(luatable.GetStr("detection_3").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_destroy_speed = double.Parse(luatable.GetStr("destroy_speed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_hitRate = double.Parse(luatable.GetStr("hitRate").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_4 = double.Parse(luatable.GetStr("detection_4").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_Road_num = double.Parse(luatable.GetStr("RoadID").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_weapon_id = double.Parse(luatable.GetStr("weapon_ID").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_weapon_num = double.Parse(luatable.GetStr("weapon_num").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_font_destroy = double.Parse(luatable.GetStr("destroy_font").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_buttom_destroy = double.Parse(luatable.GetStr("destroy_buttom").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_lifetime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_attackNum = double.Parse(luatable.GetStr("attackNum").V.SValue());
                    // Pops the level-3 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 4 repeats the reads against NPC6_Level_4_Paremeter.
                case 4:
                    CallMethod(NPC6_Level_4_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc6_p.NPC6_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc6_p.NPC6_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc6_p.NPC6_Leve_attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_slowspeed = double.Parse(luatable.GetStr("speedslow").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_1 = double.Parse(luatable.GetStr("detection_1").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_actionSettingTime = double.Parse(luatable.GetStr("actionSettingTime").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_2 = double.Parse(luatable.GetStr("detection_2").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_3 = double.Parse(luatable.GetStr("detection_3").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_destroy_speed = double.Parse(luatable.GetStr("destroy_speed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_hitRate = double.Parse(luatable.GetStr("hitRate").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_detection_4 = double.Parse(luatable.GetStr("detection_4").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_Road_num = double.Parse(luatable.GetStr("RoadID").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_weapon_id = double.Parse(luatable.GetStr("weapon_ID").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_weapon_num = double.Parse(luatable.GetStr("weapon_num").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_font_destroy = double.Parse(luatable.GetStr("destroy_font").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_buttom_destroy = double.Parse(luatable.GetStr("destroy_buttom").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_lifetime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc6_p.NPC6_Leve_attackNum = double.Parse(luatable.GetStr("attackNum").V.SValue());
                    // Pops the level-4 table.
                    Lua.Pop(1); // clear the stack
                    break;

            }
        }
    }
    /// <summary>
    /// Fills StaticInfoAI.npc7_p on the first call that finds it null. It reads exactly the key set
    /// of LoadNPC6_Level into the NPC7 fields. Only the registry references and the target object
    /// differ.
    /// </summary>
    public void LoadNPC7_Level(int i)
    {
        // First-load-wins guard. Later levels are ignored while npc7_p is set.
        if (StaticInfoAI.npc7_p == null)
        {
            // Created before the switch, so an unknown level still blocks later loads.
            StaticInfoAI.npc7_p = new NPC7_parameter();
            switch (i)
            {
                case 1:
                    // Calls the NPC7 level-1 function registered in Start.
                    CallMethod(NPC7_Level_1_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc7_p.NPC7_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc7_p.NPC7_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc7_p.NPC7_Leve_attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    // As with NPC6, the slow speed key is "speedslow".
                    StaticInfoAI.npc7_p.NPC7_Leve_slowspeed = double.Parse(luatable.GetStr("speedslow").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_1 = double.Parse(luatable.GetStr("detection_1").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_actionSettingTime = double.Parse(luatable.GetStr("actionSettingTime").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_2 = double.Parse(luatable.GetStr("detection_2").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_3 = double.Parse(luatable.GetStr("detection_3").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_destroy_speed = double.Parse(luatable.GetStr("destroy_speed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_hitRate = double.Parse(luatable.GetStr("hitRate").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_4 = double.Parse(luatable.GetStr("detection_4").V.SValue());
                    // The road value comes from the key "RoadID".
                    StaticInfoAI.npc7_p.NPC7_Leve_Road_num = double.Parse(luatable.GetStr("RoadID").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_weapon_id = double.Parse(luatable.GetStr("weapon_ID").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_weapon_num = double.Parse(luatable.GetStr("weapon_num").V.SValue());
                    // destroy_font and destroy_buttom fill font_destroy and buttom_destroy.
                    StaticInfoAI.npc7_p.NPC7_Leve_font_destroy = double.Parse(luatable.GetStr("destroy_font").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_buttom_destroy = double.Parse(luatable.GetStr("destroy_buttom").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_lifetime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_attackNum = double.Parse(luatable.GetStr("attackNum").V.SValue());
                    // Pops the level-1 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 2 repeats the reads against NPC7_Level_2_Paremeter.
                case 2:
                    CallMethod(NPC7_Level_2_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc7_p.NPC7_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc7_p.NPC7_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc7_p.NPC7_Leve_attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_slowspeed = double.Parse(luatable.GetStr("speedslow").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_1 = double.Parse(luatable.GetStr("detection_1").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_actionSettingTime = double.Parse(luatable.GetStr("actionSettingTime").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_2 = double.Parse(luatable.GetStr("detection_2").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_3 = double.Parse(luatable.GetStr("detection_3").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_destroy_speed = double.Parse(luatable.GetStr("destroy_speed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_hitRate = double.Parse(luatable.GetStr("hitRate").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_4 = double.Parse(luatable.GetStr("detection_4").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_Road_num = double.Parse(luatable.GetStr("RoadID").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_weapon_id = double.Parse(luatable.GetStr("weapon_ID").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_weapon_num = double.Parse(luatable.GetStr("weapon_num").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_font_destroy = double.Parse(luatable.GetStr("destroy_font").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_buttom_destroy = double.Parse(luatable.GetStr("destroy_buttom").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_lifetime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_attackNum = double.Parse(luatable.GetStr("attackNum").V.SValue());
                    // Pops the level-2 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 3 repeats the reads against NPC7_Level_3_Paremeter.
                case 3:
                    CallMethod(NPC7_Level_3_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc7_p.NPC7_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc7_p.NPC7_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc7_p.NPC7_Leve_attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_slowspeed = double.Parse(luatable.GetStr("speedslow").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_1 = double.Parse(luatable.GetStr("detection_1").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_actionSettingTime = double.Parse(luatable.GetStr("actionSettingTime").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_2 = double.Parse(luatable.GetStr("detection_2").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_3 = double.Parse(luatable.GetStr("detection_3").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_destroy_speed = double.Parse(luatable.GetStr("destroy_speed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_hitRate = double.Parse(luatable.GetStr("hitRate").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_4 = double.Parse(luatable.GetStr("detection_4").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_Road_num = double.Parse(luatable.GetStr("RoadID").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_weapon_id = double.Parse(luatable.GetStr("weapon_ID").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_weapon_num = double.Parse(luatable.GetStr("weapon_num").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_font_destroy = double.Parse(luatable.GetStr("destroy_font").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_buttom_destroy = double.Parse(luatable.GetStr("destroy_buttom").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_lifetime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_attackNum = double.Parse(luatable.GetStr("attackNum").V.SValue());
                    // Pops the level-3 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 4 repeats the reads against NPC7_Level_4_Paremeter.
                case 4:
                    CallMethod(NPC7_Level_4_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc7_p.NPC7_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc7_p.NPC7_Leve_Model_2 = luatable.GetStr("model_2").V.SValue();
                    StaticInfoAI.npc7_p.NPC7_Leve_attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_speedup = double.Parse(luatable.GetStr("speedup").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_slowspeed = double.Parse(luatable.GetStr("speedslow").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_1 = double.Parse(luatable.GetStr("detection_1").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_actionSettingTime = double.Parse(luatable.GetStr("actionSettingTime").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_2 = double.Parse(luatable.GetStr("detection_2").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_3 = double.Parse(luatable.GetStr("detection_3").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_Hit_times = double.Parse(luatable.GetStr("Hit_times").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_destroy_speed = double.Parse(luatable.GetStr("destroy_speed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_hitRate = double.Parse(luatable.GetStr("hitRate").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_detection_4 = double.Parse(luatable.GetStr("detection_4").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_Road_num = double.Parse(luatable.GetStr("RoadID").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_weapon_id = double.Parse(luatable.GetStr("weapon_ID").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_weapon_num = double.Parse(luatable.GetStr("weapon_num").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_font_destroy = double.Parse(luatable.GetStr("destroy_font").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_buttom_destroy = double.Parse(luatable.GetStr("destroy_buttom").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_lifetime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                    StaticInfoAI.npc7_p.NPC7_Leve_attackNum = double.Parse(luatable.GetStr("attackNum").V.SValue());
                    // Pops the level-4 table.
                    Lua.Pop(1); // clear the stack
                    break;

            }
        }
    }
    /// <summary>
    /// Fills StaticInfoAI.npc8_p on the first call that finds it null. The NPC8 table is small: one
    /// model, a gold rate, a speed, coin counts, detection, a putting value, a speed change and the
    /// HP and speed ranges. It has no lifeTime or destroy keys.
    /// </summary>
    public void LoadNPC8_Level(int i)
    {
        // First-load-wins guard, as in the other NPC loaders.
        if (StaticInfoAI.npc8_p == null)
        {
            // Created before the switch, so an unknown level leaves defaults in place.
            StaticInfoAI.npc8_p = new NPC8_parameter();
            switch (i)
            {
                case 1:
                    // Calls the NPC8 level-1 function.
                    CallMethod(NPC8_Level_1_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc8_p.NPC8_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    // Only the key model_1 is read. There are no model_2 to model_4 for NPC8.
                    StaticInfoAI.npc8_p.NPC8_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc8_p.NPC8_Leve_goldRate = double.Parse(luatable.GetStr("goldRate").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_speed = double.Parse(luatable.GetStr("speed").V.SValue());
                    // coinNum and coinNum_coin are different keys, each parsed into its own
                    // double.
                    StaticInfoAI.npc8_p.NPC8_Leve_coinNum = double.Parse(luatable.GetStr("coinNum").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_detection = double.Parse(luatable.GetStr("detection").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_coinNum_coin = double.Parse(luatable.GetStr("coinNum_coin").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_putting_value = double.Parse(luatable.GetStr("putting_value").V.SValue());
                    // speedchange is a single value here, not a pair of speedup/slowspeed keys.
                    StaticInfoAI.npc8_p.NPC8_Leve_speedchange = double.Parse(luatable.GetStr("speedchange").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-1 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 2 repeats the reads against NPC8_Level_2_Paremeter.
                case 2:
                    CallMethod(NPC8_Level_2_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc8_p.NPC8_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc8_p.NPC8_Leve_goldRate = double.Parse(luatable.GetStr("goldRate").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_speed = double.Parse(luatable.GetStr("speed").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_coinNum = double.Parse(luatable.GetStr("coinNum").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_detection = double.Parse(luatable.GetStr("detection").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_coinNum_coin = double.Parse(luatable.GetStr("coinNum_coin").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_putting_value = double.Parse(luatable.GetStr("putting_value").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_speedchange = double.Parse(luatable.GetStr("speedchange").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-2 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 3 repeats the reads against NPC8_Level_3_Paremeter.
                case 3:
                    CallMethod(NPC8_Level_3_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc8_p.NPC8_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc8_p.NPC8_Leve_goldRate = double.Parse(luatable.GetStr("goldRate").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_speed = double.Parse(luatable.GetStr("speed").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_coinNum = double.Parse(luatable.GetStr("coinNum").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_detection = double.Parse(luatable.GetStr("detection").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_coinNum_coin = double.Parse(luatable.GetStr("coinNum_coin").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_putting_value = double.Parse(luatable.GetStr("putting_value").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_speedchange = double.Parse(luatable.GetStr("speedchange").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-3 table.
                    Lua.Pop(1); // clear the stack
                    break;
                // Level 4 repeats the reads against NPC8_Level_4_Paremeter.
                case 4:
                    CallMethod(NPC8_Level_4_Paremeter);
                    LuaObj_table = Lua.ToObject(1);
                    luatable = (LuaTable)LuaObj_table;
                    StaticInfoAI.npc8_p.NPC8_Leve_ID = int.Parse(luatable.GetStr("id").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_Model_1 = luatable.GetStr("model_1").V.SValue();
                    StaticInfoAI.npc8_p.NPC8_Leve_goldRate = double.Parse(luatable.GetStr("goldRate").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_speed = double.Parse(luatable.GetStr("speed").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_coinNum = double.Parse(luatable.GetStr("coinNum").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_detection = double.Parse(luatable.GetStr("detection").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_coinNum_coin = double.Parse(luatable.GetStr("coinNum_coin").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_putting_value = double.Parse(luatable.GetStr("putting_value").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_speedchange = double.Parse(luatable.GetStr("speedchange").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_minHP = double.Parse(luatable.GetStr("mimHP").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_maxHP = double.Parse(luatable.GetStr("maxHP").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_minspeed = double.Parse(luatable.GetStr("minspeed").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_maxSpeed = double.Parse(luatable.GetStr("maxspeed").V.SValue());
                    StaticInfoAI.npc8_p.NPC8_Leve_acceleratedspeed = double.Parse(luatable.GetStr("acceleratedspeed").V.SValue());
                    // Pops the level-4 table.
                    Lua.Pop(1); // clear the stack
                    break;

            }
        }
    }

    /// <summary>
    /// Fills StaticInfoAI.npc9_p on the first call that finds it null. It reads one model under the
    /// key "model", oil values, a prop id, detection, speed change, putting values, coins, the HP
    /// and speed ranges, the destroy values and the lifetime.
    /// </summary>
    public void LoadNPC9_Level(int i)
    {
        // Once npc9_p exists, every later call skips the load, even one with a different level.
        if (StaticInfoAI.npc9_p == null)
		{
			// Stored before parsing, so a bad key leaves a partly filled npc9_p.
			StaticInfoAI.npc9_p = new NPC9_parameter();
			switch (i)
			{
				case 1:
					// Calls the NPC9 level-1 function. Its result must be a table.
					CallMethod (NPC9_Level_1_Paremeter);
					LuaObj_table = Lua.ToObject (1);
					luatable = (LuaTable)LuaObj_table;
					StaticInfoAI.npc9_p.NPC9_Leve_ID = int.Parse (luatable.GetStr ("id").V.SValue ());
					// The key is "model" without a number suffix, unlike NPC1 to NPC8.
					StaticInfoAI.npc9_p.NPC9_Leve_Model = luatable.GetStr ("model").V.SValue ();
					// oil_leakRate is parsed with double.Parse in the current culture.
					StaticInfoAI.npc9_p.NPC9_Leve_oil_leakRate = double.Parse (luatable.GetStr ("oil_leakRate").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_speed = double.Parse (luatable.GetStr ("speed").V.SValue ());

					StaticInfoAI.npc9_p.NPC9_Leve_oilNum = double.Parse (luatable.GetStr ("oilNum").V.SValue ());
					// prop_ID is parsed as a double.
					StaticInfoAI.npc9_p.NPC9_Leve_prop_ID = double.Parse (luatable.GetStr ("prop_ID").V.SValue ());

					StaticInfoAI.npc9_p.NPC9_Leve_detection = double.Parse (luatable.GetStr ("detection").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_speedchange = double.Parse (luatable.GetStr ("speedchange").V.SValue ());
					// The key is spelled "puttingNUm_value", with that capitalisation, and it must
					// match the script exactly.
					StaticInfoAI.npc9_p.NPC9_Leve_puttingNUm_value = double.Parse (luatable.GetStr ("puttingNUm_value").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_putting_value = double.Parse (luatable.GetStr ("putting_value").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_coinNum_coin = double.Parse (luatable.GetStr ("coinNum_coin").V.SValue ());

					StaticInfoAI.npc9_p.NPC9_Leve_minHP = double.Parse (luatable.GetStr ("mimHP").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_maxHP = double.Parse (luatable.GetStr ("maxHP").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_minspeed = double.Parse (luatable.GetStr ("minspeed").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_maxSpeed = double.Parse (luatable.GetStr ("maxspeed").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_acceleratedspeed = double.Parse (luatable.GetStr ("acceleratedspeed").V.SValue ());
					// destroy_font and destroy_buttom are the NPC9 key spellings.
					StaticInfoAI.npc9_p.NPC9_Leve_font_destroy = double.Parse (luatable.GetStr ("destroy_font").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_buttom_destroy = double.Parse (luatable.GetStr ("destroy_buttom").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_lifeTime = double.Parse (luatable.GetStr ("lifeTime").V.SValue ());
					// Pops the level-1 table.
					Lua.Pop (1); // clear the stack
					break;
				// Level 2 repeats the reads against NPC9_Level_2_Paremeter.
				case 2:
					CallMethod (NPC9_Level_2_Paremeter);
					LuaObj_table = Lua.ToObject (1);
					luatable = (LuaTable)LuaObj_table;
					StaticInfoAI.npc9_p.NPC9_Leve_ID = int.Parse (luatable.GetStr ("id").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_Model = luatable.GetStr ("model").V.SValue ();
					StaticInfoAI.npc9_p.NPC9_Leve_oil_leakRate = double.Parse (luatable.GetStr ("oil_leakRate").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_speed = double.Parse (luatable.GetStr ("speed").V.SValue ());

					StaticInfoAI.npc9_p.NPC9_Leve_oilNum = double.Parse (luatable.GetStr ("oilNum").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_prop_ID = double.Parse (luatable.GetStr ("prop_ID").V.SValue ());

					StaticInfoAI.npc9_p.NPC9_Leve_detection = double.Parse (luatable.GetStr ("detection").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_speedchange = double.Parse (luatable.GetStr ("speedchange").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_puttingNUm_value = double.Parse (luatable.GetStr ("puttingNUm_value").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_putting_value = double.Parse (luatable.GetStr ("putting_value").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_coinNum_coin = double.Parse (luatable.GetStr ("coinNum_coin").V.SValue ());

					StaticInfoAI.npc9_p.NPC9_Leve_minHP = double.Parse (luatable.GetStr ("mimHP").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_maxHP = double.Parse (luatable.GetStr ("maxHP").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_minspeed = double.Parse (luatable.GetStr ("minspeed").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_maxSpeed = double.Parse (luatable.GetStr ("maxspeed").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_acceleratedspeed = double.Parse (luatable.GetStr ("acceleratedspeed").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_font_destroy = double.Parse (luatable.GetStr ("destroy_font").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_buttom_destroy = double.Parse (luatable.GetStr ("destroy_buttom").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_lifeTime = double.Parse (luatable.GetStr ("lifeTime").V.SValue ());
					// Pops the level-2 table.
					Lua.Pop (1); // clear the stack
					break;
				// Level 3 repeats the reads against NPC9_Level_3_Paremeter.
				case 3:
					CallMethod (NPC9_Level_3_Paremeter);
					LuaObj_table = Lua.ToObject (1);
					luatable = (LuaTable)LuaObj_table;
					StaticInfoAI.npc9_p.NPC9_Leve_ID = int.Parse (luatable.GetStr ("id").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_Model = luatable.GetStr ("model").V.SValue ();
					StaticInfoAI.npc9_p.NPC9_Leve_oil_leakRate = double.Parse (luatable.GetStr ("oil_leakRate").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_speed = double.Parse (luatable.GetStr ("speed").V.SValue ());

					StaticInfoAI.npc9_p.NPC9_Leve_oilNum = double.Parse (luatable.GetStr ("oilNum").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_prop_ID = double.Parse (luatable.GetStr ("prop_ID").V.SValue ());

					StaticInfoAI.npc9_p.NPC9_Leve_detection = double.Parse (luatable.GetStr ("detection").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_speedchange = double.Parse (luatable.GetStr ("speedchange").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_puttingNUm_value = double.Parse (luatable.GetStr ("puttingNUm_value").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_putting_value = double.Parse (luatable.GetStr ("putting_value").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_coinNum_coin = double.Parse (luatable.GetStr ("coinNum_coin").V.SValue ());

					StaticInfoAI.npc9_p.NPC9_Leve_minHP = double.Parse (luatable.GetStr ("mimHP").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_maxHP = double.Parse (luatable.GetStr ("maxHP").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_minspeed = double.Parse (luatable.GetStr ("minspeed").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_maxSpeed = double.Parse (luatable.GetStr ("maxspeed").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_acceleratedspeed = double.Parse (luatable.GetStr ("acceleratedspeed").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_font_destroy = double.Parse (luatable.GetStr ("destroy_font").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_buttom_destroy = double.Parse (luatable.GetStr ("destroy_buttom").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_lifeTime = double.Parse (luatable.GetStr ("lifeTime").V.SValue ());
					// Pops the level-3 table.
					Lua.Pop (1); // clear the stack
					break;
				// Level 4 repeats the reads against NPC9_Level_4_Paremeter.
				case 4:
					CallMethod (NPC9_Level_4_Paremeter);
					LuaObj_table = Lua.ToObject (1);
					luatable = (LuaTable)LuaObj_table;
					StaticInfoAI.npc9_p.NPC9_Leve_ID = int.Parse (luatable.GetStr ("id").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_Model = luatable.GetStr ("model").V.SValue ();
					StaticInfoAI.npc9_p.NPC9_Leve_oil_leakRate = double.Parse (luatable.GetStr ("oil_leakRate").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_speed = double.Parse (luatable.GetStr ("speed").V.SValue ());

					StaticInfoAI.npc9_p.NPC9_Leve_oilNum = double.Parse (luatable.GetStr ("oilNum").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_prop_ID = double.Parse (luatable.GetStr ("prop_ID").V.SValue ());

					StaticInfoAI.npc9_p.NPC9_Leve_detection = double.Parse (luatable.GetStr ("detection").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_speedchange = double.Parse (luatable.GetStr ("speedchange").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_puttingNUm_value = double.Parse (luatable.GetStr ("puttingNUm_value").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_putting_value = double.Parse (luatable.GetStr ("putting_value").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_coinNum_coin = double.Parse (luatable.GetStr ("coinNum_coin").V.SValue ());

					StaticInfoAI.npc9_p.NPC9_Leve_minHP = double.Parse (luatable.GetStr ("mimHP").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_maxHP = double.Parse (luatable.GetStr ("maxHP").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_minspeed = double.Parse (luatable.GetStr ("minspeed").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_maxSpeed = double.Parse (luatable.GetStr ("maxspeed").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_acceleratedspeed = double.Parse (luatable.GetStr ("acceleratedspeed").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_font_destroy = double.Parse (luatable.GetStr ("destroy_font").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_buttom_destroy = double.Parse (luatable.GetStr ("destroy_buttom").V.SValue ());
					StaticInfoAI.npc9_p.NPC9_Leve_lifeTime = double.Parse (luatable.GetStr ("lifeTime").V.SValue ());
					// Pops the level-4 table.
					Lua.Pop (1); // clear the stack
					break;
			
			}
		}
    }

    /// <summary>
    /// Fills StaticInfoAI.npc10_p on the first call that finds it null. Its table has one "model"
    /// key, oil values, suicide and explosion values, a second detection, road and prop counts, and
    /// the shared HP, speed, destroy and lifetime keys.
    /// </summary>
    public void LoadNPC10_Level(int i)
    {
        // First-load-wins guard, the same as the other NPC loaders.
        if (StaticInfoAI.npc10_p== null)
		{
			// Created before the switch, so an unhandled level blocks later loads with default
			// values.
			StaticInfoAI.npc10_p = new NPC10_parameter();
			switch (i)
			{
				case 1:
					// Calls the NPC10 level-1 function.
					CallMethod (NPC10_Level_1_Paremeter);
					LuaObj_table = Lua.ToObject (1);
					luatable = (LuaTable)LuaObj_table;
					StaticInfoAI.npc10_p.NPC10_Leve_ID = int.Parse (luatable.GetStr ("id").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_Model = luatable.GetStr ("model").V.SValue ();
					StaticInfoAI.npc10_p.NPC10_Leve_oil_leakRate = double.Parse (luatable.GetStr ("oil_leakRate").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_speed = double.Parse (luatable.GetStr ("speed").V.SValue ());

					StaticInfoAI.npc10_p.NPC10_Leve_detection_1 = double.Parse (luatable.GetStr ("detection_1").V.SValue ());
					// puttingTime, oil_beingTime and oil_slowdown are separate keys, each parsed
					// as a double.
					StaticInfoAI.npc10_p.NPC10_Leve_puttingTime = double.Parse (luatable.GetStr ("puttingTime").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_oil_beingTime = double.Parse (luatable.GetStr ("oil_beingTime").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_oil_slowdown = double.Parse (luatable.GetStr ("oil_slowdown").V.SValue ());
					// suicideRate, hurt_HP and explode_range are read as plain doubles, with no
					// range check here.
					StaticInfoAI.npc10_p.NPC10_Leve_suicideRate = double.Parse (luatable.GetStr ("suicideRate").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_hurt_HP = double.Parse (luatable.GetStr ("hurt_HP").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_explode_range = double.Parse (luatable.GetStr ("explode_range").V.SValue ());

					StaticInfoAI.npc10_p.NPC10_Leve_acceleratedRate = double.Parse (luatable.GetStr ("acceleratedRate").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_detection_2 = double.Parse (luatable.GetStr ("detection_2").V.SValue ());
					// The key "Road_num" is read here, while NPC6 and NPC7 read "RoadID" for their
					// road value.
					StaticInfoAI.npc10_p.NPC10_Leve_Road_num = double.Parse (luatable.GetStr ("Road_num").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_prop_num = double.Parse (luatable.GetStr ("prop_num").V.SValue ());

					StaticInfoAI.npc10_p.NPC10_Leve_minHP = double.Parse (luatable.GetStr ("mimHP").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_maxHP = double.Parse (luatable.GetStr ("maxHP").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_minspeed = double.Parse (luatable.GetStr ("minspeed").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_maxSpeed = double.Parse (luatable.GetStr ("maxspeed").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_acceleratedspeed = double.Parse (luatable.GetStr ("acceleratedspeed").V.SValue ());
					// destroy_font and destroy_buttom are the key spellings, as for NPC6 to NPC9.
					StaticInfoAI.npc10_p.NPC10_Leve_font_destroy = double.Parse (luatable.GetStr ("destroy_font").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_buttom_destroy = double.Parse (luatable.GetStr ("destroy_buttom").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_lifeTime = double.Parse (luatable.GetStr ("lifeTime").V.SValue ());
					// Pops the level-1 table.
					Lua.Pop (1); // clear the stack
					break;
				// Level 2 repeats the reads against NPC10_Level_2_Paremeter.
				case 2:
					CallMethod (NPC10_Level_2_Paremeter);
					LuaObj_table = Lua.ToObject (1);
					luatable = (LuaTable)LuaObj_table;
					StaticInfoAI.npc10_p.NPC10_Leve_ID = int.Parse (luatable.GetStr ("id").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_Model = luatable.GetStr ("model").V.SValue ();
					StaticInfoAI.npc10_p.NPC10_Leve_oil_leakRate = double.Parse (luatable.GetStr ("oil_leakRate").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_speed = double.Parse (luatable.GetStr ("speed").V.SValue ());

					StaticInfoAI.npc10_p.NPC10_Leve_detection_1 = double.Parse (luatable.GetStr ("detection_1").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_puttingTime = double.Parse (luatable.GetStr ("puttingTime").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_oil_beingTime = double.Parse (luatable.GetStr ("oil_beingTime").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_oil_slowdown = double.Parse (luatable.GetStr ("oil_slowdown").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_suicideRate = double.Parse (luatable.GetStr ("suicideRate").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_hurt_HP = double.Parse (luatable.GetStr ("hurt_HP").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_explode_range = double.Parse (luatable.GetStr ("explode_range").V.SValue ());

					StaticInfoAI.npc10_p.NPC10_Leve_acceleratedRate = double.Parse (luatable.GetStr ("acceleratedRate").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_detection_2 = double.Parse (luatable.GetStr ("detection_2").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_Road_num = double.Parse (luatable.GetStr ("Road_num").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_prop_num = double.Parse (luatable.GetStr ("prop_num").V.SValue ());

					StaticInfoAI.npc10_p.NPC10_Leve_minHP = double.Parse (luatable.GetStr ("mimHP").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_maxHP = double.Parse (luatable.GetStr ("maxHP").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_minspeed = double.Parse (luatable.GetStr ("minspeed").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_maxSpeed = double.Parse (luatable.GetStr ("maxspeed").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_acceleratedspeed = double.Parse (luatable.GetStr ("acceleratedspeed").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_font_destroy = double.Parse (luatable.GetStr ("destroy_font").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_buttom_destroy = double.Parse (luatable.GetStr ("destroy_buttom").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_lifeTime = double.Parse (luatable.GetStr ("lifeTime").V.SValue ());
					// Pops the level-2 table.
					Lua.Pop (1); // clear the stack
					break;
				// Level 3 repeats the reads against NPC10_Level_3_Paremeter.
				case 3:
					CallMethod (NPC10_Level_3_Paremeter);
					LuaObj_table = Lua.ToObject (1);
					luatable = (LuaTable)LuaObj_table;
					StaticInfoAI.npc10_p.NPC10_Leve_ID = int.Parse (luatable.GetStr ("id").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_Model = luatable.GetStr ("model").V.SValue ();
					StaticInfoAI.npc10_p.NPC10_Leve_oil_leakRate = double.Parse (luatable.GetStr ("oil_leakRate").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_speed = double.Parse (luatable.GetStr ("speed").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_detection_1 = double.Parse (luatable.GetStr ("detection_1").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_puttingTime = double.Parse (luatable.GetStr ("puttingTime").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_oil_beingTime = double.Parse (luatable.GetStr ("oil_beingTime").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_oil_slowdown = double.Parse (luatable.GetStr ("oil_slowdown").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_suicideRate = double.Parse (luatable.GetStr ("suicideRate").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_hurt_HP = double.Parse (luatable.GetStr ("hurt_HP").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_explode_range = double.Parse (luatable.GetStr ("explode_range").V.SValue ());

					StaticInfoAI.npc10_p.NPC10_Leve_acceleratedRate = double.Parse (luatable.GetStr ("acceleratedRate").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_detection_2 = double.Parse (luatable.GetStr ("detection_2").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_Road_num = double.Parse (luatable.GetStr ("Road_num").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_prop_num = double.Parse (luatable.GetStr ("prop_num").V.SValue ());

					StaticInfoAI.npc10_p.NPC10_Leve_minHP = double.Parse (luatable.GetStr ("mimHP").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_maxHP = double.Parse (luatable.GetStr ("maxHP").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_minspeed = double.Parse (luatable.GetStr ("minspeed").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_maxSpeed = double.Parse (luatable.GetStr ("maxspeed").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_acceleratedspeed = double.Parse (luatable.GetStr ("acceleratedspeed").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_font_destroy = double.Parse (luatable.GetStr ("destroy_font").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_buttom_destroy = double.Parse (luatable.GetStr ("destroy_buttom").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_lifeTime = double.Parse (luatable.GetStr ("lifeTime").V.SValue ());
					// Pops the level-3 table.
					Lua.Pop (1); // clear the stack
					break;
				// Level 4 repeats the reads against NPC10_Level_4_Paremeter.
				case 4:
					CallMethod (NPC10_Level_4_Paremeter);
					LuaObj_table = Lua.ToObject (1);
					luatable = (LuaTable)LuaObj_table;
					StaticInfoAI.npc10_p.NPC10_Leve_ID = int.Parse (luatable.GetStr ("id").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_Model = luatable.GetStr ("model").V.SValue ();
					StaticInfoAI.npc10_p.NPC10_Leve_oil_leakRate = double.Parse (luatable.GetStr ("oil_leakRate").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_speed = double.Parse (luatable.GetStr ("speed").V.SValue ());

					StaticInfoAI.npc10_p.NPC10_Leve_detection_1 = double.Parse (luatable.GetStr ("detection_1").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_puttingTime = double.Parse (luatable.GetStr ("puttingTime").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_oil_beingTime = double.Parse (luatable.GetStr ("oil_beingTime").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_oil_slowdown = double.Parse (luatable.GetStr ("oil_slowdown").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_suicideRate = double.Parse (luatable.GetStr ("suicideRate").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_hurt_HP = double.Parse (luatable.GetStr ("hurt_HP").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_explode_range = double.Parse (luatable.GetStr ("explode_range").V.SValue ());

					StaticInfoAI.npc10_p.NPC10_Leve_acceleratedRate = double.Parse (luatable.GetStr ("acceleratedRate").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_detection_2 = double.Parse (luatable.GetStr ("detection_2").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_Road_num = double.Parse (luatable.GetStr ("Road_num").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_prop_num = double.Parse (luatable.GetStr ("prop_num").V.SValue ());

					StaticInfoAI.npc10_p.NPC10_Leve_minHP = double.Parse (luatable.GetStr ("mimHP").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_maxHP = double.Parse (luatable.GetStr ("maxHP").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_minspeed = double.Parse (luatable.GetStr ("minspeed").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_maxSpeed = double.Parse (luatable.GetStr ("maxspeed").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_acceleratedspeed = double.Parse (luatable.GetStr ("acceleratedspeed").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_font_destroy = double.Parse (luatable.GetStr ("destroy_font").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_buttom_destroy = double.Parse (luatable.GetStr ("destroy_buttom").V.SValue ());
					StaticInfoAI.npc10_p.NPC10_Leve_lifeTime = double.Parse (luatable.GetStr ("lifeTime").V.SValue ());
					// Pops the level-4 table.
					Lua.Pop (1); // clear the stack
					break;

			}
		}
    }

    /// <summary>
    /// Unlike the NPC loaders, this method creates StaticInfoAI.npcplayer only if it is missing and
    /// then reloads on every call. A later level overwrites the earlier values. Example:
    /// NPCPlayer_Level(1) then NPCPlayer_Level(3) leaves the level-3 rates. A level outside 1 to 4
    /// changes nothing and keeps whatever was loaded before. This table has no id or model keys.
    /// </summary>
    public void NPCPlayer_Level(int i)
    {
        // Only the creation is guarded here. The switch below runs whether or not the object
        // already existed.
        if (StaticInfoAI.npcplayer == null)
        {
            // The object persists in the static field across calls, so fields the Lua table does
            // not set keep their earlier values.
            StaticInfoAI.npcplayer = new NPCPlayer_parameter();
        }

        // The switch sits outside the null check, which is why repeated calls reload.
        switch (i)
        {
            case 1:
                // Calls the NPCPlayer level-1 function. The result is read at index 1 on the
                // assumption that the stack was empty.
                CallMethod(NPCPlayer_Level_1_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                // The key is "attackfontRate", with "font", and it must be written the same way in
                // the script.
                StaticInfoAI.npcplayer.NPCPlayer_attackfontRate = double.Parse(luatable.GetStr("attackfontRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_attackbuttomRate = double.Parse(luatable.GetStr("attackbuttomRate").V.SValue());
                // The key here is "impactRate", while the NPC1 table uses "impacteRate".
                StaticInfoAI.npcplayer.NPCPlayer_impactRate = double.Parse(luatable.GetStr("impactRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                // The drop goods IDs and counts are parsed as doubles, including the ID values.
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsID1 = double.Parse(luatable.GetStr("drop_goodsID1").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsNum1 = double.Parse(luatable.GetStr("drop_goodsNum1").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsID2 = double.Parse(luatable.GetStr("drop_goodsID2").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsNum2 = double.Parse(luatable.GetStr("drop_goodsNum2").V.SValue());
                // drop_area and lifeTime are doubles parsed in the current culture.
                StaticInfoAI.npcplayer.NPCPlayer_drop_area = double.Parse(luatable.GetStr("drop_area").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                // cardID and cardNum are also parsed as doubles.
                StaticInfoAI.npcplayer.NPCPlayer_cardID = double.Parse(luatable.GetStr("cardID").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_cardNum = double.Parse(luatable.GetStr("cardNum").V.SValue());
                // Pops the level-1 table.
                Lua.Pop(1); // clear the stack
                break;
            // Level 2 overwrites all fourteen fields from NPCPlayer_Level_2_Paremeter.
            case 2:
                CallMethod(NPCPlayer_Level_2_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                StaticInfoAI.npcplayer.NPCPlayer_attackfontRate = double.Parse(luatable.GetStr("attackfontRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_attackbuttomRate = double.Parse(luatable.GetStr("attackbuttomRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_impactRate = double.Parse(luatable.GetStr("impactRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsID1 = double.Parse(luatable.GetStr("drop_goodsID1").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsNum1 = double.Parse(luatable.GetStr("drop_goodsNum1").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsID2 = double.Parse(luatable.GetStr("drop_goodsID2").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsNum2 = double.Parse(luatable.GetStr("drop_goodsNum2").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_area = double.Parse(luatable.GetStr("drop_area").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_cardID = double.Parse(luatable.GetStr("cardID").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_cardNum = double.Parse(luatable.GetStr("cardNum").V.SValue());
                // Pops the level-2 table.
                Lua.Pop(1); // clear the stack
                break;
            // Level 3 overwrites the same fields from NPCPlayer_Level_3_Paremeter.
            case 3:
                CallMethod(NPCPlayer_Level_3_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                StaticInfoAI.npcplayer.NPCPlayer_attackfontRate = double.Parse(luatable.GetStr("attackfontRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_attackbuttomRate = double.Parse(luatable.GetStr("attackbuttomRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_impactRate = double.Parse(luatable.GetStr("impactRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsID1 = double.Parse(luatable.GetStr("drop_goodsID1").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsNum1 = double.Parse(luatable.GetStr("drop_goodsNum1").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsID2 = double.Parse(luatable.GetStr("drop_goodsID2").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsNum2 = double.Parse(luatable.GetStr("drop_goodsNum2").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_area = double.Parse(luatable.GetStr("drop_area").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_cardID = double.Parse(luatable.GetStr("cardID").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_cardNum = double.Parse(luatable.GetStr("cardNum").V.SValue());
                // Pops the level-3 table.
                Lua.Pop(1); // clear the stack
                break;
            // Level 4 overwrites the same fields from NPCPlayer_Level_4_Paremeter.
            case 4:
                CallMethod(NPCPlayer_Level_4_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                StaticInfoAI.npcplayer.NPCPlayer_attackfontRate = double.Parse(luatable.GetStr("attackfontRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_attackbuttomRate = double.Parse(luatable.GetStr("attackbuttomRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_impactRate = double.Parse(luatable.GetStr("impactRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsID1 = double.Parse(luatable.GetStr("drop_goodsID1").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsNum1 = double.Parse(luatable.GetStr("drop_goodsNum1").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsID2 = double.Parse(luatable.GetStr("drop_goodsID2").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_goodsNum2 = double.Parse(luatable.GetStr("drop_goodsNum2").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_drop_area = double.Parse(luatable.GetStr("drop_area").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_lifeTime = double.Parse(luatable.GetStr("lifeTime").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_cardID = double.Parse(luatable.GetStr("cardID").V.SValue());
                StaticInfoAI.npcplayer.NPCPlayer_cardNum = double.Parse(luatable.GetStr("cardNum").V.SValue());
                // Pops the level-4 table.
                Lua.Pop(1); // clear the stack
                break;
        }
    }
    /// <summary>
    /// Creates StaticInfoAI.npcdifficulty if needed and, on every call, replaces its four AILevel
    /// values with those returned by the difficulty function for level i. A level outside 1 to 4
    /// leaves the previous values unchanged.
    /// </summary>
    public void NPCDifficulty_Level(int i)
    {
        // Guards only the creation. Repeated calls reload the values.
        if (StaticInfoAI.npcdifficulty == null)
        {
            StaticInfoAI.npcdifficulty = new NPCDifficulty_parameter();
        }

        // Cases 1 to 4 map to Difficulty_level_1 to Difficulty_level_4. No other value is handled.
        switch (i)
        {
            case 1:
                // Calls the difficulty-1 function, which must return a table with the keys
                // AILevel_1 to AILevel_4.
                CallMethod(Difficulty_level_1_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                // Each AILevel value is parsed as a double, even if the script stores whole
                // numbers.
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_1 = double.Parse(luatable.GetStr("AILevel_1").V.SValue());
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_2 = double.Parse(luatable.GetStr("AILevel_2").V.SValue());
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_3 = double.Parse(luatable.GetStr("AILevel_3").V.SValue());
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_4 = double.Parse(luatable.GetStr("AILevel_4").V.SValue());
                // Pops the difficulty-1 table.
                Lua.Pop(1); // clear the stack
                break;
            // Difficulty 2 overwrites the same four fields.
            case 2:
                CallMethod(Difficulty_level_2_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_1 = double.Parse(luatable.GetStr("AILevel_1").V.SValue());
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_2 = double.Parse(luatable.GetStr("AILevel_2").V.SValue());
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_3 = double.Parse(luatable.GetStr("AILevel_3").V.SValue());
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_4 = double.Parse(luatable.GetStr("AILevel_4").V.SValue());
                // Pops the difficulty-2 table.
                Lua.Pop(1); // clear the stack
                break;
            // Difficulty 3 overwrites the same four fields.
            case 3:
                CallMethod(Difficulty_level_3_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_1 = double.Parse(luatable.GetStr("AILevel_1").V.SValue());
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_2 = double.Parse(luatable.GetStr("AILevel_2").V.SValue());
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_3 = double.Parse(luatable.GetStr("AILevel_3").V.SValue());
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_4 = double.Parse(luatable.GetStr("AILevel_4").V.SValue());
                // Pops the difficulty-3 table.
                Lua.Pop(1); // clear the stack
                break;
            // Difficulty 4 overwrites the same four fields.
            case 4:
                CallMethod(Difficulty_level_4_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_1 = double.Parse(luatable.GetStr("AILevel_1").V.SValue());
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_2 = double.Parse(luatable.GetStr("AILevel_2").V.SValue());
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_3 = double.Parse(luatable.GetStr("AILevel_3").V.SValue());
                StaticInfoAI.npcdifficulty.NPCDifficulty_AILevel_4 = double.Parse(luatable.GetStr("AILevel_4").V.SValue());
                // Pops the difficulty-4 table.
                Lua.Pop(1); // clear the stack
                break;
        }
    }

    /// <summary>
    /// Creates StaticInfoAI.aidetetion_OL if needed, then on every call re-runs the single
    /// AIdetection function and overwrites the detection, distance and cooldown values. There is no
    /// switch: this one reference is the only source.
    /// </summary>
    public void AIdetection_OL(int i)
    {
        // The field name on StaticInfoAI is spelled aidetetion_OL, and that spelling has to be
        // used when reading it elsewhere.
        if (StaticInfoAI.aidetetion_OL == null)
        {
            // Created once and then reused, so each call refreshes the same object.
            StaticInfoAI.aidetetion_OL = new AIdetection_OL_parameter();
        }

        {
            // Calls the single function registered from "AIdetection_OL_Paremeter" in Start.
            CallMethod(AIdetection_OL_Paremeter);
            // Reads the result at index 1, on the assumption that nothing else was left on the
            // stack.
            LuaObj_table = Lua.ToObject(1);
            luatable = (LuaTable)LuaObj_table;
            StaticInfoAI.aidetetion_OL.attackdistance = double.Parse(luatable.GetStr("attackdistance").V.SValue());
            StaticInfoAI.aidetetion_OL.attackCD = double.Parse(luatable.GetStr("attackCD").V.SValue());
            // The Lua key "impactdistance" fills the field impactededistance.
            StaticInfoAI.aidetetion_OL.impactededistance = double.Parse(luatable.GetStr("impactdistance").V.SValue());
            // The key "impactContinueTiem" is spelled the same on both sides.
            StaticInfoAI.aidetetion_OL.impactContinueTiem = double.Parse(luatable.GetStr("impactContinueTiem").V.SValue());
            StaticInfoAI.aidetetion_OL.player_dangerHP = double.Parse(luatable.GetStr("player_dangerHP").V.SValue());
            StaticInfoAI.aidetetion_OL.impactRate_change = double.Parse(luatable.GetStr("impactRate_change").V.SValue());
            StaticInfoAI.aidetetion_OL.n2odetection = double.Parse(luatable.GetStr("n2odetection").V.SValue());
            StaticInfoAI.aidetetion_OL.n2oCD = double.Parse(luatable.GetStr("n2oCD").V.SValue());
            // The key is "dodgededistance", and it must match the script exactly.
            StaticInfoAI.aidetetion_OL.dodgededistance = double.Parse(luatable.GetStr("dodgededistance").V.SValue());
            // overtrackdistance_1 and overtrackdistance_2 are separate keys, parsed independently.
            StaticInfoAI.aidetetion_OL.overtrackdistance_1 = double.Parse(luatable.GetStr("overtrackdistance_1").V.SValue());
            StaticInfoAI.aidetetion_OL.overtrackdistance_2 = double.Parse(luatable.GetStr("overtrackdistance_2").V.SValue());
            StaticInfoAI.aidetetion_OL.overtracktime = double.Parse(luatable.GetStr("overtracktime").V.SValue());
            // alldetectionCD is one more cooldown double, parsed like the rest.
            StaticInfoAI.aidetetion_OL.alldetectionCD = double.Parse(luatable.GetStr("alldetectionCD").V.SValue());

            // changeRoad1_area, changeRoad2_area and changeRoadCD are the lane-change values.
            StaticInfoAI.aidetetion_OL.changeRoad1_area = double.Parse(luatable.GetStr("changeRoad1_area").V.SValue());
            StaticInfoAI.aidetetion_OL.changeRoad2_area = double.Parse(luatable.GetStr("changeRoad2_area").V.SValue());
            StaticInfoAI.aidetetion_OL.changeRoadCD = double.Parse(luatable.GetStr("changeRoadCD").V.SValue());
            // The keys "kenout" and "keninside" are read as they stand, with no derived meaning in
            // this code.
            StaticInfoAI.aidetetion_OL.kenout = double.Parse(luatable.GetStr("kenout").V.SValue());
            StaticInfoAI.aidetetion_OL.keninside = double.Parse(luatable.GetStr("keninside").V.SValue());
            // Pops the table, so the next loader again finds an empty stack.
            Lua.Pop(1); // clear the stack
        }
    }

    /// <summary>
    /// Creates StaticInfoAI.npcol if needed and, on every call, overwrites five rates with those
    /// from one of the seven AILevel_OL functions chosen by i. Levels outside 1 to 7 leave the last
    /// loaded values. Example: AILevel_OL(7) then AILevel_OL(9) keeps the level-7 rates.
    /// </summary>
    public void AILevel_OL(int i)
    {
        // Guards creation only. The switch below always runs.
        if (StaticInfoAI.npcol == null)
        {
            StaticInfoAI.npcol = new NPCOL_parameter();
        }

        // Seven cases, one for each AILevel_OL reference registered in Start.
        switch (i)
        {
            case 1:
                // Calls the level-1 function. Its table must contain impactRate, dodgeRate,
                // attackRate, overtrackRate and n2oRate.
                CallMethod(AILevel_OL1_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                // The key is "impactRate", not the "impacteRate" that the NPC1 table uses.
                StaticInfoAI.npcol.impactRate = double.Parse(luatable.GetStr("impactRate").V.SValue());
                StaticInfoAI.npcol.dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                StaticInfoAI.npcol.attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                StaticInfoAI.npcol.overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                StaticInfoAI.npcol.n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                // Pops the level-1 table.
                Lua.Pop(1); // clear the stack
                break;
            // Level 2 overwrites the same five rates.
            case 2:
                CallMethod(AILevel_OL2_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                StaticInfoAI.npcol.impactRate = double.Parse(luatable.GetStr("impactRate").V.SValue());
                StaticInfoAI.npcol.dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                StaticInfoAI.npcol.attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                StaticInfoAI.npcol.overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                StaticInfoAI.npcol.n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                // Pops the level-2 table.
                Lua.Pop(1); // clear the stack
                break;
            // Level 3 overwrites the same five rates.
            case 3:
                CallMethod(AILevel_OL3_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                StaticInfoAI.npcol.impactRate = double.Parse(luatable.GetStr("impactRate").V.SValue());
                StaticInfoAI.npcol.dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                StaticInfoAI.npcol.attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                StaticInfoAI.npcol.overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                StaticInfoAI.npcol.n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                // Pops the level-3 table.
                Lua.Pop(1); // clear the stack
                break;
            // Level 4 overwrites the same five rates.
            case 4:
                CallMethod(AILevel_OL4_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                StaticInfoAI.npcol.impactRate = double.Parse(luatable.GetStr("impactRate").V.SValue());
                StaticInfoAI.npcol.dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                StaticInfoAI.npcol.attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                StaticInfoAI.npcol.overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                StaticInfoAI.npcol.n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                // Pops the level-4 table.
                Lua.Pop(1); // clear the stack
                break;
            // Level 5 overwrites the same five rates.
            case 5:
                CallMethod(AILevel_OL5_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                StaticInfoAI.npcol.impactRate = double.Parse(luatable.GetStr("impactRate").V.SValue());
                StaticInfoAI.npcol.dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                StaticInfoAI.npcol.attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                StaticInfoAI.npcol.overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                StaticInfoAI.npcol.n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                // Pops the level-5 table.
                Lua.Pop(1); // clear the stack
                break;
            // Level 6 overwrites the same five rates.
            case 6:
                CallMethod(AILevel_OL6_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                StaticInfoAI.npcol.impactRate = double.Parse(luatable.GetStr("impactRate").V.SValue());
                StaticInfoAI.npcol.dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                StaticInfoAI.npcol.attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                StaticInfoAI.npcol.overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                StaticInfoAI.npcol.n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                // Pops the level-6 table.
                Lua.Pop(1); // clear the stack
                break;
            // Level 7 is the highest handled value, backed by AILevel_OL7_Paremeter.
            case 7:
                CallMethod(AILevel_OL7_Paremeter);
                LuaObj_table = Lua.ToObject(1);
                luatable = (LuaTable)LuaObj_table;
                StaticInfoAI.npcol.impactRate = double.Parse(luatable.GetStr("impactRate").V.SValue());
                StaticInfoAI.npcol.dodgeRate = double.Parse(luatable.GetStr("dodgeRate").V.SValue());
                StaticInfoAI.npcol.attackRate = double.Parse(luatable.GetStr("attackRate").V.SValue());
                StaticInfoAI.npcol.overtrackRate = double.Parse(luatable.GetStr("overtrackRate").V.SValue());
                StaticInfoAI.npcol.n2oRate = double.Parse(luatable.GetStr("n2oRate").V.SValue());
                // Pops the level-7 table and leaves the stack empty.
                Lua.Pop(1); // clear the stack
                break;
        }
    }
    #endregion
}

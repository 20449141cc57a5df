/*
 * Holds the record types for NPC avatars, per-level drama entries, copywriting and gameplay
 * guides, along with static lookups over them. Each getter wraps a list from StaticInfo in a
 * container that is built on first access and then cached, so StaticInfo must be filled before the
 * first lookup. The Find methods scan linearly, return the first match, and return null when
 * nothing matches.
 */
using System.Collections.Generic;

using UnityEngine;

public class DIALOGUENPCCONFIG
{
	public int id;

	public string name;

	public string spriteName;

	public int sex;

	public int vipLevel;	

	public bool isDefault;		
}
public class PASSDRAMACONFIG
{
	public string OtherID;

	public int FrontPlayer;

	public int FrontNPC;

	public int FrontOrder;

	public int SucceedPlayer;
	
	public int SucceedNPC;

	public int SucceedOrder;

	public int FailurePlayer;
	
	public int FailureNPC;

	public int FailureOrder;
}
public class COPYWRITINGCONFIG
{
	public int ID;

	public int NPCID;

	public List<string> Content;

	public int Side;

	public List<float> Position;
}
/************************************************************************/
/* 游戏玩法介绍                                                                     */
/************************************************************************/
public class GameplayGuide : MonoBehaviour
{
    public List<GameplayGuideItem> gameplayGuide;
    
}
public class GameplayGuideItem
{
	public int id;
	
	public string content;
	
	public string playingMethod;
}

public class NPCProperty
{
	public List<DIALOGUENPCCONFIG> modelUserAvatar;
}
public class PassDrama
{
	public List<PASSDRAMACONFIG> CustomsPassDrama;
}
public class Copywriting
{
	public List<COPYWRITINGCONFIG> DramaCopywriting;
}
public class DialogueStatic
{
	static NPCProperty listNPCProperty;

	static PassDrama listPassDrama;

	static Copywriting listCopyWriting;

    static GameplayGuide listPlayGuide;

    public static GameplayGuide GetGamePlayGuide
    {           
        get
        {
            // Only the first call builds the wrapper. Later calls return the same object, which
            // keeps whichever list reference StaticInfo held at that moment.
            if (listPlayGuide == null)
            {
                listPlayGuide = new GameplayGuide();   
                listPlayGuide.gameplayGuide = StaticInfo.gameplayGuide;
            }
            return listPlayGuide;
        }
    }

	public static NPCProperty GetNpcProperty
	{		
		get
		{
			if(listNPCProperty == null)
			{		
				listNPCProperty = new NPCProperty();
				listNPCProperty.modelUserAvatar=StaticInfo.modelUserAvatar;
			}
			return listNPCProperty;
		}
	}

    public static string FindPlayGuideContent(int i)
    {	
        foreach(var item in GetGamePlayGuide.gameplayGuide)
        {
            if (item.id == i)
                return item.content;
        }    
        // Returns null when no guide has this id, so callers must handle a missing entry.
        return null;
    }
	
	/// <summary>
	/// Returns the id of the first avatar marked as default for the given sex. If none is marked,
	/// it falls back to 1 when sex is 1 and to 3 for any other value; for example, sex 2 gives 3.
	/// </summary>
	public static int GetDefaultAvatar(int sex)    
	{   
		foreach(var item in GetNpcProperty.modelUserAvatar)
		{
			if(item.sex == sex && item.isDefault)
				return item.id;
		}    
        return sex == 1 ? 1 : 3;
	}
	
	public enum GameState 
	{
		gameFront = 0,
		gameSucceed = 1,
		gameFailure = 2
	}

	
	public static PassDrama GetPassDrama
	{
		get
		{
			if(listPassDrama == null)
			{
				listPassDrama = new PassDrama();
				listPassDrama.CustomsPassDrama=StaticInfo.CustomsPassDrama;
			}
			return listPassDrama;
		}
	}
	
	public static Copywriting GetCopyWriting
	{
		get
		{
			if(listCopyWriting == null)
			{
				listCopyWriting = new Copywriting();
				listCopyWriting.DramaCopywriting=StaticInfo.DramaCopywriting;
			}
			return listCopyWriting;
		}
	}


	
	/// <summary>
	/// Matches the level string against OtherID with ordinal string equality, so case and spacing
	/// must agree exactly.
	/// </summary>
	public static PASSDRAMACONFIG FindPassDrama(string  level)
	{
		
		foreach(var item in GetPassDrama.CustomsPassDrama)
		{

			if(level == item.OtherID)
				return item;
		}    
		
		return null;
	}
	
	public static COPYWRITINGCONFIG FindCopyWriting(int copyWritingId)
	{		
		foreach(var item in GetCopyWriting.DramaCopywriting)
		{
            if (item.ID == copyWritingId)
                return item;
		}    
		return null;
	}
	public static DIALOGUENPCCONFIG FindDialogueNpc(int npcId)
	{		
		foreach(var item in GetNpcProperty.modelUserAvatar)
		{
			if(item.id == npcId)
				return item;
		}    
		return null;
	}
}

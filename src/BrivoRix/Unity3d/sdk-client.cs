/*
 * Holds the key strings and integer codes for an SDK's settings, user info, callbacks and check
 * states, plus a product record and a static order request. `OrderApply.apply` sends three form
 * fields, uid, goods_name and price, in a POST body. It also joins them into a query-style string
 * and puts that between the method, a timestamp and the request path. It signs the result with
 * HMAC-SHA1 and sends the signature and timestamp as headers. It blocks until the request
 * finishes, then returns a `Payment` holding either the parsed order id or the request error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using UnityEngine;
using LitJson;

namespace BrivoRix.Unity3d
{
	/// <summary>
	/// String constants here are key names or fixed values; the int groups that follow some keys
	/// hold codes, e.g. `SCR_ORIENTATION` with the `E_SO_*` values.
	/// </summary>
	public class ConstProp
	{
		public const string
			SDK_NAME				= "SDK_NAME",
			CPID					= "CPID",
			MERUHANT_ID				= "MERUHANT_ID",
			APP_URL_SCHEME			= "APP_URL_SCHEME",
			APP_NAME				= "APP_NAME",
			APPID					= "APPID",
			APP_KEY					= "APP_KEY",
			APP_SECRET				= "APP_SECRET",
			SERVER_ID				= "SERVER_ID",
			
			SCR_ORIENTATION			= "SCR_ORIENTATION";
		/// <summary>
		/// 1, 2 and 4 are distinct bits, so a combination such as 1|2 = 3 cannot equal any single
		/// value.
		/// </summary>
		public const int
			E_SO_PORTRAIT			= 1,
			E_SO_LANDSCAPE			= 2,
			E_SO_AUTO				= 4;

		public const string
			PAY_CB_URL				= "PAY_CB_URL",
			PAY_CB_URL_DEBUG		= "PAY_CB_URL_DEBUG"
				;
		
		public const string
			SDK_UPDATE_CHECK_STRICT	= "SDK_UPDATE_CHECK_STRICT",
		
			LOGIN_STAT				= "LOGIN_STAT";
		public const int
			E_LS_NOT_LOGIN			= 0,
			E_LS_LOGIN_OK			= 1;
			
		public const string
			S_NOT_LOGIN_SESSION		= "not_login",
			
			INVALID_DEVICE_ID		= "unknown_device";
		public const float
			C_MAX_PRICE				= 10000f;
			
		/// <summary>
		/// The first two are uid values, not key names, and the rest are key names; `UID` and
		/// `FULL_UID` use the text "UIN" and "FULL_UIN", so match by value, not by constant name.
		/// </summary>
		public const string
			INVALID_UID				= "",
			PSEUDO_UID				= "0",
			UID						= "UIN",
			FULL_UID				= "FULL_UIN",
			DEVICE_ID				= "DEVICE_ID",
			USR_NAME				= "USR_NAME",	
			SESSION					= "SESSION",	
	
			GAME_UID				= "GAME_UID",
			GAME_NAME				= "GAME_NAME";

		/// <summary>
		/// The first five values begin with "FEATURE_" rather than "MODE_", so text lookups must
		/// use these values, not the constant names.
		/// </summary>
		public const string
			MODE_HAS_LOGOUT						= "FEATURE_HAS_LOGOUT",
			MODE_HAS_MANAGER					= "FEATURE_HAS_MANAGER",
			MODE_HAS_PAUSE_VIEW					= "FEATURE_HAS_PAUSE_VIEW",
			MODE_NEED_UNITED_LOGIN				= "FEATURE_NEED_UNITED_LOGIN",
			MODE_EXIT_VIEW						= "FEATURE_EXIT_VIEW",
			MODE_HAS_GUEST						= "MODE_HAS_GUEST",
			MODE_USE_IAP						= "MODE_USE_IAP";
			
		public const string
			GAME_ENGINE				= "GAME_ENGINE";
		public const int
			ENGINE_COCOS			= 0,
			ENGINE_UNITY3D			= 1,
			ENGINE_NEOX				= 2;
			
		public const string
			ENABLE_EXLOGIN_GUEST	= "ENABLE_EXLOGIN_GUEST",
			ENABLE_EXLOGIN_WEIBO	= "ENABLE_EXLOGIN_WEIBO";
		
		public const string
			USERINFO_UID			= "USERINFO_UID",
			USERINFO_NAME			= "USERINFO_NAME",
			
			USERINFO_GRADE			= "USERINFO_GRADE",
			USERINFO_HOSTID			= "USERINFO_HOSTID",
			USERINFO_HOSTNAME		= "USERINFO_HOSTNAME",
			USERINFO_BALANCE		= "USERINFO_BALANCE",
			USERINFO_VIP			= "USERINFO_VIP",
			USERINFO_ORG			= "USERINFO_ORG",
			USERINFO_DATATYPE		= "USERINFO_DATATYPE";
		
		public const string
			IS_ANTI_ADDICTION		= "IS_ANTI_ADDICTION";
		
		public const string
			FORUM_URL				= "FORUM_URL",
			FORUM_TITLE				= "FORUM_TITLE";
			
		public const string
			ORIGIN_GUEST_UID		= "ORIGIN_GUEST_UID";
			
		public const string
			CURRENCY				= "currency",
			RATE					= "rate",
			APP_DATA				= "app_data",
			SPLASH_COLOR			= "splash_color";

		public const string
			FLOAT_BTN_POS						= "FLOAT_BTN_POS";
		public const int
			FLOAT_BTN_POS_LEFT_TOP 				= 1,
			FLOAT_BTN_POS_LEFT_CENTER 			= 2,			
			FLOAT_BTN_POS_LEFT_BOTTOM			= 3,			
			FLOAT_BTN_POS_RIGHT_TOP				= 4,			
			FLOAT_BTN_POS_RIGHT_CENTER			= 5,		
			FLOAT_BTN_POS_RIGHT_BOTTOM			= 6,			
			FLOAT_BTN_POS_CENTER_TOP			= 7,			
			FLOAT_BTN_POS_CENTER_BOTTOM			= 8
			;
		
		public const string
			QUERY_RANK_LIMIT				= "QUERY_RANK_LIMIT";
		
		public const string
			PAYTYPE							= "PAYTYPE",
			PAYCODE							= "PAYCODE"
			
			;
			
		public const string
			GAME_INNER_SWITCH_USER			= "GAME_INNER_SWITCH_USER";
		
		public const string
			CPCODE							= "CPCODE";
		
		public const string
			CREATE_ROLE						= "CREATE_ROLE";
		
		public const int
			AUTH_UNLOGIN					= 0,
			AUTH_NATIVE						= 1,
			AUTH_GUEST						= 2,
			AUTH_WEIBO						= 3;
		
		/// <summary>
		/// Each value is the exact callback name; the logout value begins with a lowercase "o",
		/// unlike the others, and an ordinal comparison will not match "OnLogoutDone".
		/// </summary>
		public const string
			CALLBACKTYPE_OnFinishInit					= "OnFinishInit",
			CALLBACKTYPE_OnLoginDone                    = "OnLoginDone",
			CALLBACKTYPE_OnLogoutDone					= "onLogoutDone",
			CALLBACKTYPE_OnLeaveSdk						= "OnLeaveSdk",
			CALLBACKTYPE_OnOrderCheck					= "OnOrderCheck",
			CALLBACKTYPE_OnContinue						= "OnContinue",
			CALLBACKTYPE_OnExitView						= "OnExitView",
			CALLBACKTYPE_OnQueryFriendList				= "OnQueryFriendList",
			CALLBACKTYPE_OnQueryAvailablesInvitees		= "OnQueryAvailablesInvitees",
			CALLBACKTYPE_OnQueryMyAccount				= "OnQueryMyAccount",
			CALLBACKTYPE_OnApplyFriend					= "OnApplyFriend",
			CALLBACKTYPE_OnIsDarenUpdated				= "OnIsDarenUpdated",
			CALLBACKTYPE_OnQueryRank					= "OnQueryRank"
			;
		
		
		/// <summary>
		/// Numbered in sequence: preparing, then the SDK check (checking, ok, error), then the GS
		/// check in the same three steps.
		/// </summary>
		public const int
            S_PREPARING                      = 0,
			S_SDK_CHECKING					 = 1,
			S_SDK_CHECK_OK					 = 2,
			S_SDK_CHECK_ERR					 = 3,
			S_GS_CHECKING					 = 4,
			S_GS_CHECK_OK					 = 5,
			S_GS_CHECK_ERR					 = 6
			;
		
		public const string
			SDK_ZENVALOR						  = "zenvalor",
			SDK_YIXIN						  = "yixin"
			;
		
		
	}
	
	public class NtProduct
	{
		public string 
			id,
			name;
		public float
			price;
		public int
			eRatio;
		
		public Dictionary<string,string>
			sdkPids;
		
		public string
			payChannel;
		
		/// <summary>
		/// `sdkPids` and `payChannel` stay null here, so readers of either must handle null.
		/// </summary>
		public NtProduct( string pId ,
						 	string pName ,
						 	float	pPrice ,
							int		_eRatio)
		{
			id		= pId;
			name	= pName;
			price	= pPrice;
			eRatio	= _eRatio;
		}
		
		/// <summary>
		/// Stores the caller's dictionary reference itself, so later changes the caller makes to it
		/// show here; `payChannel` is still left null.
		/// </summary>
		public NtProduct( string pId ,
						 	string pName ,
						 	float	pPrice ,
							int		_eRatio,
						 	Dictionary<string,string>	_sdkPids)
		{
			id		= pId;
			name	= pName;
			price	= pPrice;
			eRatio	= _eRatio;
			sdkPids	= _sdkPids;
		}
	}
	
	public class OrderApply: MonoBehaviour{

       private	static	readonly	string	GameId	= "YOUR_GAME_ID";
       private	static	readonly	string	ApiKey	= "YOUR_API_KEY";
		
		/// <summary>
		/// Built once when the type initialises; the same path is repeated in the string signed in
		/// `apply`, so both must change together.
		/// </summary>
		private	static	readonly	string	ApplyOrderUrl	= "https://service.mkey.163.com/mpay_sandbox/games/" + GameId + "/orders";
		
	   /// <summary>
	   /// Key and input are both UTF-8 encoded; the result is the 20-byte HMAC-SHA1 digest of the
	   /// input.
	   /// </summary>
	   private static byte[] HmacSha1Sign(string key, string input){
			HMACSHA1	lHmac = new HMACSHA1(System.Text.Encoding.GetEncoding("utf-8").GetBytes(key));    
			byte[] signData = System.Text.Encoding.GetEncoding("utf-8").GetBytes(input);    
	        MemoryStream stream = new MemoryStream(signData);   
			return lHmac.ComputeHash(stream); ;    
		}
		
		/// <summary>
		/// Whole seconds since the Unix epoch in UTC; the fraction is dropped by the int cast, e.g.
		/// 1.9 s after the epoch gives 1.
		/// </summary>
		private	static	int	CurrentTimestamp(){
			return ((int)(DateTime.Now.ToUniversalTime() - new System.DateTime(1970,1,1)).TotalSeconds);
		}
		
		public static	Payment	apply (string uid, string goods_name, string price){
			
			// The form carries the body actually sent, and the dictionary below rebuilds the same
			// three fields only to build the string that is signed.
			WWWForm	lParamsForm = new WWWForm ();
	        lParamsForm.AddField("uid", uid);
			lParamsForm.AddField("goods_name", goods_name);
			lParamsForm.AddField("price", price);
			
			Dictionary<string,string> dict = new Dictionary<string,string>();
			dict.Add("uid",uid);
			dict.Add("goods_name",goods_name);
			dict.Add("price",price);
			
			// Joins the pairs without URL escaping, in the dictionary's enumeration order, e.g.
			// uid "42", goods_name "gem", price "6" gives "uid=42&goods_name=gem&price=6".
			StringBuilder dataBuilder = new StringBuilder();    
	        int index = 0;    
	        foreach (string key in dict.Keys)    
	        {    
	            if (index > 0){    
	            	dataBuilder.AppendFormat("&{0}={1}",key,dict[key]);    
	            }else{    
	            	dataBuilder.AppendFormat("{0}={1}",key,dict[key]);    
	            }    
	            index++;    
	        }
			
			// Read once so that the signed string and the X-Mpay-Timestamp header carry the same
			// value; two separate reads could differ by a second.
			int	cTimestamp		= CurrentTimestamp();
			
			// Line-separated: method, timestamp, joined fields, then the request path.
			var	preSignRawStr	= "POST\n" + cTimestamp + '\n' + dataBuilder.ToString() + "\n/mpay_sandbox/games/" + GameId + "/orders"; 
			
			// Base64 of the 20-byte digest, so always 28 characters.
			string	sign		= System.Convert.ToBase64String(HmacSha1Sign(ApiKey,preSignRawStr));
			
			Hashtable	headers = new Hashtable();
			headers.Add("Conent-Type","application/x-www-form-urlencoded; charset=utf-8");
			headers.Add("Authorization","MPAY :" + sign);
			headers.Add("X-Mpay-Timestamp",""+cTimestamp);
			
			// Passing form data makes this a POST with the given headers.
			WWW	www = new WWW(ApplyOrderUrl,lParamsForm.data,headers);
			
			// Spins until the request completes, so apply only returns with a finished response.
			while (!www.isDone) {}
			
			Payment	pay = new Payment();
			
			// On success the body must be JSON with an "order" object whose "id" is a string; that
			// id becomes `order_id`.
			if (www.error == null) {
				
				string		responseText	= www.text;
				JsonData	responseJson	= JsonMapper.ToObject(responseText);
				JsonData	orderJson		= responseJson["order"];
				pay.success		= true;
				pay.order_id	= (string)orderJson["id"];
				
			} else {
				
				pay.success		= false;
				pay.error_msg	= www.error;
				
			}
			
			return pay;
			
		}
	}
	
	/// <summary>
	/// On success `order_id` is set and `error_msg` stays null; on failure `error_msg` holds the
	/// request error and `order_id` stays null.
	/// </summary>
	public class Payment {
		
		public bool success;
		
		public string order_id;
	
		public string error_msg;
	}
}

/*
 * Proxy that holds a UserInfoVO as its data. SetUserInfoProxy stores it, and SourceData reads it
 * back, null when unset or of another type. It never sets IsDone.
 */
using LitJson;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class UserInfoProxy : MonoProxy
{

    #region Constructors

    public new const string NAME = "UserInfoProxy";

    public UserInfoProxy():base(NAME, null)
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
    }

    public override void OnRemove()
    {
        base.OnRemove();
    }

    #endregion

    public void SetUserInfoProxy(UserInfoVO userinfovo)
    {
        Data = userinfovo;
    }

    public UserInfoVO SourceData
    {
        get
        {
            return Data as UserInfoVO;
        }
    }

}

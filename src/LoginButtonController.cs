/*
 * Passes each UI button press to the matching handler on the LoginController found on Root, then
 * plays UI effect 49. script is assigned only in Start, so the button methods need Start to have
 * run and Root to carry a LoginController.
 */
using UnityEngine;

public class LoginButtonController : MonoBehaviour {

public GameObject Root;
LoginController script ;

	// Use this for initialization
	void Start () {
       // GetComponent returns null when Root has no LoginController, and each button method then
       // throws NullReferenceException when it calls through script.
       script = Root.GetComponent<LoginController>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Login()
    {
        script.ButtonLogin();
		StaticInfo.UIMusicSource.PlayEffect(49);
    }
    public void Register()
    {
        script.ButtonRegister();
		StaticInfo.UIMusicSource.PlayEffect(49);
    }

    public void GetBackPwd()
    {
        script.ButtonGetBackPwd();
		StaticInfo.UIMusicSource.PlayEffect(49);
    }

    public void RegisterOk()
    {
        script.ButtonRegsiterOK();
		StaticInfo.UIMusicSource.PlayEffect(49);
    }
    public void RegisterReturn()
    {
        script.ButtonRegisterReturn();
		StaticInfo.UIMusicSource.PlayEffect(49);
    }
    public void RegisterModify()
    {
        script.ButtonRegisterModify();
		StaticInfo.UIMusicSource.PlayEffect(49);
    }
    public void GetBackPwdReturn()
    {
        script.ButtonGetBackPwdReturn();
		StaticInfo.UIMusicSource.PlayEffect(49);
    }
    public void GetBackPwdOK()
    {
        script.ButtonGetBackPwdOK();
		StaticInfo.UIMusicSource.PlayEffect(49);
    }
}

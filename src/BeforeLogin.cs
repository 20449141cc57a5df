using UnityEngine;

namespace HighYield
{
    /// <summary>
    /// Login button ("Button-login") side of the input checks: DealwithCheckLogin shows a check's
    /// tip and locks the button; when the tip is confirmed (TipManager) the button is unlocked and
    /// the methods queued with AfterCheckLoginAddMethod run once.
    /// </summary>
    public class BeforeLogin : MonoBehaviour
    {
        public delegate void AfterCheckLoginMethod();

        private static AfterCheckLoginMethod afterCheckLogin;

        private GameObject showtip;

        void Start()
        {
            showtip = GameObject.Find("ShowTip");
        }

        public static void AfterCheckLoginAddMethod(AfterCheckLoginMethod method)
        {
            afterCheckLogin += method;
        }

        void AfterCheckLoginClear()
        {
            afterCheckLogin = null;
        }

        void AfterCheckLoginInvoke()
        {
            AfterCheckLoginMethod method = afterCheckLogin;
            afterCheckLogin = null;
            if (method != null)
            {
                method();
            }
        }

        void DealwithCheckLogin(string tip)
        {
            showtip.SetActive(true);
            showtip.GetComponentInChildren<UILabel>().text = tip;
            BoxColliderManager(false);
        }

        void BoxColliderManager(bool enable)
        {
            foreach (BoxCollider box in GetComponentsInChildren<BoxCollider>())
            {
                box.enabled = enable;
            }
        }
    }
}

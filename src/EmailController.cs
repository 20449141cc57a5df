/*
 * Creates the email panel under the parent on the first GetObj call, and after that only
 * reactivates and returns the same object.
 */
using UnityEngine;

public class EmailController {
    private GameObject _obj;
    private GameObject _parent;

    public EmailController(GameObject parent) {
        _parent = parent;
        //不用每次打开才加载 会比较卡 做个隐藏显示的效果
    }

    public GameObject GetObj() {
        if (_obj == null) {
            _obj = UITool.CreatGameObject("UI/Email/EmailPanel", _parent);
        }
        _obj.SetActive(true);
        return _obj;
    }

}

using UnityEngine;
using System.Collections.Generic;

public class MaterialInsufficient : IInit_UI
{
    /// <summary>
    /// The size.
    /// </summary>
    public static readonly Vector2 size = new Vector2(605,328);

    /// <summary>
    /// The grid.
    /// </summary>
    public UIGrid grid;

    /// <summary>
    /// The common forms.
    /// </summary>
    private CW_CommonForms commonForms;

    /// <summary>
    /// The index.
    /// </summary>
    private int buttonLength,index;

    /// <summary>
    /// The is show.
    /// </summary>
    public static bool isShow = false;
    /**
        * objArray[0]= this
        * objArray[1]= 材料id
        **/
    public override void Init(params object[] objArray)
    {
        
        if (objArray[0] is CW_CommonForms) {
            commonForms = objArray[0] as CW_CommonForms;
        }

        List<string> listButton = StaticInfo.DirModelMaterialMapScene[objArray[1].ToString()].ArrayButton;

        // The total count lets Callback detect when the last asynchronous button has loaded.
        buttonLength = listButton.Count;
        CW_Button.CreateButtonFactory(()=>isShow=false, listButton, grid.gameObject, Callback, gameObject);     
    }

    private void OnDestroy()
    {
        isShow = false;
    }
    //按钮生成回调
    public void Callback()
    {
       
        index++;
        // The grid is laid out and the form shown only once every button is created; if the list
        // is empty this never happens and the form stays hidden.
        if (buttonLength != index) {
            return;
        }
        grid.Reposition();
        commonForms.StartScale    ();
    }

    /// <summary>
    /// Creates the factory.
    /// </summary>
    /// <param name="parent">Parent.</param>
    /// <param name="id">Identifier.</param>
    public static void CreateFactory(GameObject parent,string id)
    {
        // This checks MainLineTaskBase.isShow, so it is suppressed while a main-line task window
        // is showing.
        if (MainLineTaskBase.isShow) {
            return;
        }
        StaticInfo.UIMusicSource.PlayEffect(57);
        CW_CommonForms.CreateFactory(parent,size, new object[]{"MaterialInsufficientForms",id});
    }
}

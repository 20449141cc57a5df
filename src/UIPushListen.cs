/*
 * Each frame, when PushListen reports it is ready, it either puts PushListen to sleep if no keys
 * are queued or has it handle the next one.
 */
using UnityEngine;

public class UIPushListen : MonoBehaviour {

	void Update () {

        //如果准备好了，而且弹框不为0
        if (PushListen.IsNext)
        
            if (PushListen.PushKeyList.Count == 0)
                PushListen.Sleep();//启动休眠           
            else
                PushListen.PushHandle();//获取key      
	
    }

}

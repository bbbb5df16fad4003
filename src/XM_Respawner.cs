/*
 * Reactivates its GameObject after a random delay once OnDie arrives, or leaves it inactive,
 * depending on the chosen mode.
 */
using UnityEngine;

public class XM_Respawner : MonoBehaviour
{
    public enum RespawnMode        // 该类作用——重生模式的选择
    {

            SamePosition,            //原位置重生
            DontRespawn              //不重生
    }
        //枚举变量的定义
    public RespawnMode respawnMode;
    public float MinRespawnTime;
    public float MaxRespawnTime;

    private XM_DamageHandler m_DamageHander;

    //私有函数，消息接收者，接收发送者（伤害处理器）的OnDie信号的方法（OnDie个数等于伤害处理器中OnDie信号发送次数，参数由伤害处理器控制）
    private void OnDie()   
    {
        if (respawnMode == XM_Respawner.RespawnMode.SamePosition) //原位置重生时
        {
            // The delay is drawn between MinRespawnTime and MaxRespawnTime, after which Respawn
            // runs through vp_Timer.
            vp_Timer.In (Random.Range(MinRespawnTime, MaxRespawnTime), new vp_Timer.Callback(Respawn), null);   //延时调用重生函数
        }

        if(respawnMode == RespawnMode.DontRespawn)   //如果不重生
        {
            return;
        }

    }//OnDie
    
    void Respawn()    //重生函数
    {
        // Only reactivates the object; the position is not changed here.
        XM_Utility.Activate(gameObject, true);        // 将对象重新激活
    }//Respawn
}

// Stand-in for the game's Java activity com.tiandaomoniqi.mm.MyActivity: WeChat pay, which answers unpaid.
using System;
using UnityEngine;
using UnityEngine.StandIn;

namespace com.tiandaomoniqi.mm
{
    public class MyActivity
    {
        /// <summary>
        /// No payment is made: next frame "wxPayCancel" goes to the object "UnityPayController".
        /// </summary>
        public void WeixinPay(string prepayid, string package, string noncestr, string timestamp, string sign)
        {
            Debug.Log("MyActivity.WeixinPay " + prepayid + " " + package + " " + noncestr + " " + timestamp + " " + sign);
            int askedFrame = Time.frameCount;
            Action answer = null;
            answer = () =>
            {
                if (Time.frameCount != askedFrame)
                {
                    Player.Updating -= answer;
                    Player.UnitySendMessage("UnityPayController", "wxPayCancel", prepayid);
                }
            };
            Player.Updating += answer;
        }
    }
}

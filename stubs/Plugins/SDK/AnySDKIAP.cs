// Stand-in for anysdk.AnySDKIAP (AnySDK payment plug-in): there is no payment platform here, so every payment answers unpaid (Ret_PayFail) to the listener; only a test's own call to SetPayResultForTest may make it answer otherwise.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace anysdk
{
    public class AnySDKIAP
    {
        private static AnySDKIAP s_instance;

        // The payment plug-ins this stand-in holds: [0] WeChat pay, [1] Alipay, as the callers index them.
        private readonly List<string> m_pluginIds = new List<string> { "IAP_WeChat", "IAP_AliPay" };
        private GameObject m_listener;
        private string m_listenerMethod;
        private string m_orderId = string.Empty;
        private bool m_paying;
        private Ret m_answer = Ret.Ret_PayFail;

        public static AnySDKIAP getInstance()
        {
            if (s_instance == null)
                s_instance = new AnySDKIAP();
            return s_instance;
        }

        /// <summary>Pay results go to this method of the listener's GameObject as a JSON {"code","msg"} text.</summary>
        public void setListener(MonoBehaviour listener, string methodName)
        {
            m_listener = listener != null ? listener.gameObject : null;
            m_listenerMethod = methodName;
        }

        public List<string> getPluginId()
        {
            return new List<string>(m_pluginIds);
        }

        public string getOrderId(string pluginId)
        {
            return m_orderId;
        }

        public void resetPayState()
        {
            m_paying = false;
        }

        public void payForProduct(Dictionary<string, string> productInfo, string pluginId)
        {
            if (m_paying)
                return;
            m_paying = true;
            m_orderId = pluginId + "-" + Guid.NewGuid().ToString("N");
            Ret code = m_answer;
            m_paying = false;
            if (m_listener != null && !string.IsNullOrEmpty(m_listenerMethod))
            {
                string msg = "{\"code\":\"" + (int)code + "\",\"msg\":\"" + (code == Ret.Ret_PaySuccess ? "paid" : "unpaid") + "\"}";
                m_listener.SendMessage(m_listenerMethod, msg, SendMessageOptions.DontRequireReceiver);
            }
        }

        /// <summary>For tests only: the result that the next payments answer.</summary>
        public void SetPayResultForTest(Ret code)
        {
            m_answer = code;
        }
    }
}

// **********************************************************************
//  文件描述     :  消息类
// **********************************************************************

namespace GameFramework {
    public class Message : IMessage {
        #region Fields

        /// <summary>
        /// Set only by the constructor; unlike Body and Type, it has no setter.
        /// </summary>
        private string m_name;

        private string m_type;

        private object m_body;

        #endregion

        #region Method

        /// <summary>
        /// The shorter constructors forward to the full one, passing null for the body and type
        /// they omit.
        /// </summary>
        public Message(string name)
            : this(name, null, null) {
        }

        public Message(string name, object body)
            : this(name, body, null) {
        }

        public Message(string name, object body, string type) {
            m_name = name;
            m_body = body;
            m_type = type;
        }

        #endregion

        #region IMessage Members
        public virtual string Name {
            get { return m_name; }
        }

        /// <summary>
        /// Body and Type can be replaced after construction, so handlers may rewrite a message as
        /// it passes along.
        /// </summary>
        public virtual object Body {
            get { return m_body; }
            set { m_body = value; }
        }

        public virtual string Type {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// 消息相应提示
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            // Null parts print as "null". For example, new Message("Login") gives "Notification
            // Name: Login,| Body:null,| Type:null".
            string msg = "Notification Name: " + Name;
            msg += ",| Body:" + (Body == null ? "null" : Body.ToString());
            msg += ",| Type:" + (Type == null ? "null" : Type);
            return msg;
        }

        #endregion
    }
}

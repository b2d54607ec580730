namespace GameFramework
{
    /// <summary>
    /// 双链表节点对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DbNode<T>
    {
        /// <summary>
        /// Only this node's own links are kept; a constructor never sets prev.Next or next.Prev, so
        /// the caller must link the neighbours back.
        /// </summary>
        T _data;
        DbNode<T> _prev;
        DbNode<T> _next;

        #region 构造函数
        /// <summary>
        /// 双连表的构造函数
        /// </summary>
        /// <param name="data">节点内容</param>
        /// <param name="prev">前一个节点</param>
        /// <param name="next">后一个节点</param>
        public DbNode(T data, DbNode<T> prev, DbNode<T> next)
        {
            _data = data;
            _prev = prev;
            _next = next;
        }
        /// <summary>
        /// 双链表的构造函数
        /// </summary>
        /// <param name="data">节点内容</param>
        /// <param name="prev">前一个节点</param>
        public DbNode(T data, DbNode<T> prev)
        {
            _data = data;
            _prev = prev;
            _next = null;
        }
        /// <summary>
        /// 双链表的构造函数
        /// </summary>
        /// <param name="next">下一个节点</param>
        public DbNode(DbNode<T> next)
        {
            // Data starts as default(T), so for a reference type it is null until set.
            _data = default(T);
            _next = next;
            _prev = null;
        }
        /// <summary>
        /// 双链表的构造函数
        /// </summary>
        /// <param name="data">节点内容</param>
        public DbNode(T data)
        {
            _data = data;
            _prev = null;
            _next = null;
        }
        /// <summary>
        /// 双链表的构造函数
        /// </summary>
        public DbNode()
        {
            _data = default(T);
            _prev = null;
            _next = null;
        }
        #endregion

        #region 获取和设置
        /// <summary>
        /// 获取或设置节点包含的对象
        /// </summary>
        public T Data
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// 获取或设置节点包含双链表中的前一个节点
        /// </summary>
        public DbNode<T> Prev
        {
            get { return _prev; }
            // Setting Prev or Next changes only this node; the matching link on the other node
            // must be set by the caller, or the list falls out of step.
            set { _prev = value; }
        }
        /// <summary>
        /// 获取或设置节点包含在双链表中的下一个节点
        /// </summary>
        public DbNode<T> Next
        {
            get { return _next; }
            set { _next = value; }
        }
        #endregion
    }
}

namespace InterLayer
{
    /// <summary>
    /// A doubly linked list read by position: RedPointManager keeps one per red point type, the
    /// chain of nodes from the type's own node up through its parents.
    /// </summary>
    public class DbLinkedList<T>
    {
        private class Node
        {
            public T item;
            public Node prev;
            public Node next;
        }

        private Node head;
        private Node tail;
        private int count;

        public int Count()
        {
            return count;
        }

        public void AddLast(T item)
        {
            Node node = new Node();
            node.item = item;
            node.prev = tail;
            if (tail == null)
            {
                head = node;
            }
            else
            {
                tail.next = node;
            }
            tail = node;
            count++;
        }

        /// <summary>
        /// The item at index, counted from the head; default(T) when index is outside the list.
        /// </summary>
        public T GetItemAt(int index)
        {
            if (index < 0 || index >= count)
            {
                return default(T);
            }
            Node node;
            if (index < count / 2)
            {
                node = head;
                for (int i = 0; i < index; i++)
                {
                    node = node.next;
                }
            }
            else
            {
                node = tail;
                for (int i = count - 1; i > index; i--)
                {
                    node = node.prev;
                }
            }
            return node.item;
        }
    }
}

/*
 * Typed generic wrapper over a non-generic Hashtable that casts values back to D on read. Get
 * returns default(D) for a null or missing key and Remove ignores them, while Put throws on a
 * duplicate key because it uses Hashtable.Add.
 */
using System.Collections;
using System.Collections.Generic;

namespace battle
{
    /// <summary>
    /// 保留的hashmap封装，java习惯
    /// </summary>

    public class HashMap<T, D>
    {
        private Hashtable hashTable = new Hashtable();

        public HashMap()
        {
        }

        public bool containsKey(T key)
        {
            return hashTable.ContainsKey(key);
        }

        public void Put(T key, D value)
        {
            hashTable.Add(key, value);
        }

        public D Get(T key)
        {
            if (key == null)
            {
                return default(D);
            }

            if (hashTable.ContainsKey(key))
            {
                // Values are stored as object and cast on read, so a value-type D is boxed on each
                // put and unboxed on each get.
                return (D)hashTable[key];
            }
            else
            {
                return default(D);
            }
        }


        public void Remove(T key)
        {
            if (key == null)
            {
                return;
            }
            if (hashTable.ContainsKey(key))
            {
                hashTable.Remove(key);
            }
        }

        public List<T> GetKeys()
        {
            List<T> list = new List<T>();
            // Keys and values come out in the Hashtable's enumeration order, not insertion order.
            foreach (T v in hashTable.Keys)
            {
                list.Add(v);
            }

            return list;
        }


        public List<D> GetValues()
        {
            List<D> list = new List<D>();
            foreach (D v in hashTable.Values)
            {
                list.Add(v);
            }
            return list;
        }


        public void Clear()
        {
            hashTable.Clear();
        }
    }
}

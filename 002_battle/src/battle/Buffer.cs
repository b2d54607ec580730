/*
 * Pairs a buff config id with a per-manager serial, so buffs sharing an id remain distinct map
 * keys.
 */
namespace battle
{
    //不同BUFFER之间的信息结构体
    public class Buffer
    {
        private string buffId;
        private long uuid; 
        
        public Buffer(string buffId, long uuid)
        {
            this.buffId = buffId;
            this.uuid = uuid;
        }

        public string GetBufferId() {
            return buffId;
        }
    }
}

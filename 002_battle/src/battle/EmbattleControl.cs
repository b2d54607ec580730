/*
 * Holds a unit's embattle slot as an integer Position plus a BattleOffset; both are plain get/set
 * properties with no checks.
 */
namespace battle
{
    public class EmbattleControl
    {
        private int _position;
        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        private BattleOffset _positionOffset;
        public BattleOffset PositionOffset
        {
            get { return _positionOffset; }
            set { _positionOffset = value; }
        }

        public EmbattleControl()
        {
            
        }
    }
}

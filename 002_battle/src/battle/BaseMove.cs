/*
 * Base state machine for scripted movement of a GameObject owned by a Character. Init wires five
 * events to the virtual phase methods and sets the status to MOVE_NULL; OnUpdate, called each
 * frame, advances an elapsed timer and raises the event that matches the current status. From
 * MOVE_PREPARE, OnPrepare and StartMove step the status on to MOVE_START and then MOVE_ING. Once
 * elapsed time reaches FlyDuration the status is forced to MOVE_END, so the end handler runs on
 * every later update.
 */
using UnityEngine;


namespace battle
{
    public abstract class BaseMove
    {
        public delegate void MoveDelegate();//行为事件

        public event MoveDelegate MovePrepareHandler; //无默认处理，处理摇摆延迟 偏移
        public event MoveDelegate MoveStartHandler; //开始移动事件
        public event MoveDelegate MovingHandler;    //逐帧移动
        public event MoveDelegate MovingPauseHandler;    //暂停移动
        public event MoveDelegate MoveEndHandler;        //移动结束后

        protected Character m_owner;
        protected GameObject m_MoveObj;

        protected Vector3 StartPosition;
        protected Vector3 TargetPositon;
        private float totalTime = 0f;

        public float SpeedRate = 0;
        public float XAxisSpeed = 0;
        public float YAxisSpeed = 0;
        public float ZAxisSpeed = 0;
        public float FlyDuration = 0;


        protected MoveStatus moveStatus;

        protected BaseMove()
        {
        }

        public virtual void Init(Character unit, GameObject originObj)
        {
            m_owner = unit;
            m_MoveObj = originObj;
            totalTime = 0f;

            m_MoveObj.transform.position = new Vector3(m_MoveObj.transform.position.x, m_MoveObj.transform.position.y + 0.01f, m_MoveObj.transform.position.z);
            // Handlers are added on each Init call, so calling Init twice on one instance makes
            // each phase method run twice per event.
            this.MovePrepareHandler += OnPrepare;
            this.MoveStartHandler += StartMove;
            this.MovingHandler += OnMove;
            this.MovingPauseHandler += OnPause;
            this.MoveEndHandler += OnMoveEnd;

            moveStatus = MoveStatus.MOVE_NULL;
        }

        public virtual void OnUpdate()
        {
            // With FlyDuration left at 0, the first update already switches to MOVE_END.
            if (totalTime >= FlyDuration)
            {
                moveStatus = MoveStatus.MOVE_END;
            }
            else
            {
                totalTime += Time.deltaTime;
            }
            this.checkMoveStatus();
        }

        private void checkMoveStatus()
        {
            switch (moveStatus)
            {
                case MoveStatus.MOVE_NULL:
                    break;
                case MoveStatus.MOVE_PREPARE:
                    // The events are invoked with no null check; Init must run first so each event
                    // has at least one handler.
                    this.MovePrepareHandler();
                    break;
                case MoveStatus.MOVE_START:
                    this.MoveStartHandler();
                    break;
                case MoveStatus.MOVE_ING:
                    this.MovingHandler();
                    break;
                case MoveStatus.MOVE_PAUSE:
                    this.MovingPauseHandler();
                    break;
                case MoveStatus.MOVE_END:
                    this.MoveEndHandler();
                    break;
                default:
                    break;
            }
        }

        public virtual void OnPrepare()
        {
            moveStatus = MoveStatus.MOVE_START;
        }

        protected virtual void StartMove()
        {
            moveStatus = MoveStatus.MOVE_ING;
        }

        protected virtual void OnMove()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnMoveEnd()
        {
        }

        public MoveStatus GetStatus()
        {
            return this.moveStatus;
        }

        public void PauseMove()
        {
            this.moveStatus = MoveStatus.MOVE_PAUSE;
        }
    }
}

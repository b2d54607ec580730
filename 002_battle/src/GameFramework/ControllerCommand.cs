// **********************************************************************
//  文件描述     :  交互指令:弱逻辑,对应于界面的指令
// **********************************************************************

using GameFramework;

namespace GameFramework {
    /// <summary>
    /// 普通指令
    /// </summary>
    public class ControllerCommand : ICommand {
        #region Fields

        #endregion

        #region Private methods

        #endregion

        #region ICommand Members

        /// <summary>
        /// Takes no arguments and sets up no state.
        /// </summary>
        public ControllerCommand() {
        }

        /// <summary>
        /// The base version does nothing with the message; derived commands override it to act when
        /// the command runs.
        /// </summary>
        public virtual void Execute(IMessage message) {
        }

        #endregion
    }
}

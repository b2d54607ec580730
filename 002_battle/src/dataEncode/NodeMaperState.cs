using UnityEngine;
using LitJson;

namespace dataEncode
{
	/// <summary>
	/// Internal mode switch for the traversal: genNode reads the node values, checkNode tests a
	/// statement's condition.
	/// </summary>
	internal enum NodeMaperState //全局的变量遍历处理状态
	{
		genNode, //则读取所有结点值
		checkNode //是否满足语句条件
	}
}

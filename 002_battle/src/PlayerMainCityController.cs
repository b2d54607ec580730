using System.Collections.Generic;
using UnityEngine;

public partial class PlayerMainCityController
{
	//业务逻辑注册消息的列表
	List<uint> _mediators = new List<uint>();
}

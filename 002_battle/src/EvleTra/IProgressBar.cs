/*
 * Progress bar contract: an effect flag, a value-change callback, a string flag used as an
 * identifier, and a check against the current state.
 */
using UnityEngine;

namespace EvleTra{

public interface IProgressBar
{
    // 只有影响显示效果的值为真的时候才执行OnValueChange
    bool isEffect
    {
        get;
    }

    void OnValueChange(float process);

    // 标识符
    // 据称确保反射的过程中只用到FromJson，不得不用其他序列化方式的时候，增加对应无参构造
    // 这样的子类中FromJson的识别用的标识符,否则相同类型的多个SubJsonConfig无法正确初始化
    string flag
    {
        get;
    }

    bool IsFitCurrentState();
}
}

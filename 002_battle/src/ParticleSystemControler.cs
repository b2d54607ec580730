using UnityEngine;

/// <summary>
/// 一旦启动,将粒子播放速度控制权提至MonoBehavior,以上一帧的实际游戏时间增量unscaledDeltaTime为增量,播放粒子.
/// </summary>
public class ParticleSystemControler : MonoBehaviour {
    private ParticleSystem ps;
	// Use this for initialization
	void Start () {
        ps = this.GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
        // Advances by real time without restarting, so particles keep playing while time scale is
        // paused or slowed.
        ps.Simulate(Time.unscaledDeltaTime, true, false);
    }
}

// Stand-in for iTween (iTween tweening library): MoveTo and RotateBy tweens that move and rotate a transform over time in the frame loop, with ease, loop and oncomplete.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutQuad,
    }

    public enum LoopType
    {
        none,
        loop,
        pingPong,
    }

    private enum Kind
    {
        Move,
        Rotate,
    }

    private Kind m_kind;
    private bool m_isLocal;
    private Vector3 m_from;
    private Vector3 m_to;
    private float m_time;
    private float m_delay;
    private float m_elapsed;
    private bool m_reverse;
    private EaseType m_ease;
    private LoopType m_loop;
    private string m_onComplete;
    private GameObject m_onCompleteTarget;
    private object m_onCompleteParams;
    private bool m_started;
    private Hashtable m_args;

    /// <summary>Builds the argument table from name/value pairs.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0)
        {
            Debug.LogError("Tween Error: Hash requires an even number of arguments!");
            return null;
        }
        for (int i = 0; i < args.Length - 1; i += 2)
            table.Add(args[i], args[i + 1]);
        return table;
    }

    /// <summary>Moves the object to the position given by "position" or "x"/"y"/"z" (local with "islocal").</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.m_kind = Kind.Move;
        tween.m_args = args;
        tween.ReadCommon(args);
    }

    /// <summary>Spins the object about its y axis by amount full turns over time seconds, after delay seconds.</summary>
    public static void RotateBy(GameObject target, EaseType easeType, float amount, float delay, float time)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.m_kind = Kind.Rotate;
        tween.m_ease = easeType;
        tween.m_delay = delay;
        tween.m_time = time;
        tween.m_to = new Vector3(0f, amount * 360f, 0f);
    }

    private void ReadCommon(Hashtable args)
    {
        m_time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
        m_delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        m_isLocal = args.Contains("islocal") && (bool)args["islocal"];
        // With no "easetype", the tween eases with easeOutQuad in this stub, unlike iTween, whose
        // default ease is easeOutExpo. Any name other than linear or easeOutQuad makes Enum.Parse
        // throw here, while iTween accepts many more ease types.
        m_ease = args.Contains("easetype") ? ParseEnum<EaseType>(args["easetype"]) : EaseType.easeOutQuad;
        m_loop = args.Contains("looptype") ? ParseEnum<LoopType>(args["looptype"]) : LoopType.none;
        m_onComplete = args["oncomplete"] as string;
        m_onCompleteTarget = args["oncompletetarget"] as GameObject;
        m_onCompleteParams = args["oncompleteparams"];
    }

    private static T ParseEnum<T>(object value)
    {
        if (value is T)
            return (T)value;
        return (T)Enum.Parse(typeof(T), value.ToString(), true);
    }

    private void Begin()
    {
        m_started = true;
        if (m_kind == Kind.Move)
        {
            m_from = m_isLocal ? transform.localPosition : transform.position;
            Vector3 to = m_from;
            if (m_args.Contains("position"))
            {
                object p = m_args["position"];
                to = p is Transform ? ((Transform)p).position : (Vector3)p;
            }
            if (m_args.Contains("x")) to.x = Convert.ToSingle(m_args["x"]);
            if (m_args.Contains("y")) to.y = Convert.ToSingle(m_args["y"]);
            if (m_args.Contains("z")) to.z = Convert.ToSingle(m_args["z"]);
            m_to = to;
        }
        else
        {
            m_from = transform.localEulerAngles;
            m_to = m_from + m_to;
        }
    }

    private void Update()
    {
        if (m_delay > 0f)
        {
            m_delay -= Time.deltaTime;
            return;
        }
        if (!m_started)
            Begin();
        m_elapsed += Time.deltaTime;
        float percent = m_time <= 0f ? 1f : Math.Min(1f, Math.Max(0f, m_elapsed / m_time));
        Apply(m_reverse ? 1f - percent : percent);
        if (percent < 1f)
            return;

        switch (m_loop)
        {
            case LoopType.loop:
                m_elapsed = 0f;
                break;
            case LoopType.pingPong:
                m_elapsed = 0f;
                m_reverse = !m_reverse;
                break;
            default:
                Destroy(this);
                break;
        }
        if (!string.IsNullOrEmpty(m_onComplete))
        {
            GameObject receiver = m_onCompleteTarget != null ? m_onCompleteTarget : gameObject;
            receiver.SendMessage(m_onComplete, m_onCompleteParams, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void Apply(float percent)
    {
        float t = Ease(percent);
        Vector3 value = m_from + (m_to - m_from) * t;
        if (m_kind == Kind.Move)
        {
            if (m_isLocal)
                transform.localPosition = value;
            else
                transform.position = value;
        }
        else
        {
            transform.localEulerAngles = value;
        }
    }

    private float Ease(float t)
    {
        switch (m_ease)
        {
            case EaseType.easeOutQuad:
                return -t * (t - 2f);
            default:
                return t;
        }
    }
}

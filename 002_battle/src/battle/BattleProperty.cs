/*
 * Holds battle tuning values, read once from the "battle" row of BattleCfg into an eagerly built
 * singleton. The private constructor runs Init when the static field is set up. If the row is
 * missing, an error is logged and every property keeps its default: zeros, transparent black
 * colors and null lists. Colors come from hex strings, and the two parameter lists come from
 * comma-separated text.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;
namespace battle
{
    public class BattleProperty
    {
        /// <summary>
        /// Set only after every value is copied, so a failed Init leaves it false. Init is called
        /// only from the constructor, so nothing shown retries it.
        /// </summary>
        private bool isInit = false;
        private BattleProperty()
        {
            Init();
        }

        private static BattleProperty m_Singleton = new BattleProperty();

        public static BattleProperty Instance
        {
            get
            {
                return BattleProperty.m_Singleton;
            }
        }

        public float WaitAfterBorn
        {
            get;
            set;
        }

        public float RunSpeed
        {
            get;
            set;
        }

        public float DistanceForReady
        {
            get;
            set;
        }

        public int DistanceToEnemy
        {
            get;
            set;
        }

        public int DistanceInFront
        {
            get;
            set;
        }

        public int DistanceInBack
        {
            get;
            set;
        }

        public Color HurtColor
        {
            get;
            set;
        }

        public Color CriticalColor
        {
            get;
            set;
        }

        public Color SpColor
        {
            get;
            set;
        }

        public Color HpColor
        {
            get;
            set;
        }

        public Color ToneUpColor
        {
            get;
            set;
        }

        public Color ToneDownColor
        {
            get;
            set;
        }

        public Color ControlColor
        {
            get;
            set;
        }

        public Color SpecialColor
        {
            get;
            set;
        }

        public Color ShieldColor
        {
            get;
            set;
        }

        public Color GoldColor
        {
            get;
            set;
        }

        public float BattleCameraXOffset
        {
            get;
            set;
        }

        public float SlowDownTime
        {
            get;
            set;
        }

        public float SlowDownRate
        {
            get;
            set;
        }

        public List<string> CameraZoomingParam
        {
            get;
            set;
        }

        public List<string> RadioBlurParam
        {
            get;
            set;
        }

        /// <summary>
        /// Fixed at 25 and not read from the config.
        /// </summary>
        public int BattleFieldLength
        {
            get { return 25; }
        }

        void Init()
        {
            if (isInit == true)
                return;
            var config = ICfgHelper<BattleCfgHelper, BattleCfg>.instance.GetCfg("battle");
            if (config == null)
            {
                Debug.LogError("[BattleProperty] Init Error can not load the cfg property.");
                return;
            }
            WaitAfterBorn = config.WaitAfterBorn;
            RunSpeed = config.RunSpeed;
            DistanceForReady = config.DistanceForReady;
            DistanceToEnemy = config.DistanceToEnemy;
            DistanceInFront = config.DistanceInFront;
            DistanceInBack = config.DistanceInBack;
            HurtColor = converToColor(config.HurtColor);
            CriticalColor = converToColor(config.CriticalColor);
            SpColor = converToColor(config.SpColor);
            HpColor = converToColor(config.HpColor);
            ToneUpColor = converToColor(config.ToneupColor);
            ToneDownColor = converToColor(config.TonedownColor);
            ControlColor = converToColor(config.ControlColor);
            SpecialColor = converToColor(config.SpecialbuffColor);
            ShieldColor = converToColor(config.ShieldColor);
            GoldColor = converToColor(config.GoldColor);
            BattleCameraXOffset = config.BattleCameraXOffset;
            SlowDownTime = config.SlowDownTime;
            SlowDownRate = config.SlowDownRate;
            CameraZoomingParam = converToList(config.CameraZoomingParam);
            RadioBlurParam = converToList(config.RadioBlurParam);
            isInit = true;
        }

        private Color converToColor(string hex)
        {
            // The text must be bare hex digits; int.Parse throws on a 0x prefix, an empty string
            // or other characters. Eight digits above 7FFFFFFF still parse, as negative ints,
            // which keeps all 32 bits of the color.
            int rgbaIntValue = int.Parse(hex, NumberStyles.HexNumber);
            // NGUIMath.IntToColor reads the value as RRGGBBAA, so FF0000FF is opaque red.
            return NGUIMath.IntToColor(rgbaIntValue);
        }

        private List<string> converToList(string param)
        {
            // Empty text gives null rather than an empty list, so readers of CameraZoomingParam
            // and RadioBlurParam must handle null.
            if (StringUtils.isEmpty(param))
                return null;
            // Entries keep their spaces and empty parts, so "1,,2" gives three items with an empty
            // one in the middle.
            List<string> p = new List<string>(param.Split(new char[] { ',' }));
            if (p != null && p.Count > 0)
                return p;
            return null;
        }
    }
}

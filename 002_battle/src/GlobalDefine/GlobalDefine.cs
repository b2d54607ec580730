/*
 * Global asset path constants, plus server host and port strings.
 */
using UnityEngine;

namespace GlobalDefine
{
    public static class GlobalMarcos
    {
        public const string IconAssetsPath = @"Assets/Textures/UI/SmallTex/";

        public static string UIAtlasPath = "Assets/Textures/UI/";

        public static string LoginAtlasPath = "Assets/Textures/PackIn/";

        public static string UICommonPath = @"Assets/Textures/UI/Common/Common.png";

        /// <summary>
        /// This is read from the code-text config once, during type initialization, not on each
        /// access. The table must be loadable by then, and later reloads are not reflected.
        /// </summary>
        public static string NetErrorTip = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("80").Text;
    }

    public static class ServerAddress
    {
        public static string updateIP = "update.gameservice.example";

        public static string updatePort = "6095";

        public static string LoginAddIP = "login.gameservice.example";

        public static string LoginAddPort = "8081";
    }
}

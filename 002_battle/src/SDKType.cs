    /// <summary>
    /// Static lookups keyed by eSDKType. GetSymbolsWithType returns a symbol string for each of six
    /// known types; QUICK gives "QUICK_SDK" and NSDK_TEST gives "NSDK_TEST", and any other value
    /// gives "NoneSDK". GetNameWithType returns a display name for the same six types and a fixed
    /// default name otherwise. Both switches list the same cases, so a new eSDKType needs an entry
    /// in each, or it falls back to the defaults.
    /// </summary>
    public class SDKType
    {
        public static string GetSymbolsWithType(eSDKType type)
        {
            string symbol = "NoneSDK";
            switch (type)
            {
                case eSDKType.EFUNFUN:
                    symbol = "EFUNFUNSDK_ANDROID";
                    break;
                case eSDKType.EFUN:
                    symbol = "EFUNSDK_ANDROID";
                    break;
                case eSDKType.NSDK:
                    symbol = "NSDK";
                    break;
                case eSDKType.NSDK_TEST:
                    symbol = "NSDK_TEST";
                    break;
                case eSDKType.QUICK:
                    symbol = "QUICK_SDK";
                    break;
                case eSDKType.YIANDSDK:
                    symbol = "YIANDSDK";
                    break;
            }

            return symbol;
        }

        public static string GetNameWithType(eSDKType type)
        {
            string sdkName = "飞雨";
            switch (type)
            {
                case eSDKType.EFUNFUN:
                    sdkName = "港澳台";
                    break;
                case eSDKType.EFUN:
                    sdkName = "易幻";
                    break;
                case eSDKType.NSDK:
                    sdkName = "银汉";
                    break;
                case eSDKType.NSDK_TEST:
                    sdkName = "银汉验收";
                    break;
                case eSDKType.QUICK:
                    sdkName = "quick_sdk";
                    break;
                case eSDKType.YIANDSDK:
                    sdkName = "易接";
                    break;
            }

            return sdkName;
        }
    }

// Stand-in for anysdk.AnySDK (AnySDK framework): the SDK's entry object; init only records the app's keys, as there is no platform here.
namespace anysdk
{
    public class AnySDK
    {
        private static AnySDK s_instance;

        public static AnySDK getInstance()
        {
            if (s_instance == null)
                s_instance = new AnySDK();
            return s_instance;
        }

        public string AppKey { get; private set; }

        public void init(string appKey, string appSecret, string privateKey, string oauthLoginServer)
        {
            AppKey = appKey;
        }
    }
}

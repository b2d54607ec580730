/*
 * Adapter that lets AutoConfigMgr load, unload and read the AppReview table by forwarding each
 * call to CONFIG_AppReview.AppReview. The base constructor registers it under the name returned
 * below.
 */
using System;
using CONFIG_AppReview;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper
{
    class AppReviewAppReviewController : ConfigController
    {
        public override void Load()
        {
            CONFIG_AppReview.AppReview.Load();
        }

        public override void UnLoad()
        {
            CONFIG_AppReview.AppReview.UnLoad();
        }

        public override string name
        {
            get { return "Assets/Config/AppReview/AppReview.csv"; }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_AppReview.AppReview.CreateByMeta(configName, oneLine);
        }
    }
}

/*
 * Connects the ChatEmo table to the ConfigController interface. Load, UnLoad and row-by-row
 * reading all forward to ChatEmo's static members, and the controller's name is the table's
 * resource path.
 */
using CONFIG_ChatEmo;
using System;

namespace ConfigHelper
{


    class ChatEmoChatEmoController : ConfigController
    {
        public override void Load() { ChatEmo.Load(); }
        public override void UnLoad() { ChatEmo.UnLoad(); }

        public override string name
        {
            get
            {
                return ChatEmo.cfgfilename;
            }
        }

        public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            ChatEmo.CreateByMeta(configName, oneLine);
        }
    }

}

namespace EvleTra
{
    /// <summary>
    /// Folder names under the streaming assets (Share takes its icon from the texture folder).
    /// </summary>
    public static class Define
    {
        public const string ASSET_DIR_TEXTURE = "texture";
    }
}

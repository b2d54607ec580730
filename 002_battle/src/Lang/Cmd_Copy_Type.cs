namespace Lang
{
    /// <summary>
    /// The PVE entry copies by the copy type numbers of CopyType: the tomb trial is the trial copy,
    /// the god-gear copy the fortune copy, the heaven copy the celestial tower, the killing tower
    /// the tower copy, the endless trial the battle tower.
    /// </summary>
    public enum Cmd_Copy_Type
    {
        COPY_TYPE_BOSSTRIAL = CopyType.COPY_TYPE_TRIAL,
        COPY_TYPE_AMFORTUNE = CopyType.COPY_TYPE_FORTUNE,
        COPY_TYPE_HEAVENCOPY = CopyType.COPY_TYPE_CELESTIAL,
        COPY_TYPE_PVE = CopyType.COPY_TYPE_TOWER,
        COPY_TYPE_WARFARE = CopyType.COPY_TYPE_WARFARE,
        COPY_TYPE_ENDLESS = CopyType.COPY_TYPE_BATTLETOWER,
    }
}

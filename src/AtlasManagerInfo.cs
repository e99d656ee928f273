/// <summary>
/// Which art size the atlases and backgrounds come in. Only the HD sets are used here, so the
/// "HD/" folders are read and sprite sizes are taken as they are.
/// </summary>
public static class AtlasManagerInfo
{
    public static bool IsSHD
    {
        get
        {
            return false;
        }
    }
}

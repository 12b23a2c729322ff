namespace Idle3.Sources
{
    /// <summary>
    /// Keys of the ExtraData object in saves made before version 1.0.18.
    /// </summary>
    public enum PlayerProperties
    {
        UselessBoardsDiscovered,
        BoardsLeftClean,
    }
}

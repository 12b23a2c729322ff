namespace Idle3.Sources
{
    /// <summary>
    /// Bitmap fonts handed out by ResourceManager.
    /// </summary>
    public enum Fonts
    {
        Fairfax12,
        Fairfax24,
        FairfaxBold24,
        Rabbitmapism24,
        RabbitmapismOutline24,
    }
}

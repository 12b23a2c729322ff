/*
 * Contract for entities supplying help text, a web page and an update flag.
 */
namespace Idle3.Sources.Widgets
{
    public interface IHelperEntity
    {
        string GetHelp();
        string GetWebPage();

        bool IsUpdateable();
    }
}

/*
 * An empty class whose parameterless constructor does nothing.
 */
namespace Idle3.Sources.Widgets.TutorialView
{
    class WDescriptionScroll
    {
        public WDescriptionScroll()
        {
            
        }
    }
}

/*
 * Fade direction, and fade states including stop and end states.
 */
namespace ScreenFaderComponents.Enumerators
{
    public enum FadeDirection
    {
        In,
        Out
    }

    public enum FadeState
    {
        In,
        Out,
        Stop,
        InEnd,
        OutEnd
    }
}

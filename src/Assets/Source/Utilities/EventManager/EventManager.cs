namespace Assets.Source.Utilities.EventManager
{
    // Indicator and GameTypePanel import this namespace; they use nothing in it.
    static class EventManagerNamespace
    {
    }
}

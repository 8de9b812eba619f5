namespace Assets.Source.Utilities
{
    /// <summary>
    /// Class that listens to other classes' events
    /// </summary>
    public interface IMessaging
    {
        /// <summary>
        /// Start listening
        /// </summary>
        void subscribe();

        /// <summary>
        /// Stop listening
        /// </summary>
        void unsubscribe();
    }
}

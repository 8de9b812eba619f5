namespace Assets.Source.Utilities
{
    /// <summary>
    /// Class with a single shared instance
    /// </summary>
    public interface ISingleton
    {
        /// <summary>
        /// Publish the instance, or remove a second one
        /// </summary>
        void singleton();
    }
}

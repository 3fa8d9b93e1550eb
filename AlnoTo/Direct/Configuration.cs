namespace AlnoTo.Direct
{
    /// <summary>
    /// Sizes shared by the runtime's interface structures
    /// </summary>
    public class Configuration
    {
        public const int MAX_PATH = 260;
    }
}

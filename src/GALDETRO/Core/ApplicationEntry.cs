namespace GALDETRO.Core
{
    /// <summary>
    /// The application's services, made on first use.
    /// </summary>
    public class ApplicationEntry
    {
        public static ApplicationEntry Instance { get; } = new ApplicationEntry();

        public ApplicationService Service { get; } = new ApplicationService();
    }
}

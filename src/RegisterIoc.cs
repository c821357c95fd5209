using Prism.Ioc;

namespace Daltevia
{
    /// <summary>
    /// The application's container, for the view models that the views create.
    /// </summary>
    public static class RegisterIoc
    {
        public static IContainerProvider Container { get; set; } = null!;
    }
}

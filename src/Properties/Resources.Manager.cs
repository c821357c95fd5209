/*
 * Holds the ResourceManager that looks up the Daltevia.Properties.Resources resources in this
 * assembly, plus a nullable culture field.
 */
namespace Daltevia.Properties {
    public partial class Resources {
        private static global::System.Resources.ResourceManager resourceMan = new global::System.Resources.ResourceManager("Daltevia.Properties.Resources", typeof(Resources).Assembly);

        private static global::System.Globalization.CultureInfo? resourceCulture;
    }
}

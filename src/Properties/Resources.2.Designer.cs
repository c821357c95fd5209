namespace Daltevia.Properties {
    public partial class Resources {
    }
}
